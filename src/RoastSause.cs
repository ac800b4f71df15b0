/*
 * Adds up the time any trigger collider overlaps this object. Once the total reaches StayTime, it
 * posts MethodName, removes itself and spawns DestroyParticle where it was.
 */
using UnityEngine;

public class RoastSause : MonoBehaviour {

	public GameObject DestroyParticle;
	public bool brushEnter;
	public float StayTime = 1f;
	/// <summary>
	/// Not reset on exit, so contact time adds up across separate visits.
	/// </summary>
	private float totalTime;

	public string MethodName = "SauseBrush_EnableSause";

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		brushEnter = true;
	}

	void OnTriggerStay2D(Collider2D other)
	{
		if (brushEnter) {

			totalTime += Time.deltaTime;
			if(totalTime >= StayTime)
			{
				NotificationCenter.DefaultCenter()
					.PostNotification(this, MethodName);
				Destroy (gameObject);
				GameObject.Instantiate(DestroyParticle, gameObject.transform.position, Quaternion.identity) ;
			}
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		brushEnter = false;
	}
}
