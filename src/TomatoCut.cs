using UnityEngine;

/// <summary>
/// The food on the board. Each TomatoCut_Cut carries the index of the cut just made and shows the
/// food with that many pieces cut off.
/// </summary>
public class TomatoCut : MonoBehaviour {

	public Sprite[] Sprites;

	void Awake() {
		NotificationCenter.DefaultCenter().AddObserver(this, "TomatoCut_Cut");
	}

	void TomatoCut_Cut(Notification noti) {
		gameObject.GetComponent<SpriteRenderer>().sprite = Sprites[(int)noti.data];
	}
}
