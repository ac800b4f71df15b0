/*
 * Moves a pizza base into place and lets the player roll out its dough in four taps. Start either
 * slides it to DestPos with MoveToPosition or snaps it there, and only the end of the slide
 * enables tapping. Each tap on this object runs HitRoll, which squashes and restores the Dough
 * transform and then sets its scale by tap count. The fourth tap stops tapping and posts
 * EventAfterEnter.
 */
using System.Collections;
using UnityEngine;

public class PizzaBase : MonoBehaviour
{
    public Vector3 DestPos;
    public AudioClip ClipEffect;
    public AudioClip ClipTouch;
    public AudioClip ClipClickTheDouph;
    public GameObject Dough;
    Vector3 OriginalPos;
    int hitTime;
    bool canHit;
    public string EventAfterEnter;
    public bool IsMoveIntoScenes = true;


	// Use this for initialization
	void Start () {

        if (IsMoveIntoScenes)
        {
            OriginalPos = gameObject.transform.position;
            StartCoroutine(MoveToPosition());
        }
        else
        {
            gameObject.transform.localPosition = DestPos;
        }
	    SoundManager.instance.PlaySingle(ClipClickTheDouph);
	}

    IEnumerator MoveToPosition()
    {
        bool isExecuted = false;
        yield return new WaitForSeconds(0.8f);
        // MoveTowards lands exactly on DestPos once it is within one frame's step of 30 units per
        // second, so this equality test ends the loop.
        while (gameObject.transform.localPosition != DestPos)
        {
            gameObject.transform.localPosition = Vector3.MoveTowards(
                gameObject.transform.localPosition,
                DestPos,
                30 * Time.deltaTime);

            float distance = Vector3.Distance(
                gameObject.transform.localPosition,
                DestPos);
            if (distance <= 0.1 && !isExecuted)
            {
                isExecuted = true;
            }
            yield return 0;
        }
        canHit = true;
        
    }

    IEnumerator HitRoll()
    {
        // Disabling the collider during the animation keeps taps from hitting it, so only one
        // HitRoll runs at a time.
        gameObject.GetComponent<PolygonCollider2D>().enabled = false;
        SoundManager.instance.PlaySingle(ClipTouch);
        const float time = 0.12f;

        float originalScaleX = Dough.transform.localScale.x;
        float originalScaleY = Dough.transform.localScale.y;
        float originalScaleZ = Dough.transform.localScale.z;

        float targetScaleX = originalScaleX * 1.3f;
        float targetScaleY = originalScaleY * 0.7f;

        float currentScaleX = originalScaleX;
        float currentScaleY = originalScaleY;

        #region 縮小動畫
        float dur = 0.0f;
        // Lerp runs from the current, already moved value with t = dur/time, so the motion eases
        // in. The last pass has t above 1, which Mathf.Lerp clamps, so it ends exactly on the
        // target. Example: Dough at 0.55 squashes to 0.715 by 0.385.
        while (dur <= time)
        {
            dur += Time.deltaTime;
            currentScaleX = Mathf.Lerp(currentScaleX, targetScaleX, dur / time);
            currentScaleY = Mathf.Lerp(currentScaleY, targetScaleY, dur / time);
            Dough.transform.localScale = new Vector3(currentScaleX, currentScaleY, originalScaleZ) ;
            yield return null;
        }
        #endregion

        #region 回歸到原始位置動畫
        dur = 0.0f;
        while (dur <= time)
        {
            dur += Time.deltaTime;
            currentScaleX = Mathf.Lerp(currentScaleX, originalScaleX, dur / time);
            currentScaleY = Mathf.Lerp(currentScaleY, originalScaleY, dur / time);
            Dough.transform.localScale = new Vector3(currentScaleX, currentScaleY, originalScaleZ);
            yield return null;
        }
        #endregion

        // The final scale per tap is 0.55, 0.7 and 0.85, then 1 on the fourth tap, which clears
        // canHit so no further taps start.
        if(hitTime == 0)
            Dough.transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
        else if (hitTime == 1)
            Dough.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        else if (hitTime == 2)
            Dough.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
        else if (hitTime == 3)
        {
            Dough.transform.localScale = new Vector3(1, 1, 1);
            canHit = false;
            NotificationCenter.DefaultCenter().PostNotification(this, EventAfterEnter);
        }
        gameObject.GetComponent<PolygonCollider2D>().enabled = true;
        hitTime++;
        yield return 0;
    }

	// Update is called once per frame
	void Update ()
	{
        if (canHit == false) return;
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit2D hitInfo = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hitInfo.collider == null) return;
            // Only a hit on this object's own collider counts, and its name must also contain
            // "PizzaBase".
            if (hitInfo.collider.name != gameObject.name) return;
            if (hitInfo.collider != null && hitInfo.collider.name.Contains("PizzaBase"))
            {
                StartCoroutine(HitRoll());
            }
        }
	}



}
