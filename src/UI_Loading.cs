/*
 * Loading screen. Start posts SendLoadMethodName unless it is empty, then calls
 * UI_Loading_LoadFinish itself, which waits 2.2 seconds and loads nextScene. Awake also subscribes
 * LoadFinish to a notification, so each posting of that notification starts another delayed load.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class UI_Loading : MonoBehaviour {

	public string nextScene;
	public string SendLoadMethodName = "AdmobInterstitial_Load";

	// Use this for initialization
	void Start () {

		if(!string.IsNullOrEmpty(SendLoadMethodName)) {
			NotificationCenter.DefaultCenter().PostNotification(this, SendLoadMethodName);
		}

		UI_Loading_LoadFinish();
	}

	void Awake() {
		NotificationCenter.DefaultCenter().AddObserver(this, "UI_Loading_LoadFinish");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SushiGround() {
	}

	public void UI_Loading_LoadFinish() {
		StartCoroutine(Delay2Seconds());
	}

	public IEnumerator Delay2Seconds() {
		yield return new WaitForSeconds(2.2f);
		SceneManager.LoadScene(nextScene);
	}
}
