/*
 * BBQ menu. UI_Menu_Init shows its canvas. ChooseRestaurant stores GameDataPizza.FlavorID, swaps
 * this canvas for the beef or seafood panel's canvas and plays that flavor's clip through
 * PlaySingle2. Indexes other than 1 and 2 change nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UI_MenuBBQ : MonoBehaviour {

	public GameObject UI_BBQBeef;
	public GameObject UI_BBQSeafood;
	public AudioClip ClipButton;
	public AudioClip ClipBeefBBQ;
	public AudioClip ClipSeaFoodBBQ;

	private void Awake() {
		NotificationCenter.DefaultCenter().AddObserver(this, "UI_Menu_Init");
	}

	private void UI_Menu_Init() {
		this.gameObject.GetComponentInChildren<Canvas>().enabled = true;
	}

	public void ChooseRestaurant(int index) {
		if(index == 1) {
			GameDataPizza.FlavorID = 1;
			this.gameObject.GetComponentInChildren<Canvas>().enabled = false;
			UI_BBQBeef.GetComponentInChildren<Canvas>().enabled = true;
			SoundManager.instance.PlaySingle2(ClipBeefBBQ);
		} else if(index == 2) {
			GameDataPizza.FlavorID = 2;
			this.gameObject.GetComponentInChildren<Canvas>().enabled = false;
			UI_BBQSeafood.GetComponentInChildren<Canvas>().enabled = true;
			SoundManager.instance.PlaySingle2(ClipSeaFoodBBQ);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
