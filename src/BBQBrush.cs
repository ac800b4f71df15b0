/*
 * Lets the player drag a brush over two kebab sticks, leaving oil spots where it touches. A
 * mouse-down ray hit on a collider whose name contains "Brush" selects the object, and while the
 * button is held it moves by the mouse delta each frame. Contact comes from "BBQBrush_Enter" and
 * "BBQBrush_Leave" notifications that carry the touched object's name. CreateSpot rate-limits
 * spots by time and distance and counts them per stick; reaching MaxSpots posts that stick's
 * next-step notification. Once both sticks are done, the brush returns home and disables itself.
 */
using UnityEngine;
using System;
using System.Collections;
/// <summary>
/// 毛刷，可以涂抹油，刷子贴到烤肉串后，就显示很多油的圈
/// </summary>
public class BBQBrush : MonoBehaviour {


    public GameObject ParticleTips;
    public AudioClip ClipBrush;
    public GameObject ParticleDestroy;
    public AudioClip ClipOk;
    //触点的最大限制
    public int MaxSpots = 30;
    //油滴特效名称
    public string OilPointName = "OilPoint";

    //第一次开始时是否播放动画,烤肉串第一次碰到的时候不需要播放动画，在策划编辑器里删掉改项
    public bool HasStartAnimation = true;
    //移动距离限制，否则会过分密集
    public float MinDistance = 0.01f;
    //时间间隔限制，否则会过分密集
    public float MinTimeInterval = 0.3f;

    /// <summary>
    /// This is the minimum number of seconds between brush sounds, compared against soundPlayTiem
    /// in CreateSpot.
    /// </summary>
    public float SoundPlayInterval = 3.0f;

    public string NextMethod = "BBQStickIngrediant_Next";
    /// <summary>
    /// It starts at 1 and grows every frame, so with the default interval of 3 the first brush
    /// sound can play after about 2 seconds.
    /// </summary>
    private float soundPlayTiem = 1f;
    /// <summary>
    /// 标志位
    /// </summary>
    private bool Stick1Brushed;
    /// <summary>
    /// Once a stick's flag is set, that stick gets no more spots. Both flags set ends the
    /// component.
    /// </summary>
    private bool Stick2Brushed;
    /// <summary>
    /// 跟随鼠标的触点
    /// 效果是，从0变大，然后变淡，最后自动销毁
    /// </summary>
    private GameObject OilSpot;

    /// <summary>
    /// 时间间隔
    /// </summary>
    private float timePassed;
    /// <summary>
    /// 距离限制
    /// </summary>
    private float distance;

    /// <summary>
    /// 上一位置
    /// </summary>
    private Vector2 lastPos;

    /// <summary>
    /// 计时器
    /// </summary>
    private int Stick1BrushTimes;
    /// <summary>
    /// These count the spots placed on each stick; reaching MaxSpots completes that stick.
    /// </summary>
    private int Stick2BrushTimes;

    /// <summary>
    /// 原始位置
    /// </summary>
    private Vector3 originalPos;
    /// <summary>
    /// 目的位置
    /// </summary>
    private Vector3 destPos;

    /// <summary>
    /// Vector3.zero means "no previous sample", so the first held frame only records the position
    /// and does not move the brush.
    /// </summary>
    private Vector3 lastMousePosition = Vector3.zero;
    /// <summary>
    /// Captured in Start and restored after both sticks are brushed.
    /// </summary>
    private Vector3 originalPosition = Vector3.zero;

    private bool isMouseDown;


    bool canSend = true;


    /// <summary>
    /// 是否碰撞到烤肉串，否则暂停运动
    /// </summary>
    private bool isCollided;

    /// <summary>
    /// Holds the name of the last "Brush" collider clicked. Update does nothing unless it equals
    /// this object's name, so several brushes can run this script side by side.
    /// </summary>
    private string whowasclicked;

