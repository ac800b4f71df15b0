/*
 * Drives a tap-to-roll step. Each click on a collider whose name matches this GameObject's name
 * plays a squash-and-restore animation, and the first three finished taps swap the wrapper sprite
 * through SpriteSpringRoll[1], [2] and [3]. The fourth tap plays the finish effect and posts
 * MethodName. When PieceIndex is 2, it also scores the piece from GameData2 distances, records
 * taste flags and posts a heart update before destroying the object. The ReadyToHit notification
 * can show a tip at TipPos when GameData2.IsTips is set, and MoveToPosition separately slides the
 * object to PosOnPlate and posts MethodName on arrival.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class KaoYaReadyToHit : MonoBehaviour {

	public Vector3 PosOnPlate;

	public GameObject goParticles;

	public GameObject HitParticle;

	public GameObject FinishParticle;

	public GameObject AddScore2;

	public Vector3 TipPos;

	public string MethodName;
	public AudioClip ClipTouch;
	
	public AudioClip StarEffect;

	/// <summary>
	/// Number of finished squash animations; 0 to 2 select the next wrapper sprite and 3 selects
	/// the finish branch.
	/// </summary>
	private int hitTime;

	public GameObject Wrapper; 
	public GameObject Ingrediant1OnWrapper;
	public GameObject Ingrediant2OnWrapper;
	public GameObject Ingrediant3OnWrapper;
	public Sprite[] SpriteSpringRoll;

	private bool CanHit = true;

	public int PieceIndex = 1;

	// Use this for initialization
	void Start () {
		TipPos = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, -8f);
		HitParticle.transform.position = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, HitParticle.transform.position.z);
		// FinishParticle takes HitParticle's z, not its own.
		FinishParticle.transform.position = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, HitParticle.transform.position.z);

	}

	void Awake()
	{
		NotificationCenter.DefaultCenter ()
			.AddObserver (this, "KaoYaReadyToHit_ReadyToHit");
	}

	public void KaoYaReadyToHit_ReadyToHit()
	{
		// TipPos is sent as the notification data, with this object's x and y and a fixed z of -8.
		if (GameData2.IsTips) {
			NotificationCenter.DefaultCenter ()
				.PostNotification (this, "ClickTips_ShowTips", TipPos);
		}

		CanHit = true;

	}

	void Update()
	{
		if (!CanHit) {
			return;
		}

		if (Input.GetMouseButtonDown(0))
		{
			// A zero direction turns the cast into a point query at the clicked world position,
			// returning every collider under it.
			RaycastHit2D[] hitAll = Physics2D.RaycastAll(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);  //射出射线
			
			
			RaycastHit2D hitTemp = new RaycastHit2D();
			
			foreach (RaycastHit2D h in hitAll)
			{
				// Matching is by name, so any collider with the same name as this GameObject
				// counts as a hit.
				if (h.collider.name != gameObject.name) continue;
				hitTemp = h;
				break;
			}
			
			if (hitTemp.collider != null && hitTemp.collider.name == gameObject.name)   //碰撞判定
			{
				StartCoroutine (HitRoll ());
			}
		}
	}

	IEnumerator HitRoll()
	{
		// Physics2D casts skip disabled colliders, so further clicks on this object are ignored
		// until the animation and the sprite change below have finished.
		gameObject.GetComponent<BoxCollider2D> ().enabled = false;


		float originalScaleX = this.gameObject.transform.localScale.x;
		float originalScaleY = this.gameObject.transform.localScale.y;
		float originalScaleZ = this.gameObject.transform.localScale.z
		;

		float targetScaleX = originalScaleX * 1.4f;
		float targetScaleY = originalScaleY * 0.6f;

		float currentScaleX = originalScaleX;
		float currentScaleY = originalScaleY;
		float time = 0.11f;
		float dur = 0f;

		this.Ingrediant1OnWrapper.GetComponent<SpriteRenderer> ().enabled = false;
		this.Ingrediant2OnWrapper.GetComponent<SpriteRenderer> ().enabled = false;
		this.Ingrediant3OnWrapper.GetComponent<SpriteRenderer> ().enabled = false;

		while (dur <= time) {

			dur += Time.deltaTime;
			// Lerp starts from the current value rather than the original, so the scale eases
			// toward the target. Lerp clamps t, so the frame where dur passes time lands exactly
			// on the target. Example: an X scale of 1 reaches 1.4 in about 0.11 s.
			currentScaleX = Mathf.Lerp (currentScaleX, targetScaleX, dur/time); 
			currentScaleY = Mathf.Lerp (currentScaleY, targetScaleY, dur/time); 


			this.gameObject.transform.localScale = new Vector3 (currentScaleX , currentScaleY, originalScaleZ);


			yield return null;

	
		}

		dur = 0f;
		while (dur <= time) {

			dur += Time.deltaTime;
			currentScaleX = Mathf.Lerp (currentScaleX, originalScaleX, dur/time); 
			currentScaleY = Mathf.Lerp (currentScaleY, originalScaleY, dur/time); 
			

			this.gameObject.transform.localScale = new Vector3 (currentScaleX , currentScaleY, originalScaleZ);
			
		
			yield return null;
		}




		// Branches 0 to 2 index up to SpriteSpringRoll[3], so the array needs at least four
		// sprites.
		if (hitTime == 0)
		{
			if (HitParticle != null)
			{
				if (ClipTouch != null)
				{
					SoundManager.instance.PlaySingle(ClipTouch);
				}
				
				// The copy keeps the prefab's position, which Start moved to this object's x and
				// y.
				GameObject o = GameObject.Instantiate(HitParticle);
				
				Destroy(o, 1f);
			}
			Wrapper.GetComponent<SpriteRenderer>().sprite = SpriteSpringRoll[1];

		}
		
		else if (hitTime == 1)
			
		{
			if (HitParticle != null)
			{
				if (ClipTouch != null)
				{
					SoundManager.instance.PlaySingle(ClipTouch);
				}
				
				GameObject o = GameObject.Instantiate(HitParticle);
				
				Destroy(o, 1f);
			}
			Wrapper.GetComponent<SpriteRenderer>().sprite = SpriteSpringRoll[2];

		}
		
		else if (hitTime == 2)

		{
			if (HitParticle != null)
			{
				if (ClipTouch != null)
				{
					SoundManager.instance.PlaySingle(ClipTouch);
				}
				
				GameObject o = GameObject.Instantiate(HitParticle);
				
				Destroy(o, 1f);
			}
			Wrapper.GetComponent<SpriteRenderer>().sprite = SpriteSpringRoll[3];

		}

		else if (hitTime == 3)
			
		{
			if (StarEffect != null)
			{
				SoundManager.instance.PlaySingle(StarEffect);
			}
			GameObject o = GameObject.Instantiate(FinishParticle);
			Destroy(o, 2f);
			NotificationCenter.DefaultCenter()
				.PostNotification(this, MethodName);


			if(PieceIndex == 2)
			{
				int score = CaculateScore();
				CaculateTasteGood();
				GameData2.Piece3Score = score;



				GameObject g = GameObject.Instantiate(this.AddScore2) as GameObject;
				g.GetComponent<AddScore2>().SetScore(score);
				NotificationCenter.DefaultCenter()
					.PostNotification(this, "UI_Heart_UpdateHeart");
			}


			// Destroy takes effect at frame end, so the collider re-enable and the hitTime
			// increment below still run.
			Destroy (this.gameObject);
		}

		gameObject.GetComponent<BoxCollider2D> ().enabled = true;
		hitTime++;
		yield return 0;
	}

	void CaculateTasteGood()
	{

		// A piece tastes good when half its stored distance is at most half of AverageDistance.
		// Example: AverageDistance 10 and Piece1Distance 8 give 4 ≤ 5, so the flag is true.
		float pieceOneAverage = GameData2.Piece1Distance / 2f;
		if(pieceOneAverage <= GameData2.AverageDistance * 0.5f)
		{
			GameData2.Piece1RoastDuckTasteGood = true;
		} 
		else
		{
			GameData2.Piece1RoastDuckTasteGood = false;
		}
		
		float pieceTwoAverage = GameData2.Piece2Distance / 2f;
		if(pieceTwoAverage <= GameData2.AverageDistance * 0.5f)
		{
			GameData2.Piece2RoastDuckTasteGood = true;
		} 
		else
		{
			GameData2.Piece2RoastDuckTasteGood = false;
		}
	}

	int CaculateScore()
	{
		int score = 0;
		// TotalDistance is averaged over four and graded in 20% bands of AverageDistance. Example:
		// AverageDistance 10 and TotalDistance 10 give 2.5, which falls in (2, 4] for a score of
		// 4. A zero or negative average, or one above AverageDistance, scores 0.
		float average = GameData2.TotalDistance / 4f;
		if (average > 0 && average <= (GameData2.AverageDistance * 0.2f))
		{
			score = 5;
		}
		else if(average > (GameData2.AverageDistance * 0.2f) && average <= (GameData2.AverageDistance * 0.4f))
		{
			score = 4;
		}
		else if(average > (GameData2.AverageDistance * 0.4f) && average <= (GameData2.AverageDistance * 0.6f))
		{
			score = 3;
		}
		else if(average > (GameData2.AverageDistance * 0.6f) && average <= (GameData2.AverageDistance * 0.8f))
		{
			score = 2;
		}
		else if(average > (GameData2.AverageDistance * 0.8f) && average <= (GameData2.AverageDistance))
		{
			score = 1;
		}
		else
		{
			score = 0;
		}

		return score;
	}
	
	IEnumerator MoveToPosition()
	{
		
		bool isExecuted = false;
		
		
		Vector3 destPos = PosOnPlate;
		// The shared piece counter rises once per call, before any movement.
		GameData2.CurrnetSushiPiece++;
		
		while (gameObject.transform.localPosition != destPos)
		{
			gameObject.transform.localPosition = Vector3.MoveTowards(gameObject.transform.localPosition, destPos, 10f * Time.deltaTime);
			
			
			float distance = Vector3.Distance(gameObject.transform.localPosition, destPos);
			
			
			// Arrival counts within 0.1 units and the loop breaks there, so the object stops just
			// short of PosOnPlate instead of snapping onto it.
			if (distance <= 0.1 && !isExecuted)
			{
				
				SoundManager.instance.PlaySingle(StarEffect);
				
				GameObject goParticle = GameObject.Instantiate(goParticles);
				goParticle.transform.position = gameObject.transform.position;
				
				NotificationCenter.DefaultCenter()
					.PostNotification(this, MethodName);
				
				
				isExecuted = true;
				
				break;
			}
			
			yield return 0;
		}
	}
}
