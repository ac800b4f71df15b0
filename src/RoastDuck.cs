using UnityEngine;

/// <summary>
/// Relays brush contact as Brush_Enter and Brush_Leave, but only for colliders whose name contains
/// whoTouchMe.
/// </summary>
public class RoastDuck : MonoBehaviour {

	public string whoTouchMe = "BrushPoint";
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void StaticObject_RereshWhoTouchMe(Notification noti)
	{
		// The notification data must be a string, or the cast throws.
		whoTouchMe = (string)noti.data;
	}

	void OnTriggerEnter2D(Collider2D other)
	{

		if (other.gameObject.name.Contains (whoTouchMe)) {
			NotificationCenter.DefaultCenter ()
				.PostNotification (this, "Brush_Enter");
			
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{

		if (other.gameObject.name.Contains (whoTouchMe)) {
			NotificationCenter.DefaultCenter ()
				.PostNotification (this, "Brush_Leave");
			
		}
	}
}
