using UnityEngine;

/// <summary>
/// Takes over the sauced wrapper from WrapperStatic: each stick dropped on it shows the next
/// ingredient on the wrapper, and once all are on, FinishMethodName is posted. How far each stick
/// lands from its spot adds to this wrapper's distance (PieceIndex 1 or 2) and to the total, which
/// KaoYaReadyToHit scores.
/// </summary>
public class WrapperIngrediant : MonoBehaviour {

	public GameObject[] IngrediantsOnWrapper;
	public string whoTouchMe = "Stick";
	public string FinishMethodName = "WrapManager_ThirdStep";
	public int PieceIndex = 1;

	private int count;

	void OnTriggerEnter2D (Collider2D other) {
		// Triggers reach disabled scripts too; this one waits for WrapperStatic to hand over.
		if (!enabled || count >= IngrediantsOnWrapper.Length || !other.gameObject.name.Contains(whoTouchMe)) {
			return;
		}
		float distance = Vector2.Distance(other.transform.position, IngrediantsOnWrapper[count].transform.position);
		if (PieceIndex == 2) {
			GameData2.Piece2Distance += distance;
		} else {
			GameData2.Piece1Distance += distance;
		}
		GameData2.TotalDistance += distance;
		IngrediantsOnWrapper[count].GetComponent<SpriteRenderer>().enabled = true;
		Destroy(other.gameObject);
		count++;
		if (count == IngrediantsOnWrapper.Length) {
			NotificationCenter.DefaultCenter().PostNotification(this, FinishMethodName);
		}
	}
}
