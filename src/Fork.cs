using UnityEngine;

/// <summary>
/// The roast-duck fork. Once StoveManager enables it, a click on it tests the duck and moves the
/// roast on to its next stage.
/// </summary>
public class Fork : MonoBehaviour {

	bool canClick;

	void Awake() {
		NotificationCenter.DefaultCenter().AddObserver(this, "Fork_EnableClick");
	}

	void Fork_EnableClick() {
		canClick = true;
	}

	void Update () {
		if (canClick && Input.GetMouseButtonDown(0)) {
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			if (hit.collider != null && hit.collider.name == gameObject.name) {
				// One click per enable, so the stage moves on once.
				canClick = false;
				NotificationCenter.DefaultCenter().PostNotification(this, "StoveManager_Next");
			}
		}
	}
}
