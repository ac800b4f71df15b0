/*
 * Runs a staged scene. Start spawns the sauce, the brush and KaoYa1. The "WrapManager_SecondStep",
 * "WrapManager_ThirdStep" and "WrapManager_WrapFinish" notifications then spawn the two stick
 * plates, a second sauce, brush and KaoYa2, and finally swap the UI canvases. Each spawn comes
 * with a particle effect and ClipCreate, 0.8 seconds apart. Awake registers the observers and
 * resets the GameData2 piece values before any stage starts.
 */
using UnityEngine;
using System.Collections;

public class WrapManager : MonoBehaviour
{
	public GameObject Sauce;
	public GameObject SauceBrush;
	public GameObject ParticleCreate;

	public GameObject CucumberStickPlate;
	public GameObject RoastStickPlate;
	public GameObject KaoYa1;
	public GameObject KaoYa2;

	public AudioClip ClipCreate;
	public AudioClip ClipCreate2;

	private GameObject UI_Heart;
	public string UI_Heart_Name = "UI_Heart";
	private GameObject UI_Next;
	public string UI_Next_Name = "UI_GoToRestaurant";

	private GameObject goCucumberStickPlate;
	private GameObject goRoastStickPlate;
	private GameObject goKaoYa1;
	private GameObject goSauce;
	private GameObject goSauceBrush;
	private GameObject goKaoYa2;
	// Use this for initialization
	void Start ()
	{
		// Looked up by name once; ShowNext uses these references.
		UI_Heart = GameObject.Find(UI_Heart_Name);
		UI_Next = GameObject.Find(UI_Next_Name);
		StartCoroutine(FirstStep());
	}

	void Awake()
	{
		NotificationCenter.DefaultCenter ().AddObserver(this,  "WrapManager_SecondStep");
		NotificationCenter.DefaultCenter ().AddObserver(this, "WrapManager_ThirdStep");
		NotificationCenter.DefaultCenter ().AddObserver(this, "WrapManager_WrapFinish");
		//这里的一定要处理好
		GameData2.PieceNumber = 3;
		GameData2.Piece1Distance = 0;
		GameData2.Piece2Distance = 0;
		GameData2.TotalDistance = 0;
	}

	IEnumerator FirstStep()
	{
		goSauce = Instantiate(Sauce) as GameObject;
		// Unity names instances "Name(Clone)"; stripping the suffix gives the plain prefab name.
		// The drag scripts compare this name, and MovingObject3 posts it with its touch message.
		goSauce.name = goSauce.name.Replace("(Clone)", string.Empty);
		Instantiate(ParticleCreate, goSauce.transform.position, Quaternion.identity);
		SoundManager.instance.PlaySingle(ClipCreate);

		yield return new WaitForSeconds(0.8f);

		goSauceBrush = Instantiate(SauceBrush) as GameObject;
		goSauceBrush.name = goSauceBrush.name.Replace("(Clone)", string.Empty);
		Instantiate(ParticleCreate, goSauceBrush.transform.position, Quaternion.identity);
		SoundManager.instance.PlaySingle(ClipCreate);

		yield return new WaitForSeconds(0.8f);

		goKaoYa1 = Instantiate(KaoYa1) as GameObject;
		goKaoYa1.name = goKaoYa1.name.Replace("(Clone)", string.Empty);
		Instantiate(ParticleCreate, goKaoYa1.transform.position, Quaternion.identity);
		SoundManager.instance.PlaySingle(ClipCreate);
	}

	IEnumerator SecondStep()
	{
		goCucumberStickPlate = Instantiate(CucumberStickPlate) as GameObject;
		goCucumberStickPlate.name = goCucumberStickPlate.name.Replace("(Clone)", string.Empty);
		Instantiate(ParticleCreate, goCucumberStickPlate.transform.position, Quaternion.identity);
		SoundManager.instance.PlaySingle(ClipCreate);

		yield return new WaitForSeconds(0.8f);

		goRoastStickPlate = Instantiate(RoastStickPlate) as GameObject;
		goRoastStickPlate.name = goRoastStickPlate.name.Replace("(Clone)", string.Empty);
		Instantiate(ParticleCreate, goRoastStickPlate.transform.position, Quaternion.identity);
		SoundManager.instance.PlaySingle(ClipCreate);

		// This last wait only delays the end of the coroutine, since nothing follows it.
		yield return new WaitForSeconds(0.8f);
	}

	IEnumerator ThirdStep()
	{
		// Overwrites the goSauce and goSauceBrush references from FirstStep; the earlier instances
		// are not destroyed here.
		goSauce = Instantiate(Sauce) as GameObject;
		goSauce.name = goSauce.name.Replace("(Clone)", string.Empty);
		Instantiate(ParticleCreate, goSauce.transform.position, Quaternion.identity);
		SoundManager.instance.PlaySingle(ClipCreate);

		yield return new WaitForSeconds(0.8f);

		goSauceBrush = Instantiate(SauceBrush) as GameObject;
		goSauceBrush.name = goSauceBrush.name.Replace("(Clone)", string.Empty);
		Instantiate(ParticleCreate, goSauceBrush.transform.position, Quaternion.identity);
		SoundManager.instance.PlaySingle(ClipCreate);

		yield return new WaitForSeconds(0.8f);

		goKaoYa2 = Instantiate(KaoYa2) as GameObject;
		goKaoYa2.name = goKaoYa2.name.Replace("(Clone)", string.Empty);
		Instantiate(ParticleCreate, goKaoYa2.transform.position, Quaternion.identity);
		SoundManager.instance.PlaySingle(ClipCreate);
	}

	void WrapManager_SecondStep()
	{
		// Each notification starts a new coroutine, so a repeated notification spawns another set.
		StartCoroutine(SecondStep());
	}

	void WrapManager_ThirdStep()
	{
		StartCoroutine(ThirdStep());
	}

	void WrapManager_WrapFinish()
	{
		StartCoroutine(ShowNext());
	}

	IEnumerator ShowNext()
	{
		// Waits 4.5 seconds, then hides the heart canvas and shows the next canvas, using the
		// objects found by name in Start.
		yield return new WaitForSeconds(4.5f);

		UI_Heart.GetComponentInChildren<Canvas>().enabled = false;
		UI_Next.GetComponentInChildren<Canvas>().enabled = true;

	}

	void Update()
	{
	}
}
