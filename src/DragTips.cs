using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Drag hint: shows where to drag from and slides to where to drop. ClickTips hides it.
/// </summary>
public class DragTips : MonoBehaviour {

	public float Speed = 4f;

	void Awake() {
		NotificationCenter.DefaultCenter().AddObserver(this, "DragTips_ShowTips");
	}

	/// <summary>
	/// noti.data holds the start and the end of the drag. Only x and y are used, and the current
	/// z is kept for draw order.
	/// </summary>
	void DragTips_ShowTips(Notification noti) {
		List<Vector3> poses = (List<Vector3>)noti.data;
		gameObject.GetComponent<SpriteRenderer>().enabled = true;
		StartCoroutine(Slide(new Vector3(poses[0].x, poses[0].y, gameObject.transform.position.z),
			new Vector3(poses[1].x, poses[1].y, gameObject.transform.position.z)));
	}

	IEnumerator Slide(Vector3 startPos, Vector3 endPos) {
		gameObject.transform.position = startPos;
		while (gameObject.transform.position != endPos) {
			gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, endPos, Speed * Time.deltaTime);
			yield return null;
		}
		gameObject.GetComponent<SpriteRenderer>().enabled = false;
	}
}
