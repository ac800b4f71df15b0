using UnityEngine;

public class AddScore : MonoBehaviour {

	public Sprite[] SpriteNumber;

	// Use this for initialization
	void Start () {
	
	}

	public void SetScore(int score) {
		Destroy(gameObject, 1.5f);
		gameObject.GetComponent<Rigidbody2D>().AddForce( Vector3.up * 80 );

		// The score must be between 1 and SpriteNumber.Length.
		gameObject.GetComponent<SpriteRenderer>().sprite = SpriteNumber[score-1];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
