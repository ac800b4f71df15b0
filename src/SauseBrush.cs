/*
 * Implements a draggable sauce brush in two stages. It first waits for SauseBrush_EnableSause,
 * which shows the sauce sprite and switches to the wrapper stage; only after that do
 * SauseBrush_Enter and SauseBrush_Leave toggle contact. While the mouse drags the object it was
 * pressed on, contact makes Update lay randomly rotated oil spots along the cursor path, limited
 * by time and distance. Once MaxSpots spots exist, the next attempt finishes the step: it plays
 * ClipOk, spawns ParticleDestroy, destroys the brush and posts NextMethod.
 */
using UnityEngine;
public class SauseBrush : MonoBehaviour
{
		

	public string OilPointName = "OilPoint";
		
	public GameObject SauseOnBrush;

	public GameObject BrushPoint;
		
		//Public variables to adjust how spots are drawn
	public float MinDistance = 0.01f;
	public float MinTimeInterval = 0.3f;
	public int MaxSpots = 30;
	
	public AudioClip ClipBrush;
	public GameObject ParticleDestroy;
	public AudioClip ClipOk;

	public string NextMethod = "StoveManager_Next";
	public float SoundPlayInterval = 3f;
	/// <summary>
	/// Starts at 1, so with the default interval of 3 the first brush sound can play only after
	/// about two seconds of running time.
	/// </summary>
	private float soundPlayTiem = 1f;
		
		//Internal variables
	private GameObject OilSpot;
		
	private Vector3 originalPos;
	private Vector3 lastPos;
		
	private int spotCount;
	private float distance;

	private float timePassed;
		
	public bool isMouseDown;
	private bool isCollided;
		
	private BrushStage _brushStage = BrushStage.BrushSauce;
		
	private bool canSend = true;

	private Vector3 lastMousePosition = Vector3.zero;

	private Vector3 originalPosition = Vector3.zero;

	private string whowasclicked;
		


		private void Awake ()
		{
				// The spot prefab is loaded once, by name, from a Resources folder.
				OilSpot = Resources.Load<GameObject> (OilPointName);
				
				NotificationCenter.DefaultCenter ()
						.AddObserver (this, "SauseBrush_Enter");
				NotificationCenter.DefaultCenter ()
						.AddObserver (this, "SauseBrush_Leave");
				NotificationCenter.DefaultCenter ()
					.AddObserver (this, "SauseBrush_EnableSause");
				NotificationCenter.DefaultCenter ()
					.AddObserver (this, "SauseBrush_DisableSause");


		}

		private void Start ()
		{
		
			originalPosition = originalPos;
		}
		
		void Update ()
		{
				timePassed += Time.deltaTime;
			soundPlayTiem += Time.deltaTime;

				canSend = false;
				
				if (Input.GetMouseButtonDown (0)) {
						//获取得到点击坐标向下发射的射线碰撞的第一个物体
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
			
			
						// Only a collider whose tag contains Ingrediant starts a drag; its name is
						// kept for the ownership check below.
						if (hit.collider != null && hit.collider.tag.Contains ("Ingrediant")) {
								
				

				isMouseDown = true;
				whowasclicked = hit.collider.name;
								
						}
				}
		
		// A brush instance acts only when the last pressed collider carries its own name, so
		// clicks on other objects leave it idle.
		if (whowasclicked != this.gameObject.name)
		{
			return;
		}

				if (Input.GetMouseButtonUp (0) && isMouseDown) {

						isMouseDown = false;
			lastMousePosition = Vector3.zero;
						
				}
				
				if (isMouseDown) {


			// A zero lastMousePosition marks the first frame of a drag. The object moves by the
			// world-space mouse delta only from the second frame on.
			if (lastMousePosition != Vector3.zero )
			{
				Vector3 offset = Camera.main.ScreenToWorldPoint(Input.mousePosition) - lastMousePosition;
				// The dragged object is looked up by name on every frame.
				GameObject o = GameObject.Find(whowasclicked);
				o.transform.position += offset;
			}
			
			lastMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			

						if (isCollided) {
								// Spots are placed at the cursor at z -3, not at BrushPoint.
								CreateSpot (new Vector3 (lastMousePosition.x, lastMousePosition.y, -3f));
						
						
						}
			
				}
			  
		}

		public void SauseBrush_EnableSause()
		{
				if(_brushStage == BrushStage.BrushSauce)
				{
					SauseOnBrush.GetComponent<SpriteRenderer>().enabled = true;
					_brushStage = BrushStage.BrushWrapper;
				}

		}

		public void SauseBrush_DisableSause()
		{
				SauseOnBrush.GetComponent<SpriteRenderer>().enabled = false;
		}

		private void SauseBrush_Enter ()
		{
				if (_brushStage != BrushStage.BrushWrapper) {
						return;
				}


		isCollided = true;
						
		}
		
		private void SauseBrush_Leave ()
		{
				if (_brushStage != BrushStage.BrushWrapper) {
						return;
				}
				isCollided = false;
				
		}
		
		private void CreateSpot (Vector3 pos)
		{
				// Example with the defaults: spots must be more than 0.3 s apart, so 30 spots take
				// at least about 9 s of brushing while in contact.
				if (spotCount < MaxSpots) {
						//We only test these values if we haven't reached the max spot count yet.
						if (timePassed > MinTimeInterval) {
								distance = Vector3.Distance (lastPos, pos);
								if (Mathf.Abs (distance) > MinDistance) {

										if(soundPlayTiem > SoundPlayInterval)
										{
											SoundManager.instance.PlaySingle(ClipBrush);
											soundPlayTiem = 0;

										}
										spotCount++;
										
										Quaternion rot = Quaternion.Euler (0f, 0f, Random.Range (0f, 360f));
							
												GameObject.Instantiate (OilSpot, pos, rot);									
										timePassed = 0f;
										lastPos = pos;
								}
						}
				} else {
						
						//then I can get the next ready to cut object.

			SoundManager.instance.PlaySingle(ClipOk);
			// This finish branch runs on the first CreateSpot call after spotCount reaches
			// MaxSpots, and it skips the time and distance checks.
			GameObject o =	GameObject.Instantiate(ParticleDestroy, gameObject.transform.position, Quaternion.identity) as GameObject;
			Destroy(o,2f);
						// Destroy is deferred to frame end, so the notification below still goes
						// out from this instance.
						Destroy(this.gameObject);

						NotificationCenter.DefaultCenter()
							.PostNotification(this, NextMethod);
				}
		}
		
		/// <summary>
		/// BrushSauce waits for the sauce pickup, and BrushWrapper allows contact and spotting. The
		/// stage only moves forward.
		/// </summary>
		private enum BrushStage
		{
				BrushSauce,
				BrushWrapper
		}
}
