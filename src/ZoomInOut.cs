using UnityEngine;

/// <summary>
/// While enabled, pulses the object's scale around the scale it started with. floatStrength is
/// the amplitude; 0 keeps it still. Turning it off leaves the scale where it is.
/// </summary>
public class ZoomInOut : MonoBehaviour {

	public float floatStrength = 0.1f;
	public float speed = 6f;

	private Vector3 originalScale;
	private float time;

	void Start () {
		originalScale = gameObject.transform.localScale;
	}

	void Update () {
		time += Time.deltaTime;
		gameObject.transform.localScale = originalScale * (1 + Mathf.Sin(time * speed) * floatStrength);
	}
}
