/*
 * Sauce bottle that slides into the scene, is dragged over a target and leaves sauce spots until a
 * quota is met. Start optionally moves it to DestPos and plays a squash animation, then caches the
 * finish-sprite object, the target and the idle sprite. Update handles press, drag and release,
 * swapping to DraggingBottleSprite while held. It calls CreateSpot whenever the pour point is
 * within DistanceBetween2Points of the target. CreateSpot throttles spots by time, spacing and
 * count; once MaxSpots are placed, the next call records the choice, clears the spots, reveals the
 * finish sprite, posts NextMethod and destroys the bottle.
 */
using UnityEngine;
using System.Collections;

public class KetchupBottle : MonoBehaviour {
    public string StrKetchupFinish;
    public Sprite DraggingBottleSprite;
    public string StrTargetPoint;
    public GameObject SauseBottlePoint;
    public float DistanceBetween2Points = 0.5f;
    public AudioClip ClipSauseBottle;
    public string OilPointName = "SausePointPoint";
    public float MinDistance = 0.01f;
    public float MinTimeInterval = 0.3f;
    public int MaxSpots = 30;
    private Vector2 lastPos;
    private int spotCount;
    private float distance;
    private float timePassed;
    private GameObject KetchupFinish;
    private GameObject TargetPoint;
    public GameObject ParticleDestroy;
    public bool HasStartAnimation;
    public AudioClip ClipOk;
    public Vector3 DestPos;
    private GameObject OilSpot;
    public string NextMethod = string.Empty;
    public float SoundPlayInterval = 3f;
    public bool IsMoveIntoScenes = true;
    private Vector3 originalPos;
    private Vector3 destPos;
    private bool isMouseDown;
    private string whowasclicked;
    private Vector3 OriginalPos;
    public AudioClip ClipEffect;
    // Use this for initialization
	void Awake()
    {

        // Prefab cloned for each sauce spot, loaded from a Resources folder by OilPointName.
        OilSpot = Resources.Load<GameObject>(OilPointName);
    }

    //移进场景
	void Start () {

        if (IsMoveIntoScenes)
        {
            OriginalPos = this.gameObject.transform.position;
            // MoveToPosition and StartAnimation can run at the same time; the move waits 0.8 s
            // first.
            StartCoroutine(MoveToPosition());
        }
        else
        {
            this.gameObject.transform.position = DestPos;
        }


        if (HasStartAnimation)
        {
            StartCoroutine(StartAnimation()); 
        }

        KetchupFinish = GameObject.Find(StrKetchupFinish);
        TargetPoint = GameObject.Find(StrTargetPoint);
        // Kept so the idle sprite can be restored whenever the bottle is not held.
        originalSprite = this.gameObject.GetComponent<SpriteRenderer>().sprite;
        originalPosition = originalPos;
	}

    IEnumerator MoveToPosition()
    {
        bool isExecuted = false;
        yield return new WaitForSeconds(0.8f);

        // MoveTowards lands exactly on the target once it is within one step, so this exact
        // comparison does end the loop. At 30 units per second, a 6-unit trip takes about 0.2 s.
        while (this.gameObject.transform.localPosition != DestPos)
        {
            this.gameObject.transform.localPosition = Vector3.MoveTowards(this.gameObject.transform.localPosition, DestPos, 30 * Time.deltaTime);


            float distance = Vector3.Distance(this.gameObject.transform.localPosition, DestPos);

            if ((distance <= 0.1) && (isExecuted == false))
            {
                isExecuted = true;
            }


            yield return 0; 
        }

        SoundManager.instance.PlayChannel2(ClipEffect);
    }

    IEnumerator StartAnimation()
    {
        // The raycast in Update needs this collider, so the bottle cannot be grabbed during the
        // squash.
        this.gameObject.GetComponent<PolygonCollider2D>().enabled = false;

        //初始缩放值
        float originalScaleX = this.gameObject.transform.localScale.x;
        float originalScaleY = this.gameObject.transform.localScale.y;
        float originalScaleZ = this.gameObject.transform.localScale.z;

        float targetScaleX = originalScaleX * 1.2f;
        float targetScaleY = originalScaleY * 0.8f;

        float currentScaleX = originalScaleX;
        float currentScaleY = originalScaleY;


        float time = 0.6f;

        float dur = 0;
            while (dur <= time)
            {
                dur += Time.deltaTime;
                // Lerping from the current value with a growing t eases toward the target. t
                // passes 1 on the last pass and Mathf.Lerp clamps it, so the loop ends exactly at
                // 1.2 times the width and 0.8 times the height.
                currentScaleX= Mathf.Lerp(currentScaleX, targetScaleX, dur / time);
                currentScaleY = Mathf.Lerp(currentScaleY, targetScaleY, dur / time);
                this.gameObject.transform.localScale = new Vector3(currentScaleX, currentScaleY, originalScaleZ);
                yield return null;
            }

            dur = 0;
            while (dur <= time)
            {
                dur += Time.deltaTime;
                // Same easing back; the final clamped step restores the original scale exactly.
                currentScaleX = Mathf.Lerp(currentScaleX, originalScaleX, dur / time);
                currentScaleY = Mathf.Lerp(currentScaleY, originalScaleY, dur / time);
                this.gameObject.transform.localScale = new Vector3(currentScaleX, currentScaleY, originalScaleZ);
                yield return null;
            }

            this.gameObject.GetComponent<PolygonCollider2D>().enabled = true;
    }
	
