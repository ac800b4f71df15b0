/*
 * Makes an "Ingrediant"-tagged object draggable by the pointer. It posts a cook-percentage update
 * each time a collision begins with an object whose name contains "Raw". Unlike the other
 * draggables, it has no release handling, so the object stays where it is dropped.
 */
using UnityEngine;

public class PancakeTuner : MonoBehaviour
{
  
    private float zIndexClicked = -8f;
    private float zIndexReleased;

    private Vector3 lastMousePosition = Vector3.zero;
    private Vector3 originalPosition = Vector3.zero;
    private Vector3 originalPos;

    bool isMouseDown;
    bool isCollided;
    string whowasclicked;

    bool IsTrigger;



    void Start()
    {
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
   		// OnCollisionEnter2D fires only for non-trigger colliders with a Rigidbody2D on at least
   		// one side; each new contact posts once.
   		if(coll.gameObject.name.Contains("Raw"))
   		{
       	NotificationCenter.DefaultCenter().PostNotification(this, "UI_CookPercentage_UpdateCook");
   		}
    }

    void Update () 
    { 
    	if (Input.GetMouseButtonDown(0))
     	{
          	RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero); // 将射线投射到指定位置，并返回该位置的信息
          	if(hit.collider != null && hit.collider.tag.Contains("Ingrediant")) // 如果命中物体
          	{
                	isMouseDown = true;
                	whowasclicked = hit.collider.name;
          	}
     	} 
     
     	if (whowasclicked != gameObject.name) return;
     	if (Input.GetMouseButtonUp(0) && isMouseDown)  // 判断鼠标是否左键弹起
     	{
          	isMouseDown = false;
          	lastMousePosition = Vector3.zero;
     	} 

     	if (isMouseDown)  //如果按下左键
     	{

          	// The first held frame only records the pointer; later frames move the object by the
          	// pointer delta, with z pinned to zIndexClicked.
          	if (lastMousePosition != Vector3.zero)
          	{
               	Vector3 sub = Camera.main.ScreenToWorldPoint(Input.mousePosition) - lastMousePosition;
               	Vector3 result = GameObject.Find(whowasclicked).transform.position + sub;

               
               	GameObject.Find(whowasclicked).transform.position =  new Vector3(result.x, result.y, zIndexClicked);
          	}
          	lastMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
     	}
   }
 
}
