using UnityEngine;
using System.Collections;

/// <summary>
/// The short countdown before each food of the slicing: it shows Seconds, Seconds-1 … 1, then
/// posts SliceManager_CreateFood. It runs at the start for the first food and again on each
/// CountDownLitter_CountDown.
/// </summary>
public class CountDownLitter : MonoBehaviour {

	public int Seconds = 3;

	void Awake() {
		NotificationCenter.DefaultCenter().AddObserver(this, "CountDownLitter_CountDown");
	}

	void Start () {
		CountDownLitter_CountDown();
	}

	void CountDownLitter_CountDown() {
		StartCoroutine(CountDown());
	}

	IEnumerator CountDown() {
		for (int second = Seconds; second > 0; second--) {
			gameObject.GetComponent<TextMesh>().text = second.ToString();
			yield return new WaitForSeconds(1f);
		}
		gameObject.GetComponent<TextMesh>().text = string.Empty;
		NotificationCenter.DefaultCenter().PostNotification(this, "SliceManager_CreateFood");
	}
}
