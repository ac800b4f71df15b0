/*
 * Runs a pour sequence on "MeetAddIngrediant_StartAdd". ActionName "AddSalt" selects the salt
 * bottle and the powder sprite; any other value selects the sauce bottle and sauce sprite. Start
 * finds both bottles by name and caches each one's Animator and child ParticleSystem. The
 * coroutine fires "Pour" and plays the particles, then fades the sprite in and finally posts
 * "Destroyer_Me" with the bottle's name. "MeetAddIngrediant_RefreshActionName" can replace
 * ActionName at runtime.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 第二场景添加调味料，
/// 收到开始添加的通知后，瓶子倾斜，播放particle，
/// PowderOnMeet颜色逐渐加深，
/// 最后通知销毁该瓶子
/// </summary>
public class MeetAddIngrediant : MonoBehaviour {

    //对应的作用于牛排上的调味料物体
    public GameObject PowderOnMeet;
    public GameObject SauseOnMeet;

    //该脚本所对应瓶子的行为
    public string ActionName;
    //盐瓶子name
    public string SaltBottleName;
    //酱瓶子name
    public string SauseBottleName;


    //一种方式，需要脚本
    private GameObject goSaltBottle;
    private ParticleSystem psAddSalt;
    private Animator animatorSaltBottle;

    //一种方式，需要脚本
    private GameObject goSauseBottle;
    private ParticleSystem psAddSause;
    private Animator animatorSauseBottle;

	public AudioClip clipAddSalt;
	public AudioClip clipAddSause;
	
    // Use this for initialization
	void Start () {
        // Both bottles must exist under these names at Start, since the results are used right
        // away.
        goSaltBottle = GameObject.Find(SaltBottleName);
        psAddSalt = goSaltBottle.GetComponentInChildren<ParticleSystem>();
        animatorSaltBottle = goSaltBottle.GetComponent<Animator>();


        goSauseBottle = GameObject.Find(SauseBottleName);
        psAddSause = goSauseBottle.GetComponentInChildren<ParticleSystem>();
        animatorSauseBottle = goSauseBottle.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    /// <summary>
    /// Registering in Awake means the observers are in place before any Start in the scene posts to
    /// them.
    /// </summary>
    void Awake()
    {
        //watch out
        NotificationCenter.DefaultCenter().AddObserver(this, "MeetAddIngrediant_StartAdd");
        NotificationCenter.DefaultCenter().AddObserver(this, "MeetAddIngrediant_RefreshActionName");
    }


    /// <summary>
    /// Expects the notification's data to be a string.
    /// </summary>
    private void MeetAddIngrediant_RefreshActionName(Notification noti)
    {
        ActionName = (string)noti.data;
    }

    private void MeetAddIngrediant_StartAdd()
    {
        Debug.Log("触发了");
        StartCoroutine(startAdd());
    }

    IEnumerator startAdd()
    {
        GameObject goTemp;
        Animator animatorTemp;
        ParticleSystem particleTemp;
        string goName;
		AudioClip clip;

        // The match is exact, so any other text, including a different case, picks the sauce
        // branch.
        if (ActionName == "AddSalt")
        {
            goTemp = PowderOnMeet;
            animatorTemp = animatorSaltBottle;
            particleTemp = psAddSalt;
            goName = goSaltBottle.name;
			clip = clipAddSalt;
        }
        else
        {
            goTemp = SauseOnMeet;
            animatorTemp = animatorSauseBottle;
            particleTemp = psAddSause;
            goName = goSauseBottle.name;
			clip = clipAddSause;

        }
        //开始倾倒的动画和粒子
        animatorTemp.SetTrigger("Pour");
        particleTemp.Play();

        // After 0.9 s, the clip plays if one is set and the sprite appears at alpha 0.3. It then
        // rises to 0.5, 0.8 and 1 at 0.7, 0.5 and 0.5 s steps, so it reaches full opacity 1.7 s
        // after first showing.
        yield return new WaitForSeconds(0.9f);

		if(clip != null)
		{
			SoundManager.instance.PlaySingle( clip );
		}

        //先显示一个颜色很淡的盐
        goTemp.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.3f);
        //颜色变深一些
        yield return new WaitForSeconds(0.7f);
        goTemp.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
        //再深一些
        yield return new WaitForSeconds(0.5f);
        goTemp.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.8f);

        //最深
        yield return new WaitForSeconds(0.5f);
        goTemp.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);

        //本身瓶子销毁
        yield return new WaitForSeconds(0.5f);
        // Posted 0.5 s after full opacity, about 3.1 s after the pour starts; the bottle's name is
        // the data.
        NotificationCenter.DefaultCenter().PostNotification(this, "Destroyer_Me", goName);
       
    }
}