    /// <summary>
    /// Set by both the Enter and Leave handlers. CreateSpot reads it only while isCollided is true,
    /// which Enter sets together with it.
    /// </summary>
    private string currentTouchObjName;
    

    /// <summary>
    /// Records the home position and spawns the tip particle one unit lower on z.
    /// </summary>
    void Start()
    {
        originalPosition = gameObject.transform.position;

        Instantiate(ParticleTips, gameObject.transform.position + new Vector3(0, 0, -1), Quaternion.identity);
    }

    void Awake()
    {
        // Loads the spot prefab from Resources by OilPointName; Resources.Load returns null when
        // no such resource exists.
        OilSpot = Resources.Load<GameObject>(OilPointName);
        NotificationCenter.DefaultCenter().AddObserver(this, "BBQBrush_Enter");
        NotificationCenter.DefaultCenter().AddObserver(this, "BBQBrush_Leave");
    }


    /// <summary>
    /// Both handlers cast noti.data to string.
    /// </summary>
    private void BBQBrush_Enter(Notification noti)
    {
        currentTouchObjName = (string)noti.data;
        isCollided = true;
    }
    private void BBQBrush_Leave(Notification noti)
    {
        currentTouchObjName = (string)noti.data;
        isCollided = false;
    }

    IEnumerator StartAnimation()
    {
        //防止到位后又可以滚动
        this.gameObject.GetComponent<PolygonCollider2D>().enabled = false;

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
            currentScaleX = Mathf.Lerp(currentScaleX, targetScaleX, dur / time);
            currentScaleY = Mathf.Lerp(currentScaleX, targetScaleY, dur / time);
            this.gameObject.transform.localScale = new Vector3(currentScaleX, currentScaleY, originalScaleZ);
            yield return null;
        }

        dur = 0;
        while (dur <= time)
        {
            dur += Time.deltaTime;
            currentScaleX = Mathf.Lerp(currentScaleX, originalScaleX, dur / time);
            currentScaleY = Mathf.Lerp(currentScaleY, originalScaleY, dur / time);
            this.gameObject.transform.localScale = new Vector3(currentScaleX, currentScaleY, originalScaleZ);
            yield return null;
        }

