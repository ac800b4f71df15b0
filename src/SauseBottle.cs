/*
 * Lets a sauce bottle be dragged. While its nozzle point is near a target, it drops rotated sauce
 * spots loaded from Resources, throttled by time, distance and a spot limit. Once the limit is
 * reached, the next spot attempt finishes the step instead: it records the choice in
 * GameDataBurger and plays a sound and particle. It then clears every "Particles"-tagged object,
 * shows the finished sauce, posts NextMethod and destroys the bottle. An optional squash animation
 * at Start keeps the collider off until the animation ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SauseBottle : MonoBehaviour
{

	public GameObject MustardFinish;


	public Sprite DraggingBottleSprite;

	Vector3 lastPos;

	public float DistanceBetween2Points = 0.5f; //滴油位置与油壶距离
	public GameObject TargetPoint; // 要滴的油的位置


	public GameObject SauseBottlePoint; // 瓶子嘴的位置

	public string OilPointName = "SausePointPoint";
	private int spotCount;
	public float MinDistance = 0.01f;
	public float MinTimeInterval = 0.3f;
	private float distance;
	public int MaxSpots = 30;

	private float timePassed;
	private GameObject OilSpot;


	private Vector3 originalPos;

	private Vector3 destPos;
	bool isMouseDown;
	string whowasclicked;

	Sprite originalSprite;

	public AudioClip ClipSauseBottle;

	public GameObject ParticleDestroy;

	public string NextMethod = string.Empty;

	public float SoundPlayInterval = 3.0f;
	private float soundPlayTiem = 1.0f;

	public bool HasStartAnimation;

	void Awake()
	{
		// The spot prefab is looked up by OilPointName in a Resources folder once, here, and
		// reused for every spot.
		OilSpot = Resources.Load<GameObject>(OilPointName);
	}

	// Use this for initialization
	void Start()
	{


		originalSprite = gameObject.GetComponent<SpriteRenderer>().sprite;

		originalPosition = originalPos;

		if(HasStartAnimation)
			StartCoroutine(StartAnimation());

	}

	IEnumerator StartAnimation()
	{
		gameObject.GetComponent<PolygonCollider2D>().enabled = false;

		float originalScaleX = gameObject.transform.localScale.x;
		float originalScaleY = gameObject.transform.localScale.y;
		float originalScaleZ = gameObject.transform.localScale.z;

		float targetScaleX = originalScaleX * 1.2f;
		float targetScaleY = originalScaleY * 0.8f;

		float currentScaleX = originalScaleX;
		float currentScaleY = originalScaleY;

		float time = 0.6f;
		float dur = 0f;

		// squash the bottle
		while(dur <= time)
		{
			dur += Time.deltaTime;
			// Lerping the current value by a growing fraction eases out quickly. Once dur reaches
			// 0.6 s, the fraction is at least 1 and the scale lands exactly on the target. For
			// example, a 0.1 s first frame moves X one sixth of the way from 1 to 1.2.
			currentScaleX = Mathf.Lerp(currentScaleX, targetScaleX, dur / time);
			currentScaleY = Mathf.Lerp(currentScaleY, targetScaleY, dur / time);
			gameObject.transform.localScale = new Vector3(currentScaleX, currentScaleY, originalScaleZ);
			yield return null;
		}

		// back to the original scale
		dur = 0f;
		while(dur <= time)
		{
			dur += Time.deltaTime;
			currentScaleX = Mathf.Lerp(currentScaleX, originalScaleX, dur / time);
			currentScaleY = Mathf.Lerp(currentScaleY, originalScaleY, dur / time);
			gameObject.transform.localScale = new Vector3(currentScaleX, currentScaleY, originalScaleZ);
			yield return null;
		}

		gameObject.GetComponent<PolygonCollider2D>().enabled = true;
	}

	private float zIndexClicked = -8f;
	private float zIndexReleased;

	private Vector3 lastMousePosition = Vector3.zero;
	private Vector3 originalPosition = Vector3.zero;



	bool canSend = true;
	void Update () 
	{
		
		timePassed += Time.deltaTime;

		soundPlayTiem += Time.deltaTime;


		canSend = false;
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero); // 将射线投射到指定位置，并返回该位置的信息
			if(hit.collider != null && hit.collider.gameObject.name.Contains("Mustard")) // 如果命中物体
			{
				canSend = true;
				isMouseDown = true;
				whowasclicked = hit.collider.name;
			}
		} 

		if (whowasclicked != gameObject.name) return;
		if (Input.GetMouseButtonUp(0) && isMouseDown)  // 判断鼠标是否左键弹起
		{
			canSend = true;
			isMouseDown = false;
			lastMousePosition = Vector3.zero;
		} 


		if (isMouseDown)  //如果按下左键
		{

			if (lastMousePosition != Vector3.zero)
			{
				Vector3 sub = Camera.main.ScreenToWorldPoint(Input.mousePosition) - lastMousePosition;
				GameObject.Find(whowasclicked).transform.position += sub;
			}
			lastMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			gameObject.GetComponent<SpriteRenderer>().sprite = DraggingBottleSprite;

			var distanceToTarget = Vector3.Distance(TargetPoint.transform.position,SauseBottlePoint.transform.position);
			// Spots are attempted only while the bottle is held and its nozzle is within
			// DistanceBetween2Points (0.5 by default) of the target; each spot is placed at z
			// -3.40.
			if(distanceToTarget > DistanceBetween2Points) return;


			CreateSpot(new Vector3(SauseBottlePoint.transform.position.x,SauseBottlePoint.transform.position.y,-3.40f));

		}
		else
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = originalSprite;
		}
   }

	void CreateSpot(Vector3 pos)
	{
		if(spotCount < MaxSpots)
		{
  			// Three gates throttle spots: fewer than MaxSpots so far, more than MinTimeInterval
  			// since the last spot, and more than MinDistance from the last spot. At 0.3 s, the
  			// interval allows about three spots a second, so 30 spots take over 9 s of hovering.
  			if(timePassed > MinTimeInterval)
			{
				distance = Vector3.Distance(lastPos, pos);
				if(Mathf.Abs(distance) > MinDistance)
				{
					// soundPlayTiem starts at 1.0, so the first sound needs about 2 s after Start.
					// After that, the sound repeats no more often than every SoundPlayInterval.
					if(soundPlayTiem > SoundPlayInterval)
					{
						SoundManager.instance.PlaySingle(ClipSauseBottle);
						soundPlayTiem = 0;
					}
					spotCount++;
					Quaternion rotation = Quaternion.Euler(0, 0, Random.Range(0.0f, 360.0f));
					GameObject g = Instantiate(OilSpot, pos, rotation) as GameObject;
					g.tag = "Particles";
					timePassed = 0f;
					lastPos = pos;
				}
			}
		}
		else
		{
			// Completion runs only from a spot attempt after MaxSpots is reached, so the bottle
			// must still be held over the target. Restaurant 2 records Step3Choice; any other
			// restaurant records Step4Choice.
			if(GameDataBurger.CurrentRestaurantIndex == 2)
			{
				GameDataBurger.Step3Choice = 2;
			}
			else
			{
				GameDataBurger.Step4Choice = 2;
			}

			SoundManager.instance.PlaySingle(ClipOk);

			// 返回一个微笑准备好的动画
			GameObject particle = Instantiate(ParticleDestroy, gameObject.transform.position, Quaternion.identity);
			Destroy(particle,2.0f);


			// 销毁所有用于标识点的
			GameObject[] SauceParticles = GameObject.FindGameObjectsWithTag("Particles");
			foreach(GameObject PP in SauceParticles)
			{
				Destroy(PP);
			}

			MustardFinish.GetComponent<SpriteRenderer>().enabled = true;//显示充满酱料的盘子
			NotificationCenter.DefaultCenter().PostNotification(this, NextMethod);


			Destroy(gameObject);//槽满后，瓶子消失

		}
	}

	public AudioClip ClipOk;
}
