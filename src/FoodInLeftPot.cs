/*
 * Runs the left pot's boil. HotPotManager calls StartBoil after a drop on the left: it shows the
 * raw ingredient sprite, starts the pot's particles and Boil animation, lights the stop button and
 * starts a countdown. The countdown ends after BoilTime seconds or when the button's interrupt
 * sets Interupt1. StopBoil then plays the Floating animation and posts ButtonBoil_TurnItOff, and
 * FloatFinish replaces this sprite with a spawned eatable copy.
 */
using UnityEngine;
using System.Collections;

public class FoodInLeftPot : MonoBehaviour
{
    Animator animator;

    /// <summary>
    /// Set by the FoodInLeftPot_Interupt notification and cleared only in FloatFinish, so a
    /// StartBoil before that would end its countdown right after the half-second wait.
    /// </summary>
    public bool Interupt1;

    public AudioClip ClipBoil;

    GameObject soupCombine;
    GameObject spiceCombine;
    GameObject pot1;

    public string Pot1 = "Pot1";
    public string SoupCombineName = "SoupCombine";
    public string SpiceCombineName = "SpiceCombine";
    public string FlavorType = "Normal";

    public float BoilTime = 10;

    void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "FoodInLeftPot_Interupt");
    }

    void Start()
    {
        soupCombine = GameObject.Find(SoupCombineName);
        spiceCombine = GameObject.Find(SpiceCombineName);
        pot1 = GameObject.Find(Pot1);
        animator = this.gameObject.GetComponent<Animator>();

    }

    void Update()
    {

    }

    public void StartBoil()
    {
        // The sprite path comes from the current hot pot's MaterialSheng.
        this.gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(GameData2.CurrentHotPot.MaterialSheng);
        foreach (ParticleSystem item in pot1.GetComponentsInChildren<ParticleSystem>())
        {
            item.Play();
        }

        animator.SetTrigger("Boil");

        NotificationCenter.DefaultCenter().PostNotification(this, "ButtonBoil_TurnItOn");
        NotificationCenter.DefaultCenter().PostNotification(this, "UI_HotPotPercentage_Init");
        NotificationCenter.DefaultCenter().PostNotification(this, "UI_HotPotPercentage_Show");
        StartCoroutine(StartCountDown(BoilTime));
    }

    void StopBoil()
    {
        animator.SetTrigger("Floating");
        foreach (ParticleSystem item in pot1.GetComponentsInChildren<ParticleSystem>())
        {
            item.Stop();
        }
        NotificationCenter.DefaultCenter().PostNotification(this, "ButtonBoil_TurnItOff");
    }

    void FloatFinish()
    {
        //hide this and create food eatable

        this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
        // The eatable copy takes this object's position, rotation and scale.
        GameObject go = Instantiate(Resources.Load(GameData2.CurrentHotPot.FoodEatable)) as GameObject;
        go.name = go.name.Replace("(Clone)", string.Empty);
        go.transform.position = this.gameObject.transform.position;
        go.transform.rotation = this.gameObject.transform.rotation;
        go.transform.localScale = this.gameObject.transform.localScale;
        Interupt1 = false;
        animator.SetTrigger("Default");
    }

    void FoodInLeftPot_Interupt() {
        Interupt1 = true;
    }

    IEnumerator StartCountDown(float time)
    {
        // The boil sound starts half a second after StartBoil.
        yield return new WaitForSeconds(0.5f);
        SoundManager.instance.PlaySingle(ClipBoil);
        float dur = 0;
        // With BoilTime 10 the loop runs until more than 10 seconds of frame time have added up,
        // checking the interrupt flag each frame after the addition.
        while (dur <= time) {
            dur += Time.deltaTime;
            if (Interupt1) {
                break;
            }
            yield return null;
        }
        StopBoil();
        yield return null;
    }
}
