/*
 * Drives a fill-image progress bar for a frying timer. Start registers three notification
 * observers. Init resets the bar and the shared GameData2.FriedTimePass and starts counting, while
 * Show and Hide toggle the counting and the child Canvas. Because pauseCountDown starts true,
 * Update does nothing until Init or Show runs. Once running, each frame first burns down
 * DelaySecond, then adds frame time to FriedTimePass and sets the fill to FriedTimePass /
 * TotalFriedTime, posting MethodName once when that ratio reaches 0.58.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_HotPotPercentage : MonoBehaviour {

	public Image maskImage;

	private bool IsExcuted;

	private float _delaySeconds;

	public string MethodName = "ButtonBoil_StartRemind";

	private bool pauseCountDown = true;

	public float DelaySecond = 3.0f;

	// Use this for initialization
	void Start () {
		// Keeps the Inspector delay so Init can restore DelaySecond after Update has counted it
		// down.
		_delaySeconds = DelaySecond;
		NotificationCenter.DefaultCenter().AddObserver(this, "UI_HotPotPercentage_Init");
		NotificationCenter.DefaultCenter().AddObserver(this, "UI_HotPotPercentage_Show");
		NotificationCenter.DefaultCenter().AddObserver(this, "UI_HotPotPercentage_Hide");
		maskImage.fillAmount = 0;
	}


	public void UI_HotPotPercentage_Init() {
		DelaySecond = _delaySeconds;
		maskImage.fillAmount = 0;
		GameData2.FriedTimePass = 0;
		pauseCountDown = false;
	}
	
	public void UI_HotPotPercentage_Show() {
		pauseCountDown = false;
		this.gameObject.GetComponentInChildren<Canvas>().enabled = true;
	}
	
	public void UI_HotPotPercentage_Hide() {
		pauseCountDown = true;
		this.gameObject.GetComponentInChildren<Canvas>().enabled = false;
	}

	// Update is called once per frame
	void Update () {
	
		if(pauseCountDown) {
			return;
		}

		if(DelaySecond >= 0) {
			DelaySecond -= Time.deltaTime;
			return;
		}

		// Once the fill reaches 1 this block stops running, so FriedTimePass stops growing until
		// Init resets it.
		if(maskImage.fillAmount < 1 && maskImage.fillAmount >= 0) {
			GameData2.FriedTimePass += Time.deltaTime;
			maskImage.fillAmount = GameData2.FriedTimePass / GameData2.TotalFriedTime;

			//display remind button
			if(GameData2.FriedTimePass / GameData2.TotalFriedTime >= 0.58f && !IsExcuted) {
				// For example, with TotalFriedTime 10 this fires on the first frame FriedTimePass
				// reaches 5.8, and IsExcuted keeps it from repeating.
				NotificationCenter.DefaultCenter().PostNotification(this, MethodName);
				IsExcuted = true;
			}

			if(GameData2.FriedTimePass / GameData2.TotalFriedTime >= 1f) {
				// Clearing the flag at full progress lets a later round post the reminder again.
				IsExcuted = false;
			}
		}
	}

}
