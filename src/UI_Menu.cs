/*
 * Burger menu. On the UI_Menu_Init notification it shows its canvas and picks each burger's image,
 * using the Lock sprite when GameDataBurger reports that burger as played with the string y.
 * ChooseRestaurant resets the time scale, sets GameDataBurger.FlavorID, and loads NextScene1 for
 * index 1 or NextScene2 for any other index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UI_Menu : MonoBehaviour {

	public Sprite SpriteBeefBurger;
	public Sprite SpriteBeefBurgerLock;

	public Sprite SpriteSteakBurger;
	public Sprite SpriteSteakBurgerLock;


	public string NextScene1;
	public string NextScene2;

	public GameObject BeefBurger;
	public GameObject SteakBurger;

	private void Awake() {
		NotificationCenter.DefaultCenter().AddObserver(this, "UI_Menu_Init");
	}

	// Update is called once per frame
	void Update () {
	
	}

	private void UI_Menu_Init() {
		this.gameObject.GetComponentInChildren<Canvas>().enabled = true;

		string isBeefBurgerPlayed = GameDataBurger.GetBeefBurgerPlayed();
		// Only the exact string y counts as played; null, empty or any other value shows the
		// normal sprite.
		if(isBeefBurgerPlayed == "y") {
			BeefBurger.GetComponent<Image>().sprite = this.SpriteBeefBurgerLock;
		} else {
			BeefBurger.GetComponent<Image>().sprite = this.SpriteBeefBurger;
		}

		string isSteakBurgerPlayed = GameDataBurger.GetSteakBurgerPlayed();
		if(isSteakBurgerPlayed == "y") {
			SteakBurger.GetComponent<Image>().sprite = this.SpriteSteakBurgerLock;
		} else {
			SteakBurger.GetComponent<Image>().sprite = this.SpriteSteakBurger;
		}


	}

	public void ChooseRestaurant(int index) {

		// The menu button froze the scene; the next one runs at normal time.
		Time.timeScale = 1f;
		// Any index other than 1, including 0 or 3, selects flavor 2 and NextScene2.
		if(index == 1) {
			GameDataBurger.FlavorID = 1;
			SceneManager.LoadScene(NextScene1);
		} else {
			GameDataBurger.FlavorID = 2;
			SceneManager.LoadScene(NextScene2);
		}
	}
}
