/*
 * At scene start, shows the chart canvas while GameDataPizza's first-time flag is y. Otherwise, or
 * once CloseChart sets the flag to n, it plays the title clip and enables each canvas in
 * CvsNeedToShow in order, 0.3 seconds apart.
 */
using UnityEngine;
using System.Collections;

public class UI_RadarChart : MonoBehaviour {

	public Canvas[] CvsNeedToShow;

	public AudioClip ClipTitle;

	// Use this for initialization
	void Start () {

		if(GameDataPizza.GetFirstTimeEnter() == "y") {
			this.gameObject.GetComponentInChildren<Canvas>().enabled = true;
		} else {
			StartCoroutine(Start_ShowOneByOne());
		}
	}

	public void CloseChart() {
		GameDataPizza.SetFirstTimeEnter("n");
			this.gameObject.GetComponentInChildren<Canvas>().enabled = false;
			StartCoroutine(Start_ShowOneByOne());
	}

	private IEnumerator Start_ShowOneByOne() {
		Debug.Log ("Start_ShowOneByOne");
		SoundManager.instance.PlaySingle2(ClipTitle);
		foreach(Canvas cvs in CvsNeedToShow) {
			// The wait comes before each enable, so even the first canvas appears after 0.3 s;
			// with three canvases the last appears at 0.9 s.
			yield return new WaitForSeconds(0.3f);
			cvs.enabled = true;
		}
	}


	// Update is called once per frame
	void Update () {
	
	}
}
