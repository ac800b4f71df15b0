using UnityEngine;

/// <summary>
/// Removes the object named by a Destroyer_Me post, e.g. a seasoning bottle once it has poured.
/// </summary>
public class Destroyer : MonoBehaviour {

	void Awake() {
		NotificationCenter.DefaultCenter().AddObserver(this, "Destroyer_Me");
	}

	void Destroyer_Me(Notification noti) {
		Destroy(GameObject.Find((string)noti.data));
	}
}
