/*
 * Lets an ingredient be dragged by the pointer. If it is dropped while an "Enter" notification has
 * marked it as touching, it is fixed in the pan once and cooking starts through notifications. If
 * it is dropped anywhere else, it returns to its start position. Each instance reacts only when
 * the clicked collider's name equals its own object's name.
 */
using UnityEngine;

public class MoveCookingFood : MonoBehaviour 
{
  public string PanName = "Pan";
  GameObject Pan;
  public Vector3 destPos;

  private float zIndexClicked = -8f;
  private float zIndexReleased;

  private Vector3 lastMousePosition = Vector3.zero;
  private Vector3 originalPosition = Vector3.zero;
  private Vector3 originalPos;


  bool isMouseDown;
  bool isCollided;
  string whowasclicked;

  bool IsTrigger;

    void Start () 
    {
       Pan = GameObject.Find(PanName);
       originalPos = gameObject.transform.position;
       zIndexReleased = originalPos.z;
       originalPosition = originalPos;

       NotificationCenter.DefaultCenter().AddObserver(this, "Enter");

       NotificationCenter.DefaultCenter().AddObserver(this, "Leave");
    }

    void Enter()
    {
      Debug.Log("Enter()");
      // isCollided is changed only by the Enter and Leave notifications, not by any physics
      // callback in this class.
      isCollided = true;
    }

    void Leave()
    {
      isCollided = false;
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
     
     	// isMouseDown is set on every instance that sees the click, but only the instance whose
     	// name matches the clicked collider gets past this point.
     	if (whowasclicked != gameObject.name) return;
     	if (Input.GetMouseButtonUp(0) && isMouseDown)  // 判断鼠标是否左键弹起
     	{
          	isMouseDown = false;
          	lastMousePosition = Vector3.zero;
     	} 

     	if (isMouseDown)  //如果按下左键
     	{

          	// Vector3.zero marks that there is no previous sample, so the first held frame only
          	// records the pointer. While dragging, z is forced to zIndexClicked.
          	if (lastMousePosition != Vector3.zero)
          	{
               	Vector3 sub = Camera.main.ScreenToWorldPoint(Input.mousePosition) - lastMousePosition;
               	Vector3 result = GameObject.Find(whowasclicked).transform.position + sub;

               	GameObject.Find(whowasclicked).transform.position =  new Vector3(result.x, result.y, zIndexClicked);
          	}
          	lastMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
     	}
     	else
     	{

     		if(!isCollided) // 如果没有碰到盘子
     		{	
     			
 			    Debug.Log("没有碰到");
     			if(transform.position != originalPosition) // 如果不在原来的位置
     				transform.position = originalPosition;
     		}
     		else if(!IsTrigger)
     		{
 				   Debug.Log("碰到了");
 				   gameObject.transform.position = destPos;

 					// IsTrigger and disabling this component make the drop into the pan happen
 					// once. Parenting to Pan makes the food follow the pan afterwards.
 					IsTrigger = true;

 				   gameObject.transform.parent = Pan.transform;
         gameObject.GetComponent<MoveCookingFood>().enabled = false;
         GameObject obj = GameObject.Find("Plate4");
         Destroy(obj,1.0f);
         

              NotificationCenter.DefaultCenter().PostNotification(this, "CookingFood_StartCook");

              NotificationCenter.DefaultCenter().PostNotification(this, "Pan_StartCook");

              NotificationCenter.DefaultCenter().PostNotification(this, "CookManger_Step4");
              
     		}


     	}

   }


 
}
