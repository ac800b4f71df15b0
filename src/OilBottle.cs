/*
 * Lets an oil bottle be dragged. When it is dropped while an "Enter" notification marks it as
 * touching, it snaps to destPos and fires its pour rotation animation once. AfterRotate then plays
 * the pour sound and particles and schedules the bottle's removal. Through a coroutine run on the
 * SoundManager, it also posts the configured notification names after a delay. Dropping the bottle
 * elsewhere returns it to where it started.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OilBottle : MonoBehaviour {

    public Vector3 destPos;

    public AudioClip ClipPour;


    public GameObject ParticlePour;

 


    private float zIndexClicked = -8f;
    private float zIndexReleased;

    private Vector3 lastMousePosition = Vector3.zero;
    private Vector3 originalPosition = Vector3.zero;
    private Vector3 originalPos;

    /// <summary>
    /// DelayOperation posts these notification names in this order; null or empty names are
    /// skipped.
    /// </summary>
    public string AfterRotateMethodName;

    public string ChangeSpriteMethodName;

    /// <summary>
    /// Delay in seconds before DelayOperation posts. At the default of 3 s, it fires after the
    /// bottle's 2.5 s destruction.
    /// </summary>
    public float WaitForSeconds = 3f;

    bool isMouseDown;
    bool isCollided;
    string whowasclicked;

    bool IsTrigger;


    void Start () 
    {
       originalPos = gameObject.transform.position;
       zIndexReleased = originalPos.z;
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
     
     	// Only the instance whose name matches the clicked "Ingrediant"-tagged collider goes on;
     	// all other instances stop here each frame.
     	if (whowasclicked != gameObject.name) return;
     	if (Input.GetMouseButtonUp(0) && isMouseDown)  // 判断鼠标是否左键弹起
     	{
          	isMouseDown = false;
          	lastMousePosition = Vector3.zero;
     	} 

     	if (isMouseDown)  //如果按下左键
     	{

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
     			
     			if(transform.position != originalPosition) // 如果不在原来的位置
     				transform.position = originalPosition;
     		}
     		else if(!IsTrigger)
     		{ 	
 				   Debug.Log("碰到了");
 				   gameObject.transform.position = destPos;

              // Play the rotate animation
              gameObject.GetComponent<Animator>().SetTrigger("BottleRotate");


       				IsTrigger = true;
     		}


     	}

   }

   /// <summary>
   /// Nothing in this class calls this method. It starts the sound, the delayed posting and the
   /// pour particles together.
   /// </summary>
   public void AfterRotate()
   {
   	  	SoundManager.instance.PlaySingle(ClipPour);
       SoundManager.instance.StartCoroutine(DelayOperation());
       ParticlePour.GetComponent<ParticleSystem>().Play();

       // DelayOperation runs on the SoundManager, so it still posts after this object is
       // destroyed.
       Destroy(gameObject,2.5f);//2.5s  水壶要消失

   }

   IEnumerator DelayOperation()
   {
        yield return new WaitForSeconds(WaitForSeconds);
        if(!string.IsNullOrEmpty(AfterRotateMethodName))
        	NotificationCenter.DefaultCenter().PostNotification(this, AfterRotateMethodName);
        if(!string.IsNullOrEmpty(ChangeSpriteMethodName))
          NotificationCenter.DefaultCenter().PostNotification(this, ChangeSpriteMethodName);

   }
}
