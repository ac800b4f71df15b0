/*
 * Next-scene button panel. Observers for UI_Next_Show and UI_Next_Hide toggle its child Canvas,
 * and GoNext loads NextScene, whose default can be overridden in the Inspector.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UI_Next : MonoBehaviour {
 
	public string NextScene = "SpringRollFried";

	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter().AddObserver(this, "UI_Next_Show");
		NotificationCenter.DefaultCenter().AddObserver(this, "UI_Next_Hide");
	}
	
	// Update is called once per frame
	void Update () {

	
	}

	public void UI_Next_Show() {
		this.gameObject.GetComponentInChildren<Canvas>().enabled = true;
	}
	
	public void UI_Next_Hide() {
		this.gameObject.GetComponentInChildren<Canvas>().enabled = false;
	}

	public void GoNext() {
		SceneManager.LoadScene(NextScene);
	}

}
