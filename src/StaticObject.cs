/*
 * Trigger zone that posts "Enter" and "Leave" through NotificationCenter when a collider tagged
 * exactly "Ingrediant" enters or exits. It also keeps the data of "StaticObject_RereshWhoTouchMe"
 * notifications in whoTouchMe.
 */
using UnityEngine;

public class StaticObject : MonoBehaviour {
	public string whoTouchMe;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "StaticObject_RereshWhoTouchMe");
	}

	void StaticObject_RereshWhoTouchMe(Notification noti)
	{
		// A non-string payload makes this cast throw, while null is stored as null.
		whoTouchMe = (string)noti.data;
	}

	void OnTriggerEnter2D (Collider2D other) {
		Debug.Log ("OnTriggerEnter2D");
		if(other.gameObject.tag =="Ingrediant")
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "Enter");
		}
	}
	
	void OnTriggerExit2D(Collider2D other) {
		if(other.gameObject.tag =="Ingrediant")
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "Leave");
		}
	}
}
