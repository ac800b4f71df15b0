/*
 * Lets the player drag the salt bottle onto a waiting BBQ stick and pour salt on it. Update moves
 * the bottle while the mouse is held. BBQSaltBottle_Enter and BBQSaltBottle_Leave are posted by
 * the sticks' triggers; they set isCollided and record which stick was touched. On release over a
 * waiting stick, the bottle snaps to that stick's destination and plays the BottleRotate
 * animation. AfterRotate then pours, and DelayOperation puts the bottle back and posts that
 * stick's _Next notification so the stick advances; each stick is salted once.
 */
using UnityEngine;
using System.Collections;

public class BBQSaltBottle : MonoBehaviour {
    public Vector3 stick1DestPos;
    public Vector3 stick2DestPos;
    public AudioClip ClipPour;
    public GameObject ParticlePour;
    /// <summary>
    /// Seconds the pour particles run before the bottle returns. DelayOperation passes this field
    /// to new WaitForSeconds, which still resolves to the Unity type.
    /// </summary>
    public float WaitForSeconds = 2f;
    private bool isStick1Added;
    private bool isStick2Added;
    private string whoDidITouch;
    public GameObject ParticleTips;
    /// <summary>
    /// Z given to the dragged object each frame, replacing its own z while it is held.
    /// </summary>
    private float zIndexClicked = -8f;
    private Vector3 originalPos;
    private float zIndexReleased;

    /// <summary>
    /// Zero means no earlier drag sample, so the first held frame only records the mouse and moves
    /// nothing.
    /// </summary>
    private Vector3 lastMousePosition = Vector3.zero;
    private bool isMouseDown;
    private bool isCollided;
    private Vector3 originalPosition = Vector3.zero;
    private string whowasclicked;

    private bool IsTrigger;
    private string nextMethod;

    // Use this for initialization
    void Start () {
        originalPos = gameObject.transform.position;
        zIndexReleased = originalPos.z;
        originalPosition = originalPos;

        //Subscribe the notification
        NotificationCenter.DefaultCenter().AddObserver(this,"BBQSaltBottle_Enter");
        NotificationCenter.DefaultCenter().AddObserver(this,"BBQSaltBottle_Leave");

        // Spawns the tips effect one unit lower in z than the bottle. It has no parent, so it
        // stays where the bottle started.
        Instantiate(ParticleTips,gameObject.transform.position + new Vector3(0,0,-1),Quaternion.identity);
    }

    private void BBQSaltBottle_Enter(Notification noti)
    {
        // The data is the name of the stick object that posted the notification from its
        // OnTriggerEnter2D.
        string touched = (string)noti.data;

        // A stick is at stage 6 right after it handled stage 5 and posted WoodenRack_EnableSalt,
        // so a drop at any other stage is ignored. Only a waiting stick becomes the target.
        if(touched.Contains("BBQStick1")
           && isStick1Added == false)
        {
            if(GameDataPizza.Stick1Stage == 6)
            {
                isCollided = true;
                whoDidITouch = touched;
            }
        }

        else if (touched.Contains("BBQStick2")
                 && isStick2Added == false)
        {
            if(GameDataPizza.Stick2Stage == 6)
            {
                isCollided = true;
                whoDidITouch = touched;
            }
        }
    }

    private void BBQSaltBottle_Leave(Notification noti)
    {
        // Clears contact for either stick. whoDidITouch keeps the last name but is only read while
        // isCollided is true.
        isCollided = false;
    }

    // Update is called once per frame
    void Update () {
        // Every instance raycasts on each click. Any collider whose tag contains Ingrediant is
        // recorded in whowasclicked, not only this bottle.
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider != null)
            {
                if (hit.collider.tag.Contains("Ingrediant"))
                {
                    isMouseDown = true;
                    whowasclicked = hit.collider.name;
                }
            }                
        }

        // Only the instance whose own object was clicked goes past here. Before the first click
        // whowasclicked is null, so the method returns.
        if (whowasclicked != name)
        {
            return;
        }

        if (Input.GetMouseButtonUp(0))
        {
            if (isMouseDown)
            {
                isMouseDown = false;
                lastMousePosition = Vector3.zero;
            }
        }

        if (isMouseDown)
        {
            // Moves by the world-space mouse delta since the last frame rather than jumping to the
            // cursor, so the grab offset is kept.
            if (lastMousePosition != Vector3.zero)
            {
                Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition) - lastMousePosition;
                Vector3 curPos = GameObject.Find(whowasclicked).transform.position + pos;

                GameObject.Find(whowasclicked).transform.position = new Vector3(curPos.x,curPos.y,zIndexClicked);
            }

            lastMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
        else
        {
            // On release, a waiting stick under the bottle starts one pour; otherwise the bottle
            // jumps back home.
            if (isCollided)
            {
                // This branch runs on every released frame while the contact lasts, so IsTrigger
                // blocks a second pour until DelayOperation clears it.
                if (!IsTrigger)
                {
                    Debug.Log("碰到了");

                    Vector3 dest = Vector3.zero;

                    if(whoDidITouch.Contains("BBQStick1"))
                    {
                        dest = stick1DestPos;
                        isStick1Added = true;
                        // Stored as the notification name that DelayOperation posts when pouring
                        // ends, which calls that stick's handler.
                        nextMethod = "BBQStick1Ingrediant_Next";
                    }
                    else if(whoDidITouch.Contains("BBQStick2"))
                    {
                        dest = stick2DestPos;
                        isStick2Added = true;
                        nextMethod = "BBQStick2Ingrediant_Next";
                    }

                    gameObject.transform.position = dest;

                    gameObject.GetComponent<Animator>().SetTrigger("BottleRotate");
                    IsTrigger = true;
                }
            }
            else
            {
                if(transform.position != originalPosition)
                {
                    transform.position = originalPosition;
                }
            }
        }
    }

    /// <summary>
    /// Not called within this class. It starts the sound, the timed return and the pour effect
    /// together.
    /// </summary>
    public void AfterRotate()
    {
        SoundManager.instance.PlaySingle(ClipPour);

        StartCoroutine(DelayOperation());

        ParticlePour.GetComponent<ParticleSystem>().Play();
    }

    /// <summary>
    /// Example with WaitForSeconds = 2: the particles stop at 2 s and the bottle is home at the
    /// same moment. At 3 s IsTrigger clears and the stick is told to advance.
    /// </summary>
    IEnumerator DelayOperation()
    {
        yield return new WaitForSeconds(WaitForSeconds);

        ParticlePour.GetComponent<ParticleSystem>().Stop();


        gameObject.transform.position = originalPos;

        yield return new WaitForSeconds(1f);

        IsTrigger = false;

        NotificationCenter.DefaultCenter().PostNotification(this, nextMethod);

        // Once both sticks are salted, Update stops running on this component.
        if(isStick1Added && isStick2Added)
        {
            enabled = false;
        }
    }
}
