/*
 * Runs the floating order bubble. A notification fires the float animation. StartShowOrder picks a
 * food, then reveals the order sprite, a plus sign and a flavor icon chosen by IsSpicy one after
 * another. It hides them all after a second, posts MethodName if it is set and returns the
 * animator to its normal state.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class floatingDialog : MonoBehaviour
{
    public float DelaySeconds = 0.3f;
    public GameObject FloatingOrder;
    public GameObject FloatingFlavor;
    public GameObject FloatingPlus;
    public Sprite[] Sprites;
    public string MethodName;
    GameObject foodEnter;
    Animator animator;
    // Use this for initialization
    void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "floatingDialog_ShowOrder");
        animator = gameObject.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void floatingDialog_ShowOrder()
    {
        animator.SetTrigger("StartFloat");
    }

    IEnumerator StartShowOrder()
    {
        // The food must be picked first because the order sprite and the flavor below both read
        // GameData2.CurrentHotPot.
        GameData2.PickAFood();
        yield return new WaitForSeconds(DelaySeconds);//获取到比萨单
        FloatingOrder.GetComponent<SpriteRenderer>().enabled = true;
        // The sprite is loaded from Resources at the path held in MaterialSheng.
        FloatingOrder.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(GameData2.CurrentHotPot.MaterialSheng);
        yield return new WaitForSeconds(DelaySeconds);
        FloatingPlus.GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(DelaySeconds);

        if (GameData2.CurrentHotPot.IsSpicy)
        {
            FloatingFlavor.GetComponent<SpriteRenderer>().sprite = Sprites[0];
        }
        else
        {
            FloatingFlavor.GetComponent<SpriteRenderer>().sprite = Sprites[1];
        }
        FloatingFlavor.GetComponent<SpriteRenderer>().enabled = true;
        // With the default 0.3 second delay, the whole sequence lasts about 1.9 seconds.
        yield return new WaitForSeconds(1f);
        FloatingFlavor.GetComponent<SpriteRenderer>().enabled = false;
        FloatingPlus.GetComponent<SpriteRenderer>().enabled = false;

        FloatingOrder.GetComponent<SpriteRenderer>().enabled = false;
        gameObject.GetComponent<SpriteRenderer>().enabled = false;

        if (!String.IsNullOrEmpty(MethodName))
        {
            NotificationCenter.DefaultCenter().PostNotification(this, MethodName);
        }

        animator.SetTrigger("Normal");
    }

}
