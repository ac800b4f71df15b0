/*
 * Drives a customer's face and eating reactions through Animator triggers fired by notification
 * handlers. An eat handler destroys the object whose name arrives as notification data. The first
 * eat variant also freezes every object tagged Ingrediant until afterExpression re-enables them.
 * afterEat averages three step scores to pick a good or bad reaction, each with a random clip and
 * an optional spawned effect.
 */
using UnityEngine;
using System.Collections;
public class charactorEat : MonoBehaviour {
	private Animator animator;
	private string sushiName;
	/// <summary>
	/// Counts dishes finished through afterEat; it is never reset here.
	/// </summary>
	private int sushiCount;
	public AudioClip clipEat;
	public AudioClip[] clipsTasteGood;
	public AudioClip[] clipsTasteBad;
	public GameObject goGood;
	public GameObject goBad;
	public AudioClip ClipSigh;
	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
		NotificationCenter.DefaultCenter().AddObserver(this, "charactorEat_OpenMouth");
		NotificationCenter.DefaultCenter().AddObserver(this, "charactorEat_Eat");
		NotificationCenter.DefaultCenter().AddObserver(this, "charactorEat_Normal");
		NotificationCenter.DefaultCenter().AddObserver(this, "charactorEat_Eat2");
		NotificationCenter.DefaultCenter().AddObserver(this, "charactorEat_Happy");
		NotificationCenter.DefaultCenter().AddObserver(this, "charactorEat_Gloomy");
		NotificationCenter.DefaultCenter().AddObserver(this, "charactorEat_Angry");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void charactorEat_OpenMouth()
	{
		animator.SetTrigger("openMouth");
	}
	
	public void charactorEat_Eat(Notification noti)
	{
		// The notification data must be a string, or the cast throws.
		sushiName = (string)noti.data;
		
		GameObject sushi = GameObject.Find(sushiName);
		if(sushi != null){
			Destroy(sushi);
		}
		GameObject[] ingrediants = GameObject.FindGameObjectsWithTag("Ingrediant");
		foreach (GameObject item in ingrediants)
		{
			item.GetComponent<MovingObject3>().enabled = false;
		}
				
		animator.SetTrigger("eat");
		SoundManager.instance.PlaySingle(clipEat);
	}
	
	/// <summary>
	/// Unlike charactorEat_Eat, this leaves the Ingrediant objects moving.
	/// </summary>
	public void charactorEat_Eat2(Notification noti)
	{
		sushiName = (string)noti.data;
		
		GameObject sushi = GameObject.Find(sushiName);
		if(sushi != null){
			Destroy(sushi);
		}
		animator.SetTrigger("eat");
		SoundManager.instance.PlaySingle(clipEat);
	}
	
	public void charactorEat_Normal()
	{
		animator.SetTrigger("normalFace");
	}
	
	public void charactorEat_Happy()
	{
		animator.SetTrigger("happy");
	}
	
	public void charactorEat_Gloomy()
	{
		animator.SetTrigger("gloomy");
	}
	
	public void charactorEat_Angry()
	{
		animator.SetTrigger("angry");
		SoundManager.instance.PlaySingle(ClipSigh);
	}
	
	public void afterEat()
	{
		sushiCount++;
		// Example: scores 4, 3 and 2 average to 3 and taste good. Scores 3, 2 and 2 give 2.33,
		// which rounds to 2 and tastes bad.
		int score = Mathf.RoundToInt((GameDataPizza.PizzaStep1Score + GameDataPizza.PizzaStep2Score + GameDataPizza.PizzaStep3Score)/3f);
		Debug.Log("scores" + score);
		if(score >= 3){
			StartCoroutine(tasteGood());
		}else{
			StartCoroutine(tasteBad());
		}
	}
	
	void afterExpression()
	{
		GameObject[] ingrediants = GameObject.FindGameObjectsWithTag("Ingrediant");
        foreach (GameObject item in ingrediants)
        {
            item.GetComponent<MovingObject3>().enabled = true;
        }

        // Posted after every dish; the hot pot serves one.
        if (sushiCount >= 1)
        {
            NotificationCenter.DefaultCenter().PostNotification(this, "HotPotManager_Reward");
        }
	}
	IEnumerator tasteGood()
	{
		 yield return new WaitForSeconds(0.5f);
		
		if(goGood!=null){
			Instantiate(goGood);
		}
		
		// Random.Range with int bounds excludes the upper one, so any clip in the array may play.
		SoundManager.instance.PlayChannel2(clipsTasteGood[Random.Range(0,clipsTasteGood.Length)]);
		animator.SetTrigger("tasteGood");
	}
	IEnumerator tasteBad()
	{
		
		// The bad face starts after 0.1 seconds, while its sound and effect wait a further second.
		yield return new WaitForSeconds(0.1f);
		animator.SetTrigger("tasteBad");
		yield return new WaitForSeconds(1f);
		
		SoundManager.instance.PlayChannel2(clipsTasteBad[Random.Range(0,clipsTasteBad.Length)]);
		
		if(goBad!=null){
			Instantiate(goBad);
		}
		
	}
	
}
