/*
 * A draggable seasoning bottle for two kebab sticks. Update starts a drag on a mouse-down hit on
 * an "Ingrediant"-tagged collider whose name matches this object, and moves the bottle at z -8
 * while the button is held. On release it either snaps home or, if an eligible stick is touched,
 * jumps to that stick's preset position and fires the "BottleRotate" animator trigger. AfterRotate
 * starts the pour sound and particles. DelayOperation then returns the bottle, clears the one-shot
 * flag and posts that stick's next-step notification. After both sticks are seasoned, the
 * component disables itself.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// 添加调味品，倒出调味品
/// 1.第一步的拖动瓶子到bbq，该粉末停留在烤肉串头上，倾倒动画，下一个动画
/// 2.第二步的调味，首尾仍然按第一步，将该瓶子拖到下一个烤肉串头，仍然停留在烤肉串头上
/// </summary>
public class BBQPepperBottle : MonoBehaviour
{
    public GameObject ParticleTips;
    public Vector3 stick1DestPos;
    public Vector3 stick2DestPos;
    public AudioClip ClipPour;
    public GameObject ParticlePour;
    //原始位置
    private Vector3 originalPos;
    //被释放后才会有层级
    private float zIndexReleased;
    /// <summary>
    /// The bottle's fixed z while it is being dragged.
    /// </summary>
    private float zIndexClicked = -8f;

    /// <summary>
    /// The number of seconds the pour particles run before the bottle goes back.
    /// </summary>
    public float WaitForSeconds = 2f;

    public string AfterRotateMethodName;

    bool isMouseDown;
    bool isCollided;
    private string whowasclicked;
    private Vector3 lastMousePosition = Vector3.zero;
    private Vector3 originalPosition = Vector3.zero;

    /// <summary>
    /// 是烤肉串1 还是烤肉串2
    /// </summary>
    private bool isStick1Added;
    private bool isStick2Added;

    /// <summary>
    /// Name of the stick last accepted by the Enter handler; it is set only for eligible sticks.
    /// </summary>
    private string whoDidITouch;
    /// <summary>
    /// 仅仅被碰到一次
    /// </summary>
    private bool IsTrigger;

    //下一次响应器的名字
    private string nextMethod;


    // Use this for initialization
    void Start()
    {
        originalPos = gameObject.transform.position;
        zIndexReleased = originalPos.z;

        originalPosition = originalPos;
        // Observers are registered in Start rather than Awake, so notifications posted before this
        // Start runs are missed.
        NotificationCenter.DefaultCenter().AddObserver(this, "BBQPepperBottle_Enter");
        NotificationCenter.DefaultCenter().AddObserver(this, "BBQPepperBottle_Leave");


        Instantiate(ParticleTips, gameObject.transform.position + new Vector3(0, 0, -1), Quaternion.identity);

    }

    /// <summary>
    /// Contact only counts for a stick at stage 4 that has not been seasoned yet. Other contacts
    /// leave isCollided and the target stick as they were.
    /// </summary>
    void BBQPepperBottle_Enter(Notification noti)
    {
        //看到烤肉串1，就加身上，看到烤肉串2，就加到烤肉串身上
        string touched = (string)noti.data;

        if (touched.Contains("BBQStick1")
            && !isStick1Added
            && GameDataPizza.Stick1Stage == 4
            )
        {
            isCollided = true;
            this.whoDidITouch = touched;
        }
        else if (touched.Contains("BBQStick2")
            && !isStick2Added
            && GameDataPizza.Stick2Stage == 4
            )
        {
            isCollided = true;
            this.whoDidITouch = touched;
        }

    }
    /// <summary>
    /// Leave clears contact no matter which stick its data names.
    /// </summary>
    void BBQPepperBottle_Leave(Notification noti)
    {
        isCollided = false;
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit2D hit = Physics2D.Raycast(
                Camera.main.ScreenToWorldPoint(Input.mousePosition),
                Vector2.zero
            );
            // Any "Ingrediant"-tagged hit sets isMouseDown, but the name check below limits the
            // drag to this bottle.
            if (hit.collider != null
                && hit.collider.tag.Contains("Ingrediant")
                )
            {
                isMouseDown = true;
                whowasclicked = hit.collider.name;
            }
        }

        if (whowasclicked != gameObject.name)
        {
            return;
        }

        //鼠标抬起时，所有标志位都置为false
        if (Input.GetMouseButtonUp(0) && isMouseDown)
        {
            isMouseDown = false;
            lastMousePosition = Vector3.zero;
        }

        if (isMouseDown)
        {
            if (lastMousePosition != Vector3.zero)
            {
                Vector3 offset = Camera.main.ScreenToWorldPoint(Input.mousePosition) - lastMousePosition;
                Vector3 newPos = GameObject.Find(whowasclicked).transform.position + offset;
                // z is pinned to zIndexClicked while dragging, whatever the mouse delta's z.
                GameObject.Find(whowasclicked).transform.position = new Vector3(newPos.x, newPos.y, zIndexClicked);
            }
            lastMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
        else
        {
            // Released away from an eligible stick, the bottle snaps back to its start position.
            if (!isCollided)
            {

                if (gameObject.transform.position != originalPosition)
                {
                    gameObject.transform.position = originalPosition;
                }
            }
            else if (!IsTrigger)
            //被碰到的状态执行一次
            {
                Debug.Log("碰到了");
                //1.移到烤肉串位置
                //2.播放倾倒动画
                Vector3 destPos = Vector3.zero;
                // nextMethod is chosen here and posted only after the pour delay, so it must name
                // the stick the bottle was placed on.
                if (whoDidITouch.Contains("BBQStick1"))
                {
                   destPos = stick1DestPos;
                   isStick1Added = true;
                   nextMethod = "BBQStick1Ingrediant_Next";
                }
                else if(whoDidITouch.Contains("BBQStick2"))
                {
                  destPos = stick2DestPos;
                  isStick2Added = true;
                  nextMethod = "BBQStick2Ingrediant_Next";
                }
                gameObject.transform.position = destPos;
                //播放动画，动画完成后播放声音
                gameObject.GetComponent<Animator>().SetTrigger("BottleRotate");
                //执行一次
                this.IsTrigger = true;
            }
        }
    }

    //动画结束后触发事件
    public void AfterRotate()
    {
        // Plays the pour sound, starts the delayed return and starts the pour particles.
        SoundManager.instance.PlaySingle(ClipPour);
        StartCoroutine(DelayOperation());
        ParticlePour.GetComponent<ParticleSystem>().Play();
    }

    /// <summary>
    /// The notification comes WaitForSeconds + 1 s after the pour starts (3 s by default).
    /// IsTrigger stays true until then, so the placement branch in Update does not run again during
    /// the pour.
    /// </summary>
    IEnumerator DelayOperation()
    {
        //粉末停留在杯口，然后再转回原来的状态
        yield return new WaitForSeconds(WaitForSeconds);
        ParticlePour.GetComponent<ParticleSystem>().Stop();

        this.gameObject.transform.position = originalPos;

        yield return new WaitForSeconds(1.0f);

        this.IsTrigger = false;

        NotificationCenter.DefaultCenter().PostNotification(this, nextMethod);
        // Each stick is accepted only once, so after the second pour the component turns itself
        // off.
        if (isStick1Added && isStick2Added)
        {
            this.enabled = false;
        }
    }


}
