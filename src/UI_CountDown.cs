/*
 * Drives the round timer. Each unpaused frame adds elapsed time to GameData2.SecondsPassed, fills
 * the mask by its share of SecondsThisRound, and swaps the color, character sprite and shake
 * strength at 50, 70 and 90 percent. When time is up it hides itself and, half a second later,
 * freezes the game and shows the times-up panel. Show and hide notifications toggle the canvas and
 * the pause flag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UI_CountDown : MonoBehaviour {

	public Image maskImage;
	public Image characterImage;
	public AudioClip clipTimesUp;

	public Color[] colors;
	public Sprite[] spritesFrog;
	public Sprite[] spritesCat;
	public Sprite[] spritesBee;
	public GameObject ui_WinTimesUp;
	public ZoomInOut zio;
	
	bool pauseCountDown;
	private Sprite[] currentSprites;
	
	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter().AddObserver(this, "UI_CountDown_Show");
		NotificationCenter.DefaultCenter().AddObserver(this, "UI_CountDown_Hide");

		// The sprite set follows the chosen character: index 0 picks the frog sprites, 1 the cat
		// and 2 the bee.
		if(GameData2.CurrentCharactorIndex == 0){
			currentSprites = spritesFrog;
		}else if(GameData2.CurrentCharactorIndex == 1){
			currentSprites = spritesCat;
		}else if(GameData2.CurrentCharactorIndex == 2){
			currentSprites = spritesBee;
		}
		
		maskImage.fillAmount = 0;
		maskImage.color = colors[0];
		characterImage.sprite = currentSprites[0];

		// The component on this object replaces any inspector value, and the shaking starts at
		// zero.
		zio = GetComponent<ZoomInOut>();
		zio.floatStrength = 0;
	}
	
	public void UI_CountDown_Show(){
		pauseCountDown = false;
		gameObject.GetComponentInParent<Canvas>().enabled = true;
	}
	
	public void UI_CountDown_Hide(){
		pauseCountDown = true;
		gameObject.GetComponentInParent<Canvas>().enabled = false;
	}
	
	public IEnumerator ShowTimesUp(){
		yield return new WaitForSeconds(0.5f);
		
		// WaitForSeconds runs in scaled time, so the half-second wait has to finish before
		// timeScale is set to 0.
		Time.timeScale = 0;
		SoundManager.instance.PlaySingle(clipTimesUp);
		ui_WinTimesUp.GetComponentInChildren<Canvas>().enabled = true;
		
		yield return 0;
	}

	// Update is called once per frame
	void Update () {
		if(pauseCountDown) return;
		
		if(GameData2.SecondsPassed >= GameData2.SecondsThisRound){
			UI_CountDown_Hide();
			
			StartCoroutine(ShowTimesUp());
		}
		
		if(maskImage.fillAmount < 1 && maskImage.fillAmount >= 0){
			GameData2.SecondsPassed += Time.deltaTime;
			maskImage.fillAmount = GameData2.SecondsPassed/GameData2.SecondsThisRound;

			// Example: with SecondsThisRound at 60, at 45 seconds the ratio is 0.75, which picks
			// colors[2] and sprite 2 and sets the shake to 0.2.
			if(GameData2.SecondsPassed/GameData2.SecondsThisRound < 0.5f && GameData2.SecondsPassed/GameData2.SecondsThisRound >= 0){
				maskImage.color = colors[0];
				characterImage.sprite = currentSprites[0];
			}
			if(GameData2.SecondsPassed/GameData2.SecondsThisRound < 0.7f && GameData2.SecondsPassed/GameData2.SecondsThisRound >= 0.5f){
				maskImage.color = colors[1];
				characterImage.sprite = currentSprites[1];
			}
			if(GameData2.SecondsPassed/GameData2.SecondsThisRound < 0.9f && GameData2.SecondsPassed/GameData2.SecondsThisRound >= 0.7f){
				maskImage.color = colors[2];
				characterImage.sprite = currentSprites[2];

				zio.floatStrength = 0.2f;
			}
			if(GameData2.SecondsPassed/GameData2.SecondsThisRound < 1f && GameData2.SecondsPassed/GameData2.SecondsThisRound >= 0.9f){
				maskImage.color = colors[3];
				characterImage.sprite = currentSprites[3];

				zio.floatStrength = 0.4f;
			}
		}
	}
}
