/*
 * Drags the clicked ingredient by the mouse's frame-to-frame world delta and reports through
 * NotificationCenter. It posts DragMethodName on press and ComeBackMethodName when released away
 * from the target. When released while "Enter" is in effect, it posts TouchMethodName with the
 * object's name and then disables itself.
 */
using UnityEngine;

public class MovingObject3 : MonoBehaviour {
	Vector3 lastMousePosition= Vector3.zero;
	public Vector3 originalPos;
	Vector3 originalPosition= Vector3.zero;
	public Vector3 destPos;

	public string TouchMethodName="charactorEat_Eat";
	public string DragMethodName="charactorEat_OpenMouth";
	public string ComeBackMethodName="charactorEat_Normal";

	bool isMouseDown=false;
	bool isCollided=false;
	string whowasclicked;
	bool canSend=true;
	// Use this for initialization
	void Start () {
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
	
	// Update is called once per frame
	void Update () {

		// Cleared every frame and set only on a press that hits an ingredient or on the release
		// frame, so each message goes out once per press or release.
		canSend = false;
		if (Input.GetMouseButtonDown (0)) {
			RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
			if(hit.collider != null && hit.collider.tag.Contains("Ingrediant"))
			{
				canSend = true;
				isMouseDown = true;
				whowasclicked = hit.collider.name;
			}
		}
		if (whowasclicked != gameObject.name) {//这样防止所有调料都跟着移动
			return;
		}
		if (Input.GetMouseButtonUp (0) && isMouseDown == true) {
			canSend = true;
			isMouseDown = false;
			lastMousePosition = Vector3.zero;
		}
		if (isMouseDown == true) {
			if (lastMousePosition != Vector3.zero) {
				// Moving by the delta keeps the offset between cursor and object; the first drag
				// frame only records the mouse point.
				var delta = Camera.main.ScreenToWorldPoint (Input.mousePosition) - lastMousePosition;
				var childGo = GameObject.Find(whowasclicked);
				childGo.transform.position += delta;
			}
			lastMousePosition = (Camera.main.ScreenToWorldPoint (Input.mousePosition));

			if(canSend && !string.IsNullOrEmpty(DragMethodName))
			{
				NotificationCenter.DefaultCenter().PostNotification(this, DragMethodName);
				canSend = false;
			}
		} else {
			//处理拖拽结束倒回来的问题
			if(!isCollided)
			{
				// Runs on every idle frame, holding the object at originalPos while it is off the
				// target.
				if(this.transform.position!= originalPosition)
				{
					this.transform.position = originalPosition;
				}
				if(canSend && !string.IsNullOrEmpty(ComeBackMethodName))
				{
					NotificationCenter.DefaultCenter().PostNotification(this, ComeBackMethodName);
					canSend = false;
				}
				return;
			}
			//处理碰撞结束只执行一次当前可用的功能
			if(canSend && !string.IsNullOrEmpty(TouchMethodName))
			{
				NotificationCenter.DefaultCenter().PostNotification(this, TouchMethodName, gameObject.name);
				canSend = false;
			}
			// Also reached on an idle frame that is not the release frame while colliding, and
			// then the component is disabled with no message.
			gameObject.GetComponent<MovingObject3>().enabled = false;
		}
	}
}
