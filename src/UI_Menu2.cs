/*
 * Sandwich menu. On UI_Menu_Init it shows its canvas and sets the beef and steak images to their
 * Lock sprite when GameDataBurger reports the string y. ChooseRestaurant plays a click and stores
 * FlavorID. It then hides this menu's canvas and enables the Canvas under Sandwich1 or Sandwich2,
 * rather than loading a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UI_Menu2 : MonoBehaviour {

	public Sprite SpriteBeefSandwich;
	public Sprite SpriteBeefSandwichLock;
	public Sprite SpriteSteakSandwich;
	public Sprite SpriteSteakSandwichLock;

	public GameObject Sandwich1;			// UI of Sandwich 1 Beef
	public GameObject Sandwich2;			// UI of Sandwich 2 Steak

	public AudioClip ClipButton;

	/// <summary>
	/// These hold the Image whose sprite shows played state; Sandwich1 and Sandwich2 are the panels
	/// opened when a sandwich is chosen.
	/// </summary>
	public GameObject BeefSandwich;
	public GameObject SteakSandwich;

	private void Awake() {
		NotificationCenter.DefaultCenter().AddObserver(this, "UI_Menu_Init");
	}

	// Update is called once per frame
	void Update () {
	
	}

	private void UI_Menu_Init() {
		this.gameObject.GetComponentInChildren<Canvas>().enabled = true;


		// Only exactly y selects the Lock sprite; anything else, including null, shows the normal
		// one.
		string isBeefSandwichPlayed = GameDataBurger.GetBeefSandwichPlayed();
		if(isBeefSandwichPlayed == "y") {
			BeefSandwich.GetComponent<Image>().sprite = this.SpriteBeefSandwichLock;
		} else {
			BeefSandwich.GetComponent<Image>().sprite = this.SpriteBeefSandwich;
		}
			
		string isSteakSandwichPlayed = GameDataBurger.GetSteakSandwichPlayed();
		if(isSteakSandwichPlayed == "y") {
			SteakSandwich.GetComponent<Image>().sprite = this.SpriteSteakSandwichLock;
		} else {
			SteakSandwich.GetComponent<Image>().sprite = this.SpriteSteakSandwich;
		}


	}

	public void ChooseRestaurant(int index) {
		SoundManager.instance.PlaySingle (ClipButton);
		// Index 1 picks beef, and every other index takes the else branch with flavor 2.
		if(index == 1) {
			GameDataBurger.FlavorID = 1;		// beef
			this.gameObject.GetComponentInChildren<Canvas>().enabled = false;
			Sandwich1.GetComponentInChildren<Canvas>().enabled = true;
		} else {
			GameDataBurger.FlavorID = 2;
			this.gameObject.GetComponentInChildren<Canvas>().enabled = false;
			Sandwich2.GetComponentInChildren<Canvas>().enabled = true;
		}
	}
}
