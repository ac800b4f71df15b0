/*
 * Drives the oven scene. Start sets the heart step and triggers the closing animation. A
 * "MicrowaveOven_StartCountDown" notification runs a fast countdown that turns the knob back to
 * zero and updates the time text. It then scores step 3 and loads the EatPizza scene after 3.5 s.
 */
using UnityEngine;
using System.Collections;

public class MicrowaveOven : MonoBehaviour {

    public GameObject TimeText;
    public GameObject OvenKnob;

    public AudioClip ClipClose;
    public AudioClip ClipStoveWork;
    public AudioClip ClipClickHnot;

    public Sprite[] OvenKnobSprites;

    public GameObject TipClick;
    public GameObject TipTime;

    public AudioClip ClipDing;
 

    private void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "MicrowaveOven_StartCountDown");
    }

    void MicrowaveOven_StartCountDown()
    {
        StartCoroutine(Start_MicrowaveOven_StartCountDown());

    }

    IEnumerator Start_MicrowaveOven_StartCountDown()
    {
        float StartRotation = 0f;
        Vector3 axis = Vector3.forward;

        // The knob's current angle is read back and negated as the starting point, so the
        // countdown turns it from wherever it was set.
        OvenKnob.transform.rotation.ToAngleAxis(out StartRotation, out axis);
        StartRotation = -StartRotation;

        // With OvenSeconds at 0 the loop is skipped, so no division happens and scoring follows at
        // once.
        float SecondsSet = GameDataPizza.OvenSeconds;
        SoundManager.instance.PlaySingle2(ClipStoveWork);

        // Each counted second turns the knob by StartRotation / OvenSeconds, ending at zero.
        float degree = StartRotation;

        while (SecondsSet > 0)
        {
            SecondsSet--;
            // Each counted second takes 0.01 s or one frame, whichever is longer, so 60 s of oven
            // time pass in about a second or less.
            yield return new WaitForSeconds(0.01f);
            // Formats the remaining seconds from a zero DateTime: 75 gives 01:15. Hours are
            // dropped, so 3661 gives 01:01.
            TimeText.GetComponent<TextMesh>().text = new System.DateTime().AddSeconds(SecondsSet).ToString("mm:ss");

            degree -= StartRotation / GameDataPizza.OvenSeconds;
            Debug.Log("SecondsSet " + GameDataPizza.OvenSeconds);
            OvenKnob.transform.rotation = Quaternion.AngleAxis(degree, Vector3.forward);
        }
        SoundManager.instance.StopLongEffect();
        SoundManager.instance.PlaySingle(ClipDing);

        GameDataPizza.CaculatePizzaStep3Score();
        NotificationCenter.DefaultCenter().PostNotification(this, "UI_Heart_UpdateHeart");


      
        yield return new WaitForSeconds(3.5f);
        UnityEngine.SceneManagement.SceneManager.LoadScene("EatPizza");
        
    }

	// Use this for initialization
	void Start () {
        GameDataPizza.PizzaHeartStep = 3;
        animator = gameObject.GetComponent<Animator>();
        animator.SetTrigger("OvenClose");
	}

  

    void AfterOvenClose()
    {
        Instantiate(TipTime);
        Instantiate(TipClick, new Vector3(3f,-3f,3f), Quaternion.identity);
    }




	private Animator animator;
	// Update is called once per frame
	void Update () {
	}


    void PlayCloseStoveSound()
    {
        StartCoroutine(Start_PlayCloseStoveSound());
    }

    IEnumerator Start_PlayCloseStoveSound()
    {
        SoundManager.instance.PlaySingle(ClipClose);
        yield return new WaitForSeconds(0.8f);
        SoundManager.instance.PlaySingle(ClipClickHnot);

    }
}
