/*
 * Drag-and-drop for an ingredient sprite. A left click that raycasts onto an "Ingrediant"-tagged
 * collider marks that object, and it follows the mouse while the button is held. On release it
 * snaps back to originalPos, or, if an "Enter" arrived with no "Leave" since, it glides to
 * destPos, posts MethodName and disables itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class MovingObject : MonoBehaviour {

	Vector3 lastMousePosition= Vector3.zero;
	public Vector3 originalPos;
	Vector3 originalPosition= Vector3.zero;
	public Vector3 destPos;

	public string MethodName;

	bool isMouseDown=false;
	bool isCollided=false;
	string whowasclicked;

	public Vector3 TipsStart;
	public Vector3 TipsEnd;
	public AudioClip clipLand;

	// Use this for initialization
	void Start () {
		TipsStart = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, -8.0f);
		if(GameData2.IsTips) {
			NotificationCenter.DefaultCenter().PostNotification(this,"DragTips_ShowTips", new List<Vector3> {
				TipsStart, 
				TipsEnd
			});
		}

		originalPosition = originalPos;
		NotificationCenter.DefaultCenter().AddObserver(this, "Enter");
		NotificationCenter.DefaultCenter().AddObserver(this, "Leave");
	}

	void Enter()
	{
		isCollided = true;
	}

	void Leave()
	{
		isCollided = false;
	}

	bool imMovingDontTouchMe=false;

	void Update () { 
		if (Input.GetMouseButtonDown (0)) {
			RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
			//很多时候我们只需要做一次Raycast，然后通过每种情况来分别做事情，这样的话比较高效
			if(hit.collider != null && hit.collider.tag.Contains("Ingrediant"))
			{
				isMouseDown = true;
				whowasclicked = hit.collider.name;
			}
		}
		// Every instance runs the raycast, but only the one whose name matches the last hit goes
		// on; before any hit whowasclicked is null and each frame returns here.
		if (whowasclicked != gameObject.name) {//这样防止所有调料都跟着移动
			return;
		}
		if (Input.GetMouseButtonUp (0) && isMouseDown == true) {
			isMouseDown = false;
			lastMousePosition = Vector3.zero;
		}
		if (isMouseDown == true) {
			// A zero lastMousePosition marks the first frame of a drag, when only the mouse point
			// is recorded; later frames place the object Time.deltaTime of the way from last
			// frame's mouse point to this one (about 0.0167 at 60 fps), keeping its own z.
			if (lastMousePosition != Vector3.zero) {
				var newPos = Vector3.Lerp (lastMousePosition, 
					Camera.main.ScreenToWorldPoint (Input.mousePosition), Time.deltaTime);
				newPos = new Vector3 (newPos.x, newPos.y, gameObject.transform.position.z);
				gameObject.transform.position = newPos;
			}
			lastMousePosition = (Camera.main.ScreenToWorldPoint (Input.mousePosition));
		} else {
			if (!isCollided) {
				this.transform.position = originalPosition;
				return ;
			}
			// Stops a second glide from starting while one runs; the flag is not cleared, and the
			// glide ends by disabling the component.
			if (imMovingDontTouchMe) {
				return;
			}

			imMovingDontTouchMe = true;
			StartCoroutine(MoveObject(gameObject.transform.position, destPos, 0.3f));
		}
	}

	//我把渐变，和回发回调 给做了
	IEnumerator MoveObject(Vector3 startPos, Vector3 endPos, float time)
	{
		var dur = 0.0f;
		// On the last step dur/time passes 1, and Vector3.Lerp clamps t, so the object ends
		// exactly on endPos.
		while(dur <= time)
		{
			dur +=Time.deltaTime;
			transform.position = Vector3.Lerp(startPos, endPos, dur/time);
			yield return null;
		}
		if(!string.IsNullOrEmpty(MethodName))
		{
			if(clipLand != null)
			{
				SoundManager.instance.PlaySingle(clipLand);
			}
			NotificationCenter.DefaultCenter().PostNotification(this, MethodName);
		}
		gameObject.GetComponent<MovingObject>().enabled = false;
		isCollided = false;
	}
}
