/*
 * Star and ingredient counter for pizza steps 3 to 5; on any update notification outside that
 * range it hides its canvas and returns. UpdateStar sets the star sprite from an int in the
 * notification data. UpdateIngediant hides every child Image of IngrediantImages, enables the
 * current flavor's image for this step and resets the shown count. UpdateCount takes a bool and
 * counts attempts and right answers. After three attempts it shows the score for 1.2 seconds,
 * resets both counters, then posts AddPizzaManager_CreateNext and UI_Stars_UpdateIngediant.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UI_StarsIngrediant : MonoBehaviour {

	public Sprite[] SpriteLabel;	// 4 for cutCheese,3 for flour, 2 for moldPot, 2 for pan
	public GameObject Star;

	public GameObject IngrediantImages;
	public GameObject IngrediantNumber;

	/// <summary>
	/// These arrays are indexed directly by PizzaStep, so each needs at least six entries for step
	/// 5 to be in range.
	/// </summary>
	public GameObject[] Flavor1Ingrediants;
	public GameObject[] Flavor2Ingrediants;
	public GameObject[] Flavor3Ingrediants;

	public int IngrediantCount = 0;

	private int RightFoodTimes = 0;

	private void Awake() {
		NotificationCenter.DefaultCenter().AddObserver(this, "UI_Stars_UpdateStar");
		NotificationCenter.DefaultCenter().AddObserver(this, "UI_Stars_UpdateIngediant");
		NotificationCenter.DefaultCenter().AddObserver(this, "UI_Stars_HideCanvas");
		NotificationCenter.DefaultCenter().AddObserver(this, "UI_Stars_UpdateCount");
	}

	// Update is called once per frame
	void Update () {
	
	}

	private void UI_Stars_UpdateStar(Notification noti) {
		Debug.Log("UI_Stars_UpdateStar " + GameDataPizza.PizzaStep);
		if(GameDataPizza.PizzaStep < 3 || GameDataPizza.PizzaStep > 5) {
			this.gameObject.GetComponentInChildren<Canvas>().enabled = false;
			return;
		}

		this.gameObject.GetComponentInChildren<Canvas>().enabled = true;
		int starIndex = (int)noti.data;
		Star.GetComponent<Image>().sprite = SpriteLabel[starIndex];
	}

	private void UI_Stars_UpdateIngediant(Notification noti) {
		Debug.Log("UI_Stars_UpdateIngediant " + GameDataPizza.PizzaStep);
		if(GameDataPizza.PizzaStep < 3 || GameDataPizza.PizzaStep > 5) {
			this.gameObject.GetComponentInChildren<Canvas>().enabled = false;
			return;
		}
		this.gameObject.GetComponentInChildren<Canvas>().enabled = true;

		Image[] images = IngrediantImages.GetComponentsInChildren<Image>();
		foreach(Image im in images) {
			im.GetComponent<Image>().enabled = false;
		}

		// FlavorID values other than 1, 2 or 3 leave all ingredient images hidden.
		switch(GameDataPizza.FlavorID) {
		case 1:
			Flavor1Ingrediants[GameDataPizza.PizzaStep].GetComponent<Image>().enabled = true;
			break;
		case 2:
			Flavor2Ingrediants[GameDataPizza.PizzaStep].GetComponent<Image>().enabled = true;
			break;
		case 3:
			Flavor3Ingrediants[GameDataPizza.PizzaStep].GetComponent<Image>().enabled = true;
			break;
		}

		// Only IngrediantCount is zeroed here; RightFoodTimes keeps whatever value it had.
		IngrediantCount = 0;
		IngrediantNumber.GetComponent<Text>().text = IngrediantCount.ToString();

	}

	private void UI_Stars_UpdateCount(Notification noti) {
		if(GameDataPizza.PizzaStep < 3 || GameDataPizza.PizzaStep > 5) {
			this.gameObject.GetComponentInChildren<Canvas>().enabled = false;
			return;
		}
		this.gameObject.GetComponentInChildren<Canvas>().enabled = true;

		bool rightFood = (bool)noti.data;
		// Running this as a coroutine means the 1.2 second pause after the third item does not
		// block the notification caller.
		StartCoroutine(Start_UI_Stars_UpdateCount(rightFood));
	}

	private IEnumerator Start_UI_Stars_UpdateCount(bool rightFood) {
		if(rightFood) {
			RightFoodTimes ++;
		}

		// Trace: answers right, wrong, right give IngrediantCount 1, 2, 3 and RightFoodTimes 1, 1,
		// 2, so 2 is shown for 1.2 seconds before both reset to 0.
		IngrediantCount++;
		if(IngrediantCount >= 3) {
			IngrediantNumber.GetComponent<Text>().text = RightFoodTimes.ToString();
			// During this wait, further UpdateCount calls keep incrementing the counters, and each
			// call that leaves the count at 3 or more starts its own wait.
			yield return new WaitForSeconds(1.2f);
			IngrediantCount = 0;
			RightFoodTimes = 0;
			IngrediantNumber.GetComponent<Text>().text = RightFoodTimes.ToString();

			// These posts come after the reset, so the next item and the refreshed ingredient
			// image start from a zero count.
			NotificationCenter.DefaultCenter().PostNotification(this, "AddPizzaManager_CreateNext");
			NotificationCenter.DefaultCenter().PostNotification(this, "UI_Stars_UpdateIngediant");
		} else {
			IngrediantNumber.GetComponent<Text>().text = RightFoodTimes.ToString();
		}
	}

	private void UI_Stars_HideCanvas() {
		this.gameObject.GetComponentInChildren<Canvas>().enabled = false;
	}
}
