using UnityEngine;
using UnityEngine.SceneManagement;

public class UI_Instruction : MonoBehaviour {

	public AudioClip ClipButton;
	public GameObject UI_Menu;
	public int FlavorID;

	// Use this for initialization
	void Start () {
		
	}

	/// <summary>
	/// Closing returns to the menu canvas instead of loading a scene.
	/// </summary>
	public void Close_UI_Intruction() {
		SoundManager.instance.PlaySingle (ClipButton);
		this.UI_Menu.GetComponentInChildren<Canvas>().enabled = true;
		this.gameObject.GetComponentInChildren<Canvas>().enabled = false;
	}

	public void NextScene(string nextSceneName) {
		// Each instruction panel carries its own FlavorID, written to shared static data before
		// the scene change.
		GameDataPizza.FlavorID = FlavorID;
		SoundManager.instance.PlaySingle (ClipButton);
		// The menu button froze the scene; the next one runs at normal time.
		Time.timeScale = 1f;
		SceneManager.LoadScene(nextSceneName);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
