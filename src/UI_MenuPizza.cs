/*
 * Pizza menu. On the UI_Menu_Init notification it shows its canvas. ChooseRestaurant maps index 1,
 * 2 or 3 to beef, sausage or seafood: it stores that choice in GameDataPizza.FlavorID, hides this
 * canvas, shows that flavor's panel canvas and plays its clip. Any other index does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UI_MenuPizza : MonoBehaviour {

	public GameObject UI_PizzaBeef;
	public GameObject UI_PizzaSausage;
	public GameObject UI_PizzaSeafood;
	public AudioClip ClipPizzaBeef;
	public AudioClip ClipPizzaSausage;
	public AudioClip ClipPizzaSeafood;
	public AudioClip ClipButton;
	
	/// <summary>
	/// Subscribing in Awake registers the menu before any Start in the scene that posts
	/// UI_Menu_Init.
	/// </summary>
	private void Awake() {
		NotificationCenter.DefaultCenter().AddObserver(this, "UI_Menu_Init");
	}

	// Update is called once per frame
	void Update () {
	
	}

	private void UI_Menu_Init() {
		this.gameObject.GetComponentInChildren<Canvas>().enabled = true;
	}

	public void ChooseRestaurant(int index) {
		if(index == 1) {
			GameDataPizza.FlavorID = 1;		// beef
			this.gameObject.GetComponentInChildren<Canvas>().enabled = false;
			UI_PizzaBeef.GetComponentInChildren<Canvas>().enabled = true;
			SoundManager.instance.PlaySingle(ClipPizzaBeef);
		} else if(index == 2) {
			GameDataPizza.FlavorID = 2;		// sausage
			this.gameObject.GetComponentInChildren<Canvas>().enabled = false;
			UI_PizzaSausage.GetComponentInChildren<Canvas>().enabled = true;
			SoundManager.instance.PlaySingle(ClipPizzaSausage);
		} else if(index == 3) {
			GameDataPizza.FlavorID = 3;		// seafood
			this.gameObject.GetComponentInChildren<Canvas>().enabled = false;
			UI_PizzaSeafood.GetComponentInChildren<Canvas>().enabled = true;
			SoundManager.instance.PlaySingle(ClipPizzaSeafood);
        }

	}
}
