/*
 * Pause panel actions, each of which plays the click clip and restores Time.timeScale to 1. Back
 * re-enables the canvases on canvasToShow and under ui_common, then hides this panel. Replay hides
 * the panel and loads reloadScene, and ToMain loads Entry.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UI_Pause : MonoBehaviour {

	public GameObject ui_common;
	public GameObject[] canvasToShow;
	public AudioClip clip;

	public string reloadScene = "Entry";
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Back() {
		SoundManager.instance.PlaySingle (clip);

		if(canvasToShow.Length > 0) {
			foreach(GameObject go in canvasToShow) {
				// Only a Canvas on the object itself is enabled; objects without one are skipped,
				// and their children are not searched.
				Canvas cvs = go.GetComponent<Canvas>();
				if(cvs != null) {
					cvs.enabled = true;
				}
			}
		}
		Time.timeScale = 1f;
		this.ui_common.GetComponentInChildren<Canvas>().enabled = true;
		this.GetComponentInChildren<Canvas>().enabled = false;
	}

	public void Replay() {
		SoundManager.instance.PlaySingle (clip);
		Time.timeScale = 1f;
		this.GetComponentInChildren<Canvas>().enabled = false;
		SceneManager.LoadScene(reloadScene);
	}

	public void ToMain() {
		SoundManager.instance.PlaySingle (clip);
		Time.timeScale = 1f;
		SceneManager.LoadScene("Entry");
	}
}
