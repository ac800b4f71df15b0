/*
 * Grill stage controller. On start it loops the roast sound, and Update begins timing.
 * Notifications enable the brush, salt and pepper tools, each with its own sound. Finish
 * notifications name the stick that is done; once both sticks have reported, it stops the fire and
 * sound, freezes the timer, scores BBQ step 3 from the elapsed seconds and loads EatBBQ after 3.5
 * s.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class WoodenRack : MonoBehaviour {
    

    public GameObject Brush;
    public GameObject SaltBottle;
    public GameObject PepperBottle;

     public AudioClip ClipRoast;

     public GameObject StoveFire;


    void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "WoodenRack_EnableBrush");
        NotificationCenter.DefaultCenter().AddObserver(this, "WoodenRack_EnableSalt");
        NotificationCenter.DefaultCenter().AddObserver(this, "WoodenRack_EnablePepper");
        NotificationCenter.DefaultCenter().AddObserver(this, "WoodenRack_Finish");

    }

	// Use this for initialization
	void Start () {
    
        animator = gameObject.GetComponent<Animator>();
        GameDataPizza.PizzaHeartStep = 3;
        SoundManager.instance.PlayLongEffect(ClipRoast);    
	}

    public AudioClip ClipAddOil;
    public AudioClip ClipAddSalt;
    public AudioClip ClipAddPepper; 


    void WoodenRack_EnableBrush()
    {
        SoundManager.instance.PlayChannel2(ClipAddOil);
        Brush.GetComponent<BBQBrush>().enabled = true;
    }

    void WoodenRack_EnableSalt()
    {
        SoundManager.instance.PlayChannel2(ClipAddSalt);
        SaltBottle.GetComponent<BBQSaltBottle>().enabled = true;
    }

    void WoodenRack_EnablePepper()
    {
        SoundManager.instance.PlayChannel2(ClipAddPepper);
        PepperBottle.GetComponent<BBQPepperBottle>().enabled = true;
    }

    bool Stick1Finished, Stick2Finished;
    void WoodenRack_Finish(Notification noti)
    {
        // Data must be a string holding the stick's name. A repeat for one stick changes nothing,
        // and the two may arrive in either order.
        string StrStickName = (string)noti.data;
        if (StrStickName.Contains("BBQStick1"))
        {
            Stick1Finished = true;
        }
        else if (StrStickName.Contains("BBQStick2"))
        {
            Stick2Finished = true;
        }

        if (Stick1Finished && Stick2Finished)
        {
            StartCoroutine(StartFinishBBQ());
        }
    }

    IEnumerator StartFinishBBQ()
    {
     
        StoveFire.GetComponent<ParticleSystem>().Stop();
        SoundManager.instance.StopLongEffect();
        // Pause freezes TimeCount, so the score uses the time up to this point.
        Pause = true;
        Debug.Log("TimeCount:" + TimeCount);
        GameDataPizza.CaculateBBQStep3Score(TimeCount);
        NotificationCenter.DefaultCenter().PostNotification(this,"UI_Heart_UpdateHeart");
      
        yield return new WaitForSeconds(3.5f);
        UnityEngine.SceneManagement.SceneManager.LoadScene("EatBBQ");
    }

    void WoodenRack_Enter()
    {
        animator.SetTrigger("WoodenRackEnter");
    }



    void WoodenRack_Exit()
    {
        animator.SetTrigger("WoodenRackExit");
    }



    /// <summary>
    /// Seconds summed over frames from the first Update until Pause is set.
    /// </summary>
    private float TimeCount;
    
    private bool Pause;

    Animator animator;

	// Update is called once per frame
	void Update () {
        if (!Pause)
        {
            TimeCount += Time.deltaTime;
        }
	}
}
