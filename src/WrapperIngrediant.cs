using UnityEngine;

/// <summary>
/// Takes over the sauced wrapper from WrapperStatic: each stick dropped on it shows the next
/// ingredient on the wrapper, and once all are on, FinishMethodName is posted.
/// </summary>
public class WrapperIngrediant : MonoBehaviour {

	public GameObject[] IngrediantsOnWrapper;
	public string whoTouchMe = "Stick";
	public string FinishMethodName = "WrapManager_ThirdStep";

	private int count;

	void OnTriggerEnter2D (Collider2D other) {
		// Triggers reach disabled scripts too; this one waits for WrapperStatic to hand over.
		if (!enabled || count >= IngrediantsOnWrapper.Length || !other.gameObject.name.Contains(whoTouchMe)) {
			return;
		}
		IngrediantsOnWrapper[count].GetComponent<SpriteRenderer>().enabled = true;
		Destroy(other.gameObject);
		count++;
		if (count == IngrediantsOnWrapper.Length) {
			NotificationCenter.DefaultCenter().PostNotification(this, FinishMethodName);
		}
	}
}
