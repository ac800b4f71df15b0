/*
 * Shows "+score" in a text mesh, pushes it upward, and destroys it after two seconds.
 */
using UnityEngine;

public class AddScore2 : MonoBehaviour {
	
	public TextMesh text1;

	void Start () {
	}

	public void SetScore(int score) {
		Destroy(gameObject, 2f);
		gameObject.GetComponent<Rigidbody2D>().AddForce( Vector3.up * 80 );

		text1.text = "+"+score.ToString();
	}
}
