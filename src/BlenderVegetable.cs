/*
 * Runs a timed blending animation when notified: it plays landing and blending sounds, starts a
 * particle stream tinted with the vegetable's material, steps the vegetable and bowl sprites
 * through two stages, then destroys the vegetable, sets the bowl to its last stage and posts the
 * notification named by MethodName. The vegetable and bowl objects are looked up by name once, in
 * Start.
 */
using UnityEngine;
using System.Collections;

public class BlenderVegetable : MonoBehaviour {

	public GameObject particleOutlet;
	public string vegetableName;
	public string bowlName;
	public string MethodName;
	public Material vegetableMaterial;
	public AudioClip clipBlend, clipLand;

	GameObject goVegetable;
	GameObject goBowl;

	void Start () {
		goVegetable = GameObject.Find(vegetableName);
		goBowl = GameObject.Find(bowlName);

		particleOutlet.GetComponent<ParticleSystem>().GetComponent<Renderer>().material = vegetableMaterial;
	}

	void Awake() {
		NotificationCenter.DefaultCenter().AddObserver(this, "BlenderVegetable_StartBlend");
		NotificationCenter.DefaultCenter().AddObserver(this, "BlenderVegetable_WhoToBlend");
	}

	void BlenderVegetable_WhoToBlend(Notification noti) {
		vegetableName = (string)noti.data;
	}

	void BlenderVegetable_StartBlend() {
		StartCoroutine(starBlend() );
	}

	/// <summary>
	/// Total runtime is about 4.1 seconds: 0.5 before blending starts, then three 1.2-second waits
	/// before each sprite stage.
	/// </summary>
	IEnumerator starBlend() {
		SoundManager.instance.PlaySingle(clipLand);
		yield return new WaitForSeconds(0.5f);
		SoundManager.instance.PlaySingle(clipBlend);
		particleOutlet.GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(1.2f);
		goVegetable.GetComponent<Vegetable>().ChangeSprite(1);
		goBowl.GetComponent<BlenderBowl>().ChangeSprite(1);

		yield return new WaitForSeconds(1.2f);
		goVegetable.GetComponent<Vegetable>().ChangeSprite(2);
		goBowl.GetComponent<BlenderBowl>().ChangeSprite(2);

		yield return new WaitForSeconds(1.2f);
		goBowl.GetComponent<BlenderBowl>().ChangeSprite(3);
		Destroy(goVegetable);
		particleOutlet.GetComponent<ParticleSystem>().Stop();
		NotificationCenter.DefaultCenter().PostNotification(this, MethodName);
	}
	
	void Update () {
	
	}
}
