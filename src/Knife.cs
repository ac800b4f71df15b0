/*
 * Drives a knife that cuts food in steps as the player drags it down, posting a notification for
 * each cut and loading the next kitchen scene after the last one. The Knife_FirstTimeMove
 * notification glides it to the first cut pose and turns cutting on. While the pointer is held,
 * Update moves the knife. When the pointer is not held, Update either snaps the knife back to the
 * current pose or, if it was pulled far enough, makes the cut and moves to the next index. After
 * the final cut, StartLastTimeMove returns the knife to its start, turns cutting off and picks a
 * scene from the restaurant index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Knife : MonoBehaviour
{
	/// <summary>
	/// A released knife closer than this to the current cut pose snaps back to it; at this distance
	/// or beyond, the cut happens.
	/// </summary>
	public float DistanceMin = 4f;

	public Vector3[] CutPoses;

	public GameObject[] FoodSlice;

	public AudioClip ClipEffect;

	private Vector3 OriginalPos;

	private bool isMouseDown;

	private string whowasclicked;

	private Vector3 lastMousePosition;

	public Sprite Sprite1;

	public Sprite Sprite2;

	private bool canCut;

	private int currentCutIndex;

	public AudioClip ClipCut;

	void Start()
	{
		OriginalPos = gameObject.transform.localPosition;
	}

	void Update()
	{

		if (!canCut) return;
		if (Input.GetMouseButtonDown(0))
		{
			// Every collider under the pointer is checked, and the first one whose name contains
			// "knife" becomes the drag target.
			RaycastHit2D[] hit = Physics2D.RaycastAll(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero); // 将射线投射到指定位置，并返回该位置的信息
			foreach (RaycastHit2D rh2 in hit)
			{
				if (rh2.collider != null && rh2.collider.name.ToLower().Contains("knife")) // 如果命中物体
				{
					isMouseDown = true;
					whowasclicked = rh2.collider.name;
					break;
				}
			}
		}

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

				var yDistance = sub.y;
				var target = new Vector3(0,yDistance,0);
				// Only downward pointer motion moves the knife. An upward frame returns early
				// without updating lastMousePosition, so the next delta is measured from the older
				// sample.
				if(yDistance > 0) return;

				GameObject.Find(whowasclicked).transform.position += target;
     		}
     		lastMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		}
		else
		{
			var distanceToCut = Vector3.Distance(CutPoses[currentCutIndex],gameObject.transform.position);
			Debug.Log(distanceToCut);

			if(distanceToCut < DistanceMin)
			{
				gameObject.transform.position = CutPoses[currentCutIndex];
			}
			else
			{
				SoundManager.instance.PlaySingle(ClipCut);
				canCut = false;
				var obj = Instantiate(FoodSlice[currentCutIndex]);
				obj.name = obj.name.Replace("(Clone)",string.Empty);
				// FoodSlice needs one more entry than CutPoses. With 3 poses, the cuts at indices
				// 0 and 1 spawn slices 0 and 1, and the cut at index 2 spawns slices 2 and 3.
				if(currentCutIndex == CutPoses.Length - 1)
				{
					var temp = Instantiate(FoodSlice[currentCutIndex+1]);
					temp.name = temp.name.Replace("(Clone)",string.Empty);
					NotificationCenter.DefaultCenter().PostNotification(this, "TomatoCut_Cut",currentCutIndex);

					StartCoroutine(StartLastTimeMove());
				}
				else
				{

					gameObject.transform.position = CutPoses[currentCutIndex];
					canCut = true;
					NotificationCenter.DefaultCenter().PostNotification(this, "TomatoCut_Cut",currentCutIndex);
					currentCutIndex += 1;
				}
				
			}

			
		}

	}

	void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "Knife_FirstTimeMove");
	}

	void Knife_FirstTimeMove()
	{
   		StartCoroutine(StartFirstTimeMove());
	}

	IEnumerator StartFirstTimeMove()
	{
   		bool isExecuted  = false;
   		while(this.gameObject.transform.localPosition != CutPoses[0])
   		{
        	this.gameObject.transform.localPosition = Vector3.MoveTowards(this.gameObject.transform.localPosition, CutPoses[0], 30f * Time.deltaTime);
        	var distance = Vector3.Distance(this.gameObject.transform.localPosition, CutPoses[0]);
        	if(distance <= 0.1 && !isExecuted)
        	{
          		isExecuted  = true;
        	}
        	yield return 0;
   		}

     	this.gameObject.GetComponent<SpriteRenderer>().sprite = Sprite2;

   		canCut = true;
	}

	IEnumerator StartLastTimeMove()
	{
   		bool isExecuted  = false;
   		while(this.gameObject.transform.localPosition != OriginalPos)
   		{
        	this.gameObject.transform.localPosition = Vector3.MoveTowards(this.gameObject.transform.localPosition, OriginalPos, 30f * Time.deltaTime);
        	var distance = Vector3.Distance(this.gameObject.transform.localPosition, OriginalPos);
        	if(distance <= 0.1 && !isExecuted)
        	{
          		isExecuted  = true;
        	}
        	yield return 0;
   		}

     	this.gameObject.GetComponent<SpriteRenderer>().sprite = Sprite1;

   		canCut = false;

     	yield return new WaitForSeconds(1.0f);

		if(GameDataBurger.CurrentRestaurantIndex == 2)
		  	SceneManager.LoadScene("KitchenCookBurger");
		else if(GameDataBurger.CurrentRestaurantIndex == 1)
			SceneManager.LoadScene("KitchenCookSandwich");

	}
}
