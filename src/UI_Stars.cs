/*
 * Star display. On UI_Stars_UpdateStar it shows its canvas and sets the Star image to SpriteLabel
 * at the index passed as the notification's data, which must be a boxed int within the array.
 * UI_Stars_HideCanvas hides the canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Stars : MonoBehaviour {

	public Sprite[] SpriteLabel;	// 4 for cutCheese,3 for flour, 2 for moldPot, 2 for pan

    public GameObject Star;

	private void Awake() {
		NotificationCenter.DefaultCenter().AddObserver(this, "UI_Stars_UpdateStar");
		NotificationCenter.DefaultCenter().AddObserver(this, "UI_Stars_HideCanvas");
	}

	private void UI_Stars_UpdateStar(Notification noti) {
		this.gameObject.GetComponentInChildren<Canvas>().enabled = true;
		int starIndex = (int)noti.data;
		Star.GetComponent<Image>().sprite = SpriteLabel[starIndex];
	}

	private void UI_Stars_HideCanvas() {
		this.gameObject.GetComponentInChildren<Canvas>().enabled = false;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
