/*
 * Shows a tap hint at a position sent with a notification, hiding any drag hint first, and hides
 * the hint again after DestroyTimes seconds.
 */
using UnityEngine;
using System.Collections;

public class ClickTips : MonoBehaviour {

	public GameObject dragTips;
	public float DestroyTimes = 1.2f;

	void Awake() {
		NotificationCenter.DefaultCenter().AddObserver(this, "ClickTips_ShowTips");
	}

	void ClickTips_ShowTips(Notification noti) {
		if (dragTips != null) {
			dragTips.GetComponent<SpriteRenderer>().enabled = false;
		}

		// The notification data must be a Vector3; only its x and y are used, and this object
		// keeps its own z depth.
		Vector3 vector3 = (Vector3)noti.data; 
		gameObject.transform.position = new Vector3(vector3.x, vector3.y, gameObject.transform.position.z);
		gameObject.GetComponent<SpriteRenderer>().enabled = true;
		StartCoroutine( HideAfterSeconds() );
	}

	IEnumerator HideAfterSeconds() {
		yield return new WaitForSeconds(DestroyTimes);
		this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
	}
}