    Vector3 lastMousePosition = Vector3.zero;
	// Update is called once per frame
    private Vector3 originalPosition = Vector3.zero;

    private bool canSend = true;
	void Update () {
   
        // Both timers run every frame, even when not dragging, so the first spot after a pause is
        // not held back by the interval.
        timePassed += Time.deltaTime;
        soundPlayTiem += Time.deltaTime;

        canSend = false;

        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider != null)
            {
                // Unlike the ingredient drag, the hit is matched by collider name, not by tag.
                if (hit.collider.name.Contains("Ketchup"))
                {

                    canSend = true;
                    isMouseDown = true;
                    whowasclicked = hit.collider.name;
                }
            }
        }
        if (whowasclicked != this.gameObject.name)
        {
            return;
        }

        if ((Input.GetMouseButtonUp(0)) && isMouseDown)
        {
            canSend = true;
            isMouseDown = false;
            lastMousePosition = Vector3.zero;
        }

        

        if (isMouseDown)
        {
            if (lastMousePosition != Vector3.zero)
            {                                                                           
                Vector3 theDifferenceOfPos = Camera.main.ScreenToWorldPoint(Input.mousePosition) - lastMousePosition;     //上次移动的最后位置，距离现在的鼠标位置有多远
                // Moves by the cursor delta so the grab offset is kept; nothing moves on the first
                // held frame.
                GameObject.Find(whowasclicked).transform.position += theDifferenceOfPos;
            }


            lastMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);




            this.gameObject.GetComponent<SpriteRenderer>().sprite = DraggingBottleSprite;
            // Measures from the bottle's pour point, not the bottle itself. When out of range, no
            // spot is made this frame.
            float DistanceBetweenCreamAndIngrediant = Vector3.Distance(TargetPoint.transform.position, SauseBottlePoint.transform.position);
            if (DistanceBetweenCreamAndIngrediant > DistanceBetween2Points)
            {
                return;
            }
            // Spots get a fixed z of -1.1 whatever the pour point's depth.
            this.CreateSpot(new Vector3(SauseBottlePoint.transform.position.x,SauseBottlePoint.transform.position.y, -1.1f));
        }
        else
        {
            this.gameObject.GetComponent<SpriteRenderer>().sprite = originalSprite;
        }
	}

    Sprite originalSprite;

    private void CreateSpot(Vector3 pos)
    {
        // With the defaults, at most one spot is made every 0.3 s, so 30 spots need at least about
        // 9 s of pouring in range.
        if (spotCount < MaxSpots)
        {
            if (timePassed > MinTimeInterval)
            {
                distance = Vector3.Distance(lastPos, pos);
                if (Mathf.Abs(distance) > MinDistance)
                {
                    // soundPlayTiem starts at 1, and the pouring clip then plays at most once per
                    // SoundPlayInterval seconds.
                    if (soundPlayTiem > SoundPlayInterval)
                    {
                        SoundManager.instance.PlaySingle(ClipSauseBottle);
                        soundPlayTiem = 0f;
                    }
                    spotCount++;             
                    Quaternion q = Quaternion.Euler(0, 0, Random.Range(0f, 360f));
                    GameObject s = (GameObject)Instantiate(OilSpot, pos, q);
                    // This tag lets the finish step find and remove the spots.
                    s.tag = "Particles";
                    timePassed = 0f;
                    lastPos = pos;
                }
            }
        }
        else
        {
            // Reached on the first call after the count hits MaxSpots, which still requires the
            // pour point to be in range.
            if (GameDataBurger.CurrentRestaurantIndex == 2)
            {
                GameDataBurger.Step3Choice = 2;
            }
            else
            {
                GameDataBurger.Step4Choice = 2;
            }

            SoundManager.instance.PlaySingle(ClipOk);
            GameObject particles = Instantiate(ParticleDestroy, this.gameObject.transform.position, Quaternion.identity) as GameObject;
            Destroy(particles, 2);

            // Removes every object tagged Particles in the scene, not only this bottle's spots.
            GameObject[] sauceSpots = GameObject.FindGameObjectsWithTag("Particles");
            foreach (GameObject item in sauceSpots)
            {
                Destroy(item);
            }

            KetchupFinish.GetComponent<SpriteRenderer>().enabled = true;
            NotificationCenter.DefaultCenter().PostNotification(this, NextMethod);
            Destroy(this.gameObject);
        }
    }

    float soundPlayTiem = 1f;

}
