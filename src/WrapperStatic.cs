/*
 * Reacts to a brush entering or leaving its trigger by posting enter and leave notifications. When
 * told to enable the sauce, it shows the sauce sprite, posts FinishMethodName and hands control
 * from this component to WrapperIngrediant.
 */
using UnityEngine;

public class WrapperStatic : MonoBehaviour {

	public GameObject SauceOnWrapper;
	public string whoTouchMe = "BrushPoint";
	public string FinishMethodName = "WrapManager_SecondStep";

	void Awake() {
		NotificationCenter.DefaultCenter().AddObserver(this, "WrapperStatic_EnableSause");
	}

	void Update () {
	
	}

	void WrapperStatic_EnableSause() {
		SauceOnWrapper.GetComponent<SpriteRenderer>().enabled = true;
		NotificationCenter.DefaultCenter().PostNotification(this, FinishMethodName);
		gameObject.GetComponent<WrapperStatic>().enabled = false;
		gameObject.GetComponent<WrapperIngrediant>().enabled = true;
	}

	void OnTriggerEnter2D(Collider2D other) {
		// The match uses Contains, so any object whose name includes whoTouchMe counts, including
		// renamed or cloned brushes.
		if (other.gameObject.name.Contains(whoTouchMe)) {
			NotificationCenter.DefaultCenter().PostNotification(this, "SauseBrush_Enter");
		}
	}

	void OnTriggerExit2D(Collider2D other) {
		if (other.gameObject.name.Contains(whoTouchMe)) {
			NotificationCenter.DefaultCenter().PostNotification(this, "SauseBrush_Leave");
		}
	}
}
