using UnityEngine;

/// <summary>
/// While enabled, fades this object's sprite in and out, e.g. the outline of a shop just unlocked.
/// </summary>
public class Blink : MonoBehaviour {

	public float speed = 3f;

	private float time;

	void Update () {
		time += Time.deltaTime;
		gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, Mathf.Abs(Mathf.Sin(time * speed)));
	}
}
