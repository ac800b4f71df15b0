/*
 * Shows game progress as one of five fixed fill levels, indexed by GameData2.CurrentProgressIndex.
 * Each update notification advances the shared index and animates the bar up to the next level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UI_GameProgress : MonoBehaviour {
	
	public GameObject progressBarTop;
	
	private float originalLevel;
	private float targetLevel;
	
	private float[] fillAmount = new float[5]{0, 0.32f,0.5f,0.7f,1f};
	
	void Awake(){
		NotificationCenter.DefaultCenter().AddObserver(this, "UI_GameProgress_UpdateLevel");
	}

	// Use this for initialization
	void Start () {
		progressBarTop.GetComponent<Image>().fillAmount = fillAmount[GameData2.CurrentProgressIndex];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void UI_GameProgress_UpdateLevel(){
		// The pre-increment moves the shared index before it is read, so from index 1 (0.32) the
		// target becomes 0.5; the index must be below 4 before this call.
		targetLevel = fillAmount[++GameData2.CurrentProgressIndex];
		originalLevel = progressBarTop.GetComponent<Image>().fillAmount;
		StartCoroutine(goToLevel());
	}
	
	public IEnumerator goToLevel(){
		float t = originalLevel;
		
		while(t < targetLevel){
			t += Time.deltaTime * 0.3f;
			progressBarTop.GetComponent<Image>().fillAmount = t;
			yield return 0;
		}
	}
}
