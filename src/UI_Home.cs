/*
 * Opens the info or settings panel from the home screen. Each one plays a click sound, freezes
 * time, shows the panel's canvas and disables both buttons so a second panel can't open over it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Home : MonoBehaviour {

	public GameObject ui_Info;
	public GameObject ui_Setting;
	public GameObject btn_Info;
	public GameObject btnSetting;
	public AudioClip clip;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void showInfo(){
		SoundManager.instance.PlaySingle(clip);

		Time.timeScale = 0;
		ui_Info.GetComponentInChildren<Canvas>().enabled = true;
		btn_Info.GetComponent<Button>().enabled = false;
		btnSetting.GetComponent<Button>().enabled = false;
	}

	public void showConfig(){
		SoundManager.instance.PlaySingle(clip);

		Time.timeScale = 0;
		ui_Setting.GetComponentInChildren<Canvas>().enabled = true;
		btn_Info.GetComponent<Button>().enabled = false;
		btnSetting.GetComponent<Button>().enabled = false;
	}
}
