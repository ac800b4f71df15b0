/*
 * Info panel buttons. Start fetches the current Android activity through UnityPlayer, and
 * SendEmail and RateUs invoke methods by name on it. Back plays a click, sets the time scale to 1,
 * hides its canvas and re-enables the info and settings buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UI_Info : MonoBehaviour {

	public GameObject btnInfo;
	public GameObject btnSetting;
	public AudioClip clip;

	private AndroidJavaObject currentActivity;

	// Use this for initialization
	void Start () {
		// The activity is cached here, so SendEmail and RateUs only work after Start has run.
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		currentActivity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SendEmail() {
		currentActivity.Call("SendEmail", "support@studio.example");
	}

	public void RateUs() {
		currentActivity.Call("RateUs", "", "com.DranoRen.Pizza");
	}

	public void Back() {
		SoundManager.instance.PlaySingle (clip);
		Time.timeScale = 1f;
		this.GetComponentInChildren<Canvas>().enabled = false;
		btnInfo.GetComponent<Button>().enabled = true;
		btnSetting.GetComponent<Button>().enabled = true;
	}
}
