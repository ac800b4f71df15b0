/*
 * Shows a frying progress bar. After DelaySecond counts down, each frame adds to
 * GameData2.FriedTimePass, fills the mask by its share of TotalFriedTime and switches among three
 * sprites at 30 and 70 percent. Between those two marks it posts the MethodName notification every
 * frame. At full time it hides itself and the countdown and posts UI_Next_Show.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_FriedPercentage : MonoBehaviour {

	public Image maskImage;
	public Sprite[] SpritePercentage;
	public string MethodName;
	
	bool pauseCountDown;

	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter().AddObserver(this, "UI_FriedPercentage_Show");
		NotificationCenter.DefaultCenter().AddObserver(this, "UI_FriedPercentage_Hide");

		maskImage.fillAmount = 0;
	}
	
	public void UI_FriedPercentage_Show(){
		pauseCountDown = false;
		gameObject.GetComponentInChildren<Canvas>().enabled = true;
	}
	
	public void UI_FriedPercentage_Hide(){
		pauseCountDown = true;
		gameObject.GetComponentInChildren<Canvas>().enabled = false;
	}
	
	public float DelaySecond;
	// Update is called once per frame
	void Update () {
		if(pauseCountDown) return;

		// DelaySecond runs down before any frying time is added, so the bar stays empty for that
		// long.
		if (DelaySecond >= 0)
		{
			DelaySecond -= Time.deltaTime;
			return;
		}

		if(maskImage.fillAmount < 1 && maskImage.fillAmount >= 0){
			GameData2.FriedTimePass += Time.deltaTime;
			maskImage.fillAmount = GameData2.FriedTimePass/GameData2.TotalFriedTime;
			if(GameData2.FriedTimePass / GameData2.TotalFriedTime < 0.3f && GameData2.FriedTimePass/GameData2.TotalFriedTime >= 0){
				maskImage.sprite = SpritePercentage[0];
				
			}
			if(GameData2.FriedTimePass / GameData2.TotalFriedTime < 0.7f && GameData2.FriedTimePass/GameData2.TotalFriedTime >= 0.3f){
				maskImage.sprite = SpritePercentage[1];
				NotificationCenter.DefaultCenter().PostNotification(this, MethodName);
			}
			if (GameData2.FriedTimePass / GameData2.TotalFriedTime < 1f && GameData2.FriedTimePass / GameData2.TotalFriedTime >= 0.7f){
				maskImage.sprite = SpritePercentage[2];
			}
			// Once the ratio reaches 1 the fill is no longer below 1, so the guard above stops the
			// block and these notifications post in that one frame.
			if (GameData2.FriedTimePass / GameData2.TotalFriedTime >= 1f)
			{
				NotificationCenter.DefaultCenter().PostNotification(this, "UI_FriedPercentage_Hide");
				NotificationCenter.DefaultCenter().PostNotification(this, "UI_CountDown_Hide");
				NotificationCenter.DefaultCenter().PostNotification(this, "UI_Next_Show");
				
			}
			
			
		}
		
	}
}
