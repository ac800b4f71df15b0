/*
 * Lets a press-and-drag pan this object horizontally between MinX and MaxX, and treats a short
 * press as a tap that may send the nearest "Player" object walking into a shop. Update follows one
 * press at a time through isMouseDown, startPosX and lastMousePositionX. A press that starts over
 * Unity UI, as reported by UI_Avoider, is ignored completely.
 */
using UnityEngine;

public class HomeDrag : MonoBehaviour {
	public GameObject ui ;
	public AudioClip ClipButton;
	public AudioClip ClipTheShopIsUnlock;
	private float startPosX;
    private float endPosX;
    private bool isMouseDown = false;
    private float lastMousePositionX;
	public float MinX = -14.5f;
	public float MaxX = 14.5f;
	public float MinPixel = 5;
    void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		 if (Input.GetMouseButtonDown(0)) 
			{
				bool is_touch_on_unity_ui = ui.GetComponent<UI_Avoider>().isTouchOnUI();
				if (is_touch_on_unity_ui)
				{
					 
					return ;
				}
	            isMouseDown = true;
	            startPosX = Input.mousePosition.x;
			}
	 
	        if (isMouseDown)
	        {
	            // A zero lastMousePositionX means this drag has no earlier sample, so the first
	            // held frame only records the position. The object moves opposite to the pointer's
	            // world-space change, so dragging right moves it left.
	            if (lastMousePositionX != 0)
	            {
	                float addX = Camera.main.ScreenToWorldPoint(Input.mousePosition).x - lastMousePositionX;
					float newX =  Mathf.Clamp(this.gameObject.transform.position.x - addX,MinX, MaxX);
					this.gameObject.transform.position = new Vector3(newX, 
													  this.gameObject.transform.position.y, 
						                              this.gameObject.transform.position.z);
	            }
			
	            lastMousePositionX = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
	        }
			 
	        if (Input.GetMouseButtonUp(0) && isMouseDown)
	        {
	            isMouseDown = false;
	            lastMousePositionX = 0;
	            endPosX = Input.mousePosition.x;
				
	            // Only horizontal screen travel is measured. Travel of MinPixel or less, 5 pixels
	            // by default, counts as a tap.
	            float pixel =  Mathf.Abs(endPosX - startPosX);
	            if (pixel <=MinPixel)
	            {
	                Debug.Log("被认定为点击");
					
	                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);//在点击位置，画一条射线距离为0；
	                string LoadingSceneString = string.Empty;
					// A tapped shop named neither Pizza nor BBQ still sends the nearest player
					// walking, with an empty scene name.
					if (hit.collider != null && hit.collider.tag.Contains("Shop")) 
					{

						if(hit.collider.name == "Pizza")
						{
							
							SoundManager.instance.PlaySingle(ClipButton);
							LoadingSceneString = "LoadingToOrderPizza";
						}
						else if(hit.collider.name == "BBQ")
						{
							string LockString = GameDataPizza.GetBBQLock();
							if(LockString == "y")
							{
								SoundManager.instance.PlaySingle2(ClipTheShopIsUnlock);
								return;
							}
							LoadingSceneString = "LoadingToOrderBBQ";
							
						}
						GameObject closet = GetClosestObject(GameObject.FindGameObjectsWithTag("Player"));
						if(closet !=null)
						{
							closet.GetComponent<walkingCharactor>().WalkIntoShop(this.gameObject.transform.position.x,LoadingSceneString);
						}
						
					}
					
	            }
	        }
		
	}
	/// <summary>
	/// Scans the objects in order for the one nearest this transform. An empty array gives null,
	/// and a tie keeps the earlier object.
	/// </summary>
	GameObject GetClosestObject(GameObject[] enemies)
	{
		GameObject closestEnemy = null;
	    float distance = Mathf.Infinity;
	    Vector3 position = transform.position;
	    foreach (GameObject go in enemies)
	    {
	        float curDistance = Vector3.Distance(go.transform.position, position);
	        if (curDistance < distance)
	        {
	            closestEnemy = go;
	            distance = curDistance;
	        }
	    }
		return closestEnemy;
	}
}
