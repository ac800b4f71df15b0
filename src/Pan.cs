/*
 * Handles four notifications that drive the pan's visuals and sound. They fade in the oil sprite
 * and then signal the next step, start the fire particles and halo, start the cooking smoke and
 * looping fry sound, and stop the fire, smoke and sound. Observers are registered in Awake so they
 * are in place before any Start method runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Pan : MonoBehaviour {


    public GameObject OilInSprirte;
    public GameObject OilInPan;
    public GameObject Halo;//光圈

    public GameObject Smoke;

    public AudioClip ClipFry;




    private float OilNowTime = 0;  
    private float OilPourTime = 3; // 如果这个值设置的大了，需要在粒子显示之前延时
 					// 延时改参数的时候要跟着改

    // Use this for initialization
    void Awake () 
    {
       NotificationCenter.DefaultCenter().AddObserver(this, "Pan_AddOil");
       NotificationCenter.DefaultCenter().AddObserver(this, "Pan_StartFire");
       NotificationCenter.DefaultCenter().AddObserver(this, "Pan_StartCook");
       NotificationCenter.DefaultCenter().AddObserver(this, "Pan_StopFire");





	}

	void Pan_AddOil()
	{
   		StartCoroutine(Start_Pan_AddOil());
	}

	 void Pan_StartCook()
	{

   		gameObject.GetComponent<EdgeCollider2D>().enabled = true;
   		Smoke.GetComponent<ParticleSystem>().Play();

   		SoundManager.instance.PlayLongEffect(ClipFry);
	}

	void Pan_StartFire()
	{
		ParticleSystem[] Particles = OilInPan.GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem P in Particles)
		{
			P.Play();
		}
		Halo.GetComponent<SpriteRenderer>().enabled = true;
	}

	void Pan_StopFire()
	{
		ParticleSystem[] Particles = OilInPan.GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem P in Particles)
		{
			P.Stop();
		}

		Smoke.GetComponent<ParticleSystem>().Stop();
		
		// 关闭油爆炸声音
		SoundManager.instance.StopLongEffect();
		Halo.GetComponent<SpriteRenderer>().enabled = false;

	}

	IEnumerator Start_Pan_AddOil()
	{
   		yield return new WaitForSeconds(0.2f);

   		// Alpha rises linearly over OilPourTime, so 1.5 s into the loop the sprite is at alpha
   		// 0.5. OilNowTime is never reset, so a repeated Pan_AddOil skips the fade and posts right
   		// after the 0.2 s wait.
   		while(OilNowTime <= OilPourTime)
   		{
   			OilNowTime += Time.deltaTime;
   			float percentage = OilNowTime / OilPourTime;
   			OilInSprirte.GetComponent<SpriteRenderer>().color = new Color(1,1,1,percentage);

   			yield return null;
   		}

       NotificationCenter.DefaultCenter().PostNotification(this, "CookManger_Step2");
	}
	


	// Update is called once per frame
	void Update () 
	{
		
	}
}
