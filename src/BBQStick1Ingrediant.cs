/*
 * Drives one BBQ stick through its cooking stages and shows its four ingredients browning.
 * BBQStick1Ingrediant_Next reads GameDataPizza.Stick1Stage and either starts a roast or asks the
 * wooden rack to enable the next tool, then increments the stage. A roast coroutine calls Next
 * again when it ends, while tool stages wait for a Next posted from elsewhere, such as by the salt
 * bottle. Trigger contacts with the brush, pepper bottle or salt bottle are forwarded as
 * notifications carrying this stick's name.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// BBQ火腿粘贴签
/// </summary>
public class BBQStick1Ingrediant : MonoBehaviour {
    /// <summary>
    /// One array per ingredient id 1 to 9, each indexed by roast step. GetSprite picks the array
    /// and the step.
    /// </summary>
    public Sprite[] SpriteIngrediants1;
    public Sprite[] SpriteIngrediants2;
    public Sprite[] SpriteIngrediants3;
    public Sprite[] SpriteIngrediants4;
    public Sprite[] SpriteIngrediants5;
    public Sprite[] SpriteIngrediants6;
    public Sprite[] SpriteIngrediants7;
    public Sprite[] SpriteIngrediants8;
    public Sprite[] SpriteIngrediants9;

    /// <summary>
    /// Only elements 1 to 4 are used, one per ingredient slot. During a roast the New layer fades
    /// in over the Old one.
    /// </summary>
    public GameObject[] StickIngrediantsOld;
    public GameObject[] StickIngrediantsNew;
    public AudioClip ClipEffect1;

    SpriteRenderer[] CurrentSprites;

    public float TimeInterval = 3f;

    /// <summary>
    /// Roast step shown by the Old layer; each finished roast raises it by one.
    /// </summary>
    private int StepIndex = 1;

    void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this,"BBQStick1Ingrediant_Next");
    }

    /// <summary>
    /// The stage is incremented right after dispatch, so the next call reads a stage one higher.
    /// Trace: Start calls at 1 (roast, stage becomes 2); the roast end calls at 2 (brush, stage 3);
    /// then 3 pepper, 4 roast, 5 salt, 6 roast, 7 finish. Stage 8 and beyond match no branch but
    /// still increment and post the refresh.
    /// </summary>
    private void BBQStick1Ingrediant_Next()
    {
        Debug.Log("BBQStick1Ingrediant_Next:"+GameDataPizza.Stick1Stage);
        if(GameDataPizza.Stick1Stage == 1)
        {
            StartCoroutine(StartRoast());
        }                  
        else if(GameDataPizza.Stick1Stage == 2)
        {
            SoundManager.instance.PlaySingle(ClipEffect1);
            NotificationCenter.DefaultCenter().PostNotification(this, "WoodenRack_EnableBrush");
        }
        else if(GameDataPizza.Stick1Stage == 3)
        {
            SoundManager.instance.PlaySingle(ClipEffect1);
            NotificationCenter.DefaultCenter().PostNotification(this, "WoodenRack_EnablePepper");
        }
        else if(GameDataPizza.Stick1Stage == 4)
        {
            StartCoroutine(StartRoast());
        }
        else if(GameDataPizza.Stick1Stage == 5)
        {
            SoundManager.instance.PlaySingle(ClipEffect1);
            NotificationCenter.DefaultCenter().PostNotification(this, "WoodenRack_EnableSalt");
        }
        else if(GameDataPizza.Stick1Stage == 6)
        {
            StartCoroutine(StartRoast());
        }
        else if(GameDataPizza.Stick1Stage == 7)
        {
            // Passes this stick's name so the receiver knows which stick is done.
            NotificationCenter.DefaultCenter().PostNotification(this,"WoodenRack_Finish",gameObject.name);
        }

        GameDataPizza.Stick1Stage++;

        //Refresh sprites
        NotificationCenter.DefaultCenter().PostNotification(this, "Tips1Stick_Refresh");
    }


    /// <summary>
    /// Sets the Old layer to step 1 for the four ingredient ids chosen for stick 1. The New layer
    /// keeps whatever sprites the scene gave it.
    /// </summary>
    private void BBQInitSprites()
    {
        StickIngrediantsOld[1].GetComponent<SpriteRenderer>().sprite = GetSprite(GameDataPizza.BBQ1Ingrediant1,StepIndex);
        StickIngrediantsOld[2].GetComponent<SpriteRenderer>().sprite = GetSprite(GameDataPizza.BBQ1Ingrediant2,StepIndex);
        StickIngrediantsOld[3].GetComponent<SpriteRenderer>().sprite = GetSprite(GameDataPizza.BBQ1Ingrediant3,StepIndex);
        StickIngrediantsOld[4].GetComponent<SpriteRenderer>().sprite = GetSprite(GameDataPizza.BBQ1Ingrediant4,StepIndex);
       
    }

	// Use this for initialization
	void Start () {
        // Sprites are set before the first Next, because stage 1 at once starts a roast that fades
        // in over them.
        CurrentSprites = new SpriteRenderer[4];
        BBQInitSprites();

        BBQStick1Ingrediant_Next();
	}

    /// <summary>
    /// Fades the New layer's alpha from 0 toward 1 over TimeInterval seconds. For example, with 3 s
    /// and a 0.5 s frame, alpha reads 0.167 after the first frame. The loop runs while dur &lt;=
    /// TimeInterval, so the last frame's alpha can slightly exceed 1.
    /// </summary>
    IEnumerator StartRoast()
    {
        float dur = 0;
        while(dur <= TimeInterval)
        {
            dur += Time.deltaTime;

            StickIngrediantsNew[1].GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,dur/TimeInterval);
            StickIngrediantsNew[2].GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,dur/TimeInterval);
            StickIngrediantsNew[3].GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,dur/TimeInterval);
            StickIngrediantsNew[4].GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,dur/TimeInterval);

            yield return null;
        }
        dur = 0;

        // The stage sequence has three roasts, taking StepIndex from 1 to 4. When StepIndex is
        // already 5, the roast ends without swapping sprites or calling Next.
        if(StepIndex <= 4)
        {
            StepIndex++;

            // New is hidden before its sprite changes, so the next step does not flash. Old takes
            // the step just faded in, so the visible picture stays the same.
            StickIngrediantsNew[1].GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0f);
            StickIngrediantsNew[2].GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0f);
            StickIngrediantsNew[3].GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0f);
            StickIngrediantsNew[4].GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0f);

            StickIngrediantsNew[1].GetComponent<SpriteRenderer>().sprite = GetSprite(GameDataPizza.BBQ1Ingrediant1,StepIndex);
            StickIngrediantsNew[2].GetComponent<SpriteRenderer>().sprite = GetSprite(GameDataPizza.BBQ1Ingrediant2,StepIndex);
            StickIngrediantsNew[3].GetComponent<SpriteRenderer>().sprite = GetSprite(GameDataPizza.BBQ1Ingrediant3,StepIndex);
            StickIngrediantsNew[4].GetComponent<SpriteRenderer>().sprite = GetSprite(GameDataPizza.BBQ1Ingrediant4,StepIndex);

            StickIngrediantsOld[1].GetComponent<SpriteRenderer>().sprite = GetSprite(GameDataPizza.BBQ1Ingrediant1,StepIndex-1);
            StickIngrediantsOld[2].GetComponent<SpriteRenderer>().sprite = GetSprite(GameDataPizza.BBQ1Ingrediant2,StepIndex-1);
            StickIngrediantsOld[3].GetComponent<SpriteRenderer>().sprite = GetSprite(GameDataPizza.BBQ1Ingrediant3,StepIndex-1);
            StickIngrediantsOld[4].GetComponent<SpriteRenderer>().sprite = GetSprite(GameDataPizza.BBQ1Ingrediant4,StepIndex-1);

            // Called directly rather than through a notification, so only this stick advances.
            BBQStick1Ingrediant_Next();
        }
    }


    /// <summary>
    /// Ids outside 1 to 9 fall back to the first array. The chosen array needs an entry at
    /// stepIndex, which can reach 5.
    /// </summary>
    private Sprite GetSprite(int ingrediantIndex,int stepIndex)
    {
        Sprite[] allSprites;

        switch(ingrediantIndex)
        {
            case 1:
                allSprites = SpriteIngrediants1;
                break;
            case 2:
                allSprites = SpriteIngrediants2;
                break;
            case 3:
                allSprites = SpriteIngrediants3;
                break;
            case 4:
                allSprites = SpriteIngrediants4;
                break;
            case 5:
                allSprites = SpriteIngrediants5;
                break;
            case 6:
                allSprites = SpriteIngrediants6;
                break;
            case 7:
                allSprites = SpriteIngrediants7;
                break;
            case 8:
                allSprites = SpriteIngrediants8;
                break;
            case 9:
                allSprites = SpriteIngrediants9;
                break;
            default:
                allSprites = SpriteIngrediants1;
                break;
        }

        return allSprites[stepIndex];
    }

    /// <summary>
    /// Forwarded with this stick's name as data, which the tool uses to pick its target. Names are
    /// tested in order, so the first match wins.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "Ingrediant")
        {
            if(other.gameObject.name.Contains("BBQBrush"))
            {
                NotificationCenter.DefaultCenter().PostNotification(this,"BBQBrush_Enter",gameObject.name);
            }
            else if(other.gameObject.name.Contains("PepperBottle"))
            {
                NotificationCenter.DefaultCenter().PostNotification(this,"BBQPepperBottle_Enter",gameObject.name);
            }
            else if(other.gameObject.name.Contains("SaltBottle"))
            {
                NotificationCenter.DefaultCenter().PostNotification(this,"BBQSaltBottle_Enter",gameObject.name);
            }
        }
    }

    /// <summary>
    /// Leave notifications let a tool drop the contact when it is dragged off the stick.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
        if(other.gameObject.tag == "Ingrediant")
        {
            if(other.gameObject.name.Contains("BBQBrush"))
            {
                NotificationCenter.DefaultCenter().PostNotification(this,"BBQBrush_Leave",gameObject.name);
            }
            else if(other.gameObject.name.Contains("PepperBottle"))
            {
                NotificationCenter.DefaultCenter().PostNotification(this,"BBQPepperBottle_Leave",gameObject.name);
            }
            else if(other.gameObject.name.Contains("SaltBottle"))
            {
                NotificationCenter.DefaultCenter().PostNotification(this,"BBQSaltBottle_Leave",gameObject.name);
            }
        }
    }
}
