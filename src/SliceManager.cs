/*
 * Runs a sequence of timed slicing rounds, one for each entry in Foods. SliceManager_CreateFood
 * spawns the current food and unpauses Update, which tracks mouse swipes frame by frame. A frame
 * counts as a slice when its movement is long enough, its direction differs from the previous long
 * move, and a trigger tagged Ingrediant has been entered since the last slice. When the timer
 * reaches CountDownSeconds after at least one slice, the food breaks into pieces scored by slice
 * count. StartNext then either requests the next countdown, or stores the averaged score in
 * GameData2 and later swaps the heart UI for the next UI.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
public class SliceManager : MonoBehaviour
{
	
	public GameObject[] Foods;
	
	public GameObject SliceCount;
	
	public AudioClip[] ClipsSplash;
	
	public GameObject SliceShadow;
	
	private GameObject RoastDuckSlice;
	
	public AudioClip ClipFinish;

	public AudioClip ClipAddDope;
	
	public GameObject ParticleFinish;
	
	public float CountDownSeconds = 8f;
	
	public float BestSliceCount = 50f;
	
	public GameObject[] Dirts;
	
	public GameObject[] FoodPiece;

		
	private bool Enter;
	private bool Within;
	private float fingerBeginX;
	private float fingerBeginY;
	private float fingerCurrentX;
	private float fingerCurrentY;
	private float fingerSegmentX;
	private float fingerSegmentY;
	private int fingerTouchState;
	private string slideDirectioin;
	/// <summary>
	/// Left at its default of 0. Together with FINGER_STATE_TOUCH, it records whether the button is
	/// down.
	/// </summary>
	private int FINGER_STATE_NULL;
	private int FINGER_STATE_TOUCH = 1;
	private int FINGER_STATE_ADD = 2;
	/// <summary>
	/// Minimum mouse movement per frame in pixels, set in Start to 8% of the screen width.
	/// </summary>
	private float fingerActionSensitivity;
	
	private float fingerDistance;
	
	/// <summary>
	/// Set once the food has been sliced and made static; the timer scores the round only while
	/// this is true.
	/// </summary>
	private bool Froze = false;
	/// <summary>
	/// Counts up from the moment the food is spawned, not from the first slice.
	/// </summary>
	private float TotalSeconds;

	public GameObject AddScore2;
	
	private int sliceTimes;

	public GameObject UI_Heart;
	public GameObject UI_Next;
	


	private int foodIndex;
	private TrailRenderer m_TrailRenderer;
	private Vector3 SliceCountPos;

	/// <summary>
	/// Starts paused, so Update does nothing until SliceManager_CreateFood runs.
	/// </summary>
	bool pause = true;
	
	int tempScore;
	int tempTotalScore;

	void Start ()
	{
		GameData2.PieceNumber = 2;
		fingerActionSensitivity = Screen.width * 0.08f;
		fingerBeginX = 0;
				fingerBeginY = 0;
				fingerCurrentX = 0;
				fingerCurrentY = 0;
				fingerSegmentX = 0;
				fingerSegmentY = 0;
				
				fingerTouchState = FINGER_STATE_NULL;
				m_TrailRenderer = GetComponentInChildren<TrailRenderer> ();
				

	}
	
		void Awake ()
		{
				NotificationCenter.DefaultCenter ()
						.AddObserver (this, "SliceManager_CreateFood");
				
				NotificationCenter.DefaultCenter ()
						.AddObserver (this, "SliceManager_Enter");

				NotificationCenter.DefaultCenter ()
						.AddObserver (this, "SliceManager_Leave");

				NotificationCenter.DefaultCenter ()
						.AddObserver (this, "SliceManager_FinishThisStage");

		}

		private void SliceManager_FinishThisStage()
		{

			pause = true;

			// Jumping the timer to its limit and setting Froze makes the next unpaused Update
			// score and close the round, even if nothing was sliced.
			TotalSeconds = CountDownSeconds;
			Froze = true;

			pause = false;

		}
	void OnTriggerEnter2D (Collider2D other)
	{

		if (other.gameObject.tag == "Ingrediant") {
						Enter = true;
						Within = true;
				}
	}

	void OnTriggerExit2D (Collider2D other)
	{

		if (other.gameObject.tag == "Ingrediant") {
						Within = false;
				}
	}


		private void SliceManager_CreateFood ()
		{
				pause = false;
				GameObject o = GameObject.Instantiate (Foods [foodIndex]) as GameObject;

				// Removing the clone suffix lets GameObject.Find locate the food by its prefab
				// name. Find returns the first active object with that name.
				o.name = o.name.Replace("(Clone)", string.Empty);

				RoastDuckSlice = GameObject.Find (o.name);
		}

		bool sameDirection ()
		{
		string direction = string.Empty;
				// The smaller axis is zeroed, and a tie zeroes X, so each move maps to one of four
				// labels.
				if (Mathf.Abs (fingerSegmentX) > Mathf.Abs (fingerSegmentY)) {
			fingerSegmentY = 0f;
					
				} else {
			fingerSegmentX = 0f;
		}

		if(fingerSegmentX == 0)
		{
			if(fingerSegmentY >0)
			{
				direction = "up";
			}
			else
			{
				direction = "down";
			}
		}
		else if(fingerSegmentY == 0)
		{
			if(fingerSegmentX >0)
			{
				direction = "right";
			}
			else
			{
				direction = "left";
			}
		}




		// An empty stored label counts as the same direction, so the first long move after a press
		// never slices. Only a change, for example right then left, returns false.
		if(direction == slideDirectioin || string.IsNullOrEmpty(slideDirectioin))
		{
			slideDirectioin = direction;
			return true;
		}

		slideDirectioin = direction;
		return false;
	}

		public bool GetRandom()
		{
		int weights = 80;
		List<int> hitValues = new List<int>(){1,41,71};
		
				// The int Range excludes 80, so 3 of the 80 values hit, a 3/80 chance per slice.
				int random = UnityEngine.Random.Range(0,weights);
		
		if(hitValues.Contains(random))
		{
				return true;
		}

		return false;
	}
		void Update ()
		{
				if (pause) {
						return;
				}


				
				TotalSeconds += Time.deltaTime;
				
				// If time is up but nothing was sliced, each frame returns here without scoring
				// until Froze is set, for example by SliceManager_FinishThisStage.
				if (TotalSeconds >= CountDownSeconds) {

			





						if (Froze) {
				RoastDuckSlice.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;

				int times = 0;
				// Bands are fifths of BestSliceCount. Example with 50: 25 slices fall in [20, 30),
				// giving a score of 3 and 8 pieces. 50 or more slices give 5 and 15.
				if(sliceTimes >= 0*BestSliceCount && sliceTimes < 0.2f*BestSliceCount )
				{
					tempScore = 1;
					times = 2;

				}
				else if(sliceTimes >= 0.2f*BestSliceCount && sliceTimes < 0.4f*BestSliceCount )
				{
					
					tempScore = 2;
					times = 4;
				}
				else if(sliceTimes >= 0.4f*BestSliceCount && sliceTimes < 0.6f*BestSliceCount )
				{
					
					tempScore = 3;
					times = 8;
				}
				else if(sliceTimes >= 0.6f*BestSliceCount && sliceTimes < 0.8f*BestSliceCount )
				{

					tempScore = 4;
					times = 12;
				}
				else if(sliceTimes >= 0.8f*BestSliceCount && sliceTimes < 1f*BestSliceCount )
				{
					
					tempScore = 5;
					times = 15;
				}
				else
				{
					
					tempScore = 5;
					times = 15;
				}

				tempTotalScore += tempScore;

								Destroy (RoastDuckSlice); 
								// Pieces spawn at the frozen food's position, one unit nearer in
								// z. Each gets a random impulse of up to 8 with a non-negative
								// vertical part.
								for (int j = 0; j < times; j++) 
					{
					GameObject o = GameObject.Instantiate(FoodPiece[foodIndex], SliceCountPos, Quaternion.identity) as GameObject;	
						o.name = o.name.Replace("(Clone)", string.Empty);
										o.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(0f, 1f)) * 8f, ForceMode2D.Impulse);
								}
			GameObject g = GameObject.Instantiate(this.AddScore2) as GameObject;
			g.GetComponent<AddScore2>().SetScore(tempScore);
			
								SoundManager.instance.PlaySingle (ClipFinish);
								GameObject.Instantiate (ParticleFinish, SliceCountPos, Quaternion.identity);
								
								StartCoroutine (StartNext ());
						}
						return;
				}

				if (Input.GetMouseButton (0) && m_TrailRenderer) {
						Vector3 tempVector = Camera.main.ScreenToWorldPoint (Input.mousePosition);
						tempVector.z = -9;
						m_TrailRenderer.transform.position = tempVector;
				}

				// Begin coordinates are screen pixels, so the threshold compares pixel distances.
				if (Input.GetKeyDown (KeyCode.Mouse0) && fingerTouchState == FINGER_STATE_NULL) {
						fingerTouchState = FINGER_STATE_TOUCH;
						
						fingerBeginX = Input.mousePosition.x;
						fingerBeginY = Input.mousePosition.y;
						
				}
				
				if (Input.GetKeyUp (KeyCode.Mouse0)) {
						slideDirectioin = string.Empty;
						fingerDistance = 0;
						fingerTouchState = FINGER_STATE_NULL;
			Enter = false;
			Within = false;
				}
				
				if (fingerTouchState == FINGER_STATE_TOUCH) {
						fingerCurrentX = Input.mousePosition.x;
						fingerCurrentY = Input.mousePosition.y;
						
						fingerSegmentX = fingerCurrentX - fingerBeginX;
						fingerSegmentY = fingerCurrentY - fingerBeginY;
						
						// Moving the begin point every frame makes the segment a per-frame delta,
						// so a slow drag never passes the threshold. Example: on a screen 1000
						// pixels wide, a frame must move more than 80 pixels.
						fingerBeginX = fingerCurrentX;
						fingerBeginY = fingerCurrentY;
						
				}
				
				if (fingerTouchState == FINGER_STATE_TOUCH) {
						// Squared lengths are compared, so no square root is needed.
						fingerDistance = fingerSegmentX * fingerSegmentX + fingerSegmentY * fingerSegmentY;
						if (fingerDistance > fingerActionSensitivity * fingerActionSensitivity) {

						

								if (!sameDirection ()) {
						

				if (Enter)
				{

						if(!Froze)
					{
						// The first slice of a round makes the food static and fixes
						// SliceCountPos, where slice counters, shadows and pieces spawn.
						Froze = true;

						Debug.Log("把他变为静止");
												RoastDuckSlice.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
											SliceCountPos = new Vector3(RoastDuckSlice.transform.position.x,RoastDuckSlice.transform.position.y,RoastDuckSlice.transform.position.z-1);
					}

										SoundManager.instance.PlaySingle2 (ClipsSplash [0]);

										sliceTimes ++;
										
										Vector2 direction;
										if (slideDirectioin == "right")
										{
												direction = Vector2.right;
										}
										else if (slideDirectioin == "left")
										{
												direction = Vector2.left;
										}
										else if (slideDirectioin == "up")
										{
												direction = Vector2.up;
										}
										else if (slideDirectioin == "down")
										{
												direction = Vector2.down;
										}
										else
										{
												direction = Vector2.up;
										}
					
						GameObject sliceCount = GameObject.Instantiate (SliceCount, SliceCountPos, Quaternion.identity) as GameObject;
										// The counter is pushed in the swipe direction with a
										// random whole-number force from 40 to 99.
										sliceCount.GetComponent<Rigidbody2D> ().AddForce (direction * UnityEngine.Random.Range (40, 100));
										
										sliceCount.GetComponent<TextMesh> ().text = "+ " + sliceTimes.ToString ();
										
					
					
					Quaternion quate = Quaternion.Euler(new Vector3(fingerSegmentX,fingerSegmentY,SliceCountPos.z));
										GameObject o = GameObject.Instantiate (SliceShadow, SliceCountPos, Quaternion.identity) as GameObject;
					// The shadow's start rotation takes the x component of a quaternion built from
					// the swipe delta used as Euler angles.
					o.GetComponent<ParticleSystem>().startRotation = quate.x;
					

										if (GetRandom()) {

												// The int Range(0, 2) yields only 0 or 1, so Dirts
												// needs at least two entries and only the first two
												// are used.
												GameObject dirt = GameObject.Instantiate (Dirts [UnityEngine.Random.Range (0, 2)]) as GameObject;
												dirt.transform.position = new Vector3 (UnityEngine.Random.Range (-7f, 7f), UnityEngine.Random.Range (-5f, 5f), dirt.transform.position.z);

												SoundManager.instance.PlaySingle (ClipAddDope);

										}
										
				
					
					
										
										// Clearing Enter means another trigger entry is needed
										// before the next slice counts.
										Enter = false;
								}
								}
								

				}
				}
	}

		private IEnumerator StartNext ()
		{
				
				fingerDistance = 0;


				Froze = false;
				TotalSeconds = 0;
				sliceTimes = 0;
				// Pausing before the wait stops Update from scoring again while the next food is
				// pending.
				pause = true;
				Enter = false;
				Within = false;
				foodIndex++;


		yield return new WaitForSeconds (3);

		if (foodIndex < Foods.Length) 
		{
			NotificationCenter.DefaultCenter ()
					.PostNotification (this, "CountDownLitter_CountDown");
		}
		else
		{
			// The average round score, rounded to an integer. Example: two foods scoring 3 and 5
			// give 4.
			GameData2.Piece2Score = Mathf.RoundToInt(tempTotalScore/(float)Foods.Length);
			NotificationCenter.DefaultCenter ()
				.PostNotification (this, "UI_Heart_UpdateHeart");
			

			StartCoroutine(ShowNext());
		}


				yield return null;

	}

	private IEnumerator ShowNext()
	{
		yield return new WaitForSeconds (4.5f);
		// After a further 4.5 s, the heart canvas is hidden and the next-step canvas is shown.
		UI_Heart.GetComponentInChildren<Canvas> ().enabled = false;
		UI_Next.GetComponentInChildren<Canvas> ().enabled = true;
	}
}





//切分物体的信息
public class SpriteSlicer2DSliceInfo
{

		private List<GameObject> m_ChildObjects = new List<GameObject>();//切分后的2D物体
		/// <summary>
		/// The getter hands out the list itself, so additions made through it change this info.
		/// </summary>
		public List<GameObject> ChildObjects { get { return m_ChildObjects; } set { m_ChildObjects = value; } }
		public GameObject SlicedObject { get; set;}//被切分的源2D物体
		public Vector2 SliceEnterWorldPosition { get; set;}//开始点
		public Vector2 SliceExitWorldPosition { get; set;}//结束点
		

}