        this.gameObject.GetComponent<PolygonCollider2D>().enabled = true;
    }

    void Update()
    {
        //时间间隔用
        timePassed += Time.deltaTime;

        soundPlayTiem += Time.deltaTime;

        canSend = false;

        // A click re-targets whowasclicked only when the hit collider's name contains "Brush"; a
        // click elsewhere keeps the previous target.
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit2D hit = Physics2D.Raycast(
                Camera.main.ScreenToWorldPoint(Input.mousePosition),
                Vector2.zero
            );
            if (hit.collider != null && hit.collider.name.Contains("Brush"))
            {
                canSend = true;
                isMouseDown = true;
                whowasclicked = hit.collider.name;
            }
        }

        // Every brush instance sees the same click, so only the one whose name was hit goes on.
        if (whowasclicked != gameObject.name)
        {
            return;
        }

        //鼠标抬起时，所有标志位都置为false
        if (Input.GetMouseButtonUp(0) && isMouseDown)
        {
            canSend = true;
            isMouseDown = false;
            lastMousePosition = Vector3.zero;
        }

        // While held, the brush is moved by the world-space mouse delta since the last frame, so
        // it keeps its offset from the cursor.
        if (isMouseDown)
        {
            if (lastMousePosition != Vector3.zero)
            {
                Vector3 offset = Camera.main.ScreenToWorldPoint(Input.mousePosition) - lastMousePosition;
                Vector3 newPos = GameObject.Find(whowasclicked).transform.position + offset;
                GameObject.Find(whowasclicked).transform.position = newPos;
            }

            lastMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            // Spots appear only while a stick reports contact; dragging in the air just moves the
            // brush.
            if (!isCollided)
            {
                return;
            }


            CreateSpot(new Vector3(lastMousePosition.x, lastMousePosition.y, -3.0f));
        }
    }

    /// <summary>
    /// A spot needs the touched stick to be unbrushed and at stage 3 in GameDataPizza. Then at
    /// least MinTimeInterval must have passed and the move since the last spot must exceed
    /// MinDistance. With the defaults, a call 0.2 s after the last spot adds nothing, while one at
    /// 0.35 s and 0.5 units away adds a spot and resets the timer. After MaxSpots spots, the next
    /// call completes the stick.
    /// </summary>
    private void CreateSpot(Vector3 pos)
    {
        if (currentTouchObjName.Contains("BBQStick1") && !Stick1Brushed && GameDataPizza.Stick1Stage == 3)
        {
            if (Stick1BrushTimes < MaxSpots)
            {
                if (timePassed > MinTimeInterval)
                {
                    // lastPos starts at the zero vector, so the first spot only needs to lie more
                    // than MinDistance from the origin.
                    distance = Vector3.Distance(lastPos, pos);
                    if (Mathf.Abs(distance) > MinDistance)
                    {
                        if (soundPlayTiem > SoundPlayInterval)
                        {
                            SoundManager.instance.PlaySingle(ClipBrush);
                            soundPlayTiem = 0;
                        }

                        Stick1BrushTimes++;
                        // A random z rotation makes the spots look varied.
                        Quaternion rotation = Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(0f, 360f));
                        Instantiate(OilSpot, pos, rotation);
                        timePassed = 0;
                        lastPos = pos;
                    }
                }
            }
            else
            {
                //这个通知传递给 到位响应器，提示可以传到下一个烤串上
                SoundManager.instance.PlaySingle(ClipOk);
                // The completion effect is destroyed 2 s after it is spawned.
                GameObject goEffect = Instantiate(ParticleDestroy, gameObject.transform.position, Quaternion.identity);
                Destroy(goEffect, 2.0f);
                Stick1Brushed = true;
                // Posted once per stick, because Stick1Brushed blocks this branch on later calls.
                NotificationCenter.DefaultCenter().PostNotification(this, "BBQStick1Ingrediant_Next");

                //所有的都刷完后，该脚本不需要
                if (Stick1Brushed && Stick2Brushed)
                {
                    // Disabling the component stops Update, so the brush can no longer be dragged
                    // once it is back home.
                    this.gameObject.transform.position = originalPosition;
                    this.enabled = false;
                }
            }
        }
        else if (currentTouchObjName.Contains("BBQStick2") && !Stick2Brushed && GameDataPizza.Stick2Stage == 3)
        {
            // Mirrors the stick 1 branch with its own counter, its own stage check and its own
            // notification.
            if (Stick2BrushTimes < MaxSpots)
            {
                if (timePassed > MinTimeInterval)
                {
                    distance = Vector3.Distance(lastPos, pos);
                    if (Mathf.Abs(distance) > MinDistance)
                    {
                        if (soundPlayTiem > SoundPlayInterval)
                        {
                            SoundManager.instance.PlaySingle(ClipBrush);
                            soundPlayTiem = 0;
                        }

                        Stick2BrushTimes++;
                        Quaternion rotation = Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(0f, 360f));
                        Instantiate(OilSpot, pos, rotation);
                        timePassed = 0;
                        lastPos = pos;
                    }
                }
            }
            else
            {
                //这个通知传递给 到位响应器，提示可以传到下一个烤串上
                SoundManager.instance.PlaySingle(ClipOk);
                GameObject goEffect = Instantiate(ParticleDestroy, gameObject.transform.position, Quaternion.identity);
                Destroy(goEffect, 2.0f);
                Stick2Brushed = true;
                NotificationCenter.DefaultCenter().PostNotification(this, "BBQStick2Ingrediant_Next");

                //所有的都刷完后，该脚本不需要
                if (Stick1Brushed && Stick2Brushed)
                {
                    this.gameObject.transform.position = originalPosition;
                    this.enabled = false;
                }

            }
        }

    }
}
