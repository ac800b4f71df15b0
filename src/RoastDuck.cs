using UnityEngine;

/// <summary>
/// Relays brush contact as SauseBrush_Enter and SauseBrush_Leave, but only for colliders whose name
/// contains whoTouchMe.
/// </summary>
public class RoastDuck : MonoBehaviour {

	public string whoTouchMe = "BrushPoint";
	void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "StaticObject_RereshWhoTouchMe");
	}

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
				.PostNotification (this, "SauseBrush_Enter");
			
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{

		if (other.gameObject.name.Contains (whoTouchMe)) {
			NotificationCenter.DefaultCenter ()
				.PostNotification (this, "SauseBrush_Leave");
			
		}
	}
}
