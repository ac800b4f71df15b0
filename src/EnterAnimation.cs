/*
 * Places the object at DestPos when the scene starts, either by a delayed slide or at once. The
 * slide coroutine waits 0.8 seconds, moves localPosition toward DestPos each frame, then
 * optionally plays ClipEffect and posts up to two NotificationCenter notifications named by
 * MethodName1 and MethodName2.
 */
using UnityEngine;
using System.Collections;

public class EnterAnimation : MonoBehaviour {
    public Vector3 DestPos;
    public AudioClip ClipEffect;
    public bool ShouldPlaySound;
    public bool IsMoveIntoScenes = true;


    /// <summary>
    /// Notification names posted once the slide finishes; null or empty skips that post.
    /// </summary>
    public string MethodName1 = "IngrediantDrag_InitPos";
    public string MethodName2 = "AddPizzaManager_EnableCircle";

    void Start() {
        if (IsMoveIntoScenes) {
            StartCoroutine(MoveToPosition());
        }
        else {
            // Without the slide, world position is set directly and no sound or notifications
            // follow.
            this.gameObject.transform.position = DestPos;
        }
    }

    void Update() {

    }

    IEnumerator MoveToPosition() {
        bool isExecuted = false;

        yield return new WaitForSeconds(0.8f);

        // The loop ends on exact equality, which MoveTowards reaches by landing on DestPos once
        // the remaining distance is within one step.
        while (this.gameObject.transform.localPosition != DestPos) {
            // The step is 30 units per second, so at 60 frames per second each frame moves 0.5
            // units.
            this.gameObject.transform.localPosition = Vector3.MoveTowards(this.gameObject.transform.localPosition, DestPos, 30 * Time.deltaTime);

            float distance = Vector3.Distance(this.gameObject.transform.localPosition, DestPos);
            if (distance <= 0.1 && !isExecuted) {
                isExecuted = true;
            }
            yield return 0;
        }

        if (ShouldPlaySound) {
            SoundManager.instance.PlaySingle(ClipEffect);
        }


        if (!string.IsNullOrEmpty(MethodName1)) {
            NotificationCenter.DefaultCenter().PostNotification(this, MethodName1);
        }

        if (!string.IsNullOrEmpty(MethodName2)) {
            NotificationCenter.DefaultCenter().PostNotification(this, MethodName2);
        }

    }
}
