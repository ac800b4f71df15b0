using UnityEngine;

/// <summary>
/// Buttons that load the FruitMatch or FruitCategory scene by name; both must be in the build's
/// scene list.
/// </summary>
public class UI_ToFruitName : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void GoToFruitMatch() {
		UnityEngine.SceneManagement.SceneManager.LoadScene("FruitMatch");
	}

	public void GoToFruitCategory() {
		UnityEngine.SceneManagement.SceneManager.LoadScene("FruitCategory");
	}
}
