/*
 * Play button: plays the click clip and loads the Home scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UI_Play : MonoBehaviour {

	public AudioClip clipClick;

	// Use this for initialization
	void Start () {
	
	}
	
	public void Play () {
		SoundManager.instance.PlaySingle (clipClick);
		SceneManager.LoadScene ("Home");
	}

	void Update () {
		
	}
}
