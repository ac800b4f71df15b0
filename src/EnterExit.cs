using UnityEngine;
using System.Collections;

/// <summary>
/// Slides a hot-pot plate or sauce in to EnterPos, then announces it can be dragged. On
/// EnterExit_Exit it slides back to where it came from and is removed.
/// </summary>
public class EnterExit : MonoBehaviour {

	public Vector3 EnterPos;
	public float Speed = 10f;
	public string EnterFinishMethodName = "FoodDrag_EnableDrag";

	private Vector3 startPos;

	void Awake () {
		NotificationCenter.DefaultCenter().AddObserver(this, "EnterExit_Exit");
	}

	/// <summary>
	/// Called right after Instantiate, so EnterPos is read now, not in Start.
	/// </summary>
	public void EnterExit_Enter () {
		startPos = gameObject.transform.position;
		StartCoroutine(MoveTo(EnterPos, false));
	}

	void EnterExit_Exit () {
		StartCoroutine(MoveTo(startPos, true));
	}

	IEnumerator MoveTo (Vector3 destPos, bool exit) {
		while (gameObject.transform.position != destPos) {
			gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, destPos, Speed * Time.deltaTime);
			yield return null;
		}
		if (exit) {
			Destroy(gameObject);
		} else {
			NotificationCenter.DefaultCenter().PostNotification(this, EnterFinishMethodName);
		}
	}
}
