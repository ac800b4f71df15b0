/*
 * Shows the end-of-round board. A time-out or result notification starts one coroutine that lights
 * up to three stars, counts coins and remaining seconds on screen, picks the title, plays the win
 * or lose sound, shows the buttons and finally adds the round's coins to the saved total. Coins
 * come from two per star plus up to four for unused time, and five or more in total unlocks the
 * next level. The win flag chosen by the notification decides whether the forward or the replay
 * button is offered.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UI_WinOrLose : MonoBehaviour {

	public GameObject txt_Title;
	public GameObject txt_CoinTotal;
	public GameObject txt_TimeTotal;
	public GameObject img_Star1;
	public GameObject img_Star2;
	public GameObject img_Star3;
	public GameObject img_Coin;
	public GameObject img_Time;
	public GameObject img_CoinPlus;
	public GameObject img_TimePlus;
	public GameObject btn_Forward;
	public GameObject btn_Replay;
	public GameObject btn_Home;
	public Sprite[] sprites;
	public AudioClip successClip;
	public AudioClip clipCounting;
	public AudioClip clipCoins;
	public AudioClip clipShining;

	public AudioClip clip;

	public AudioClip clipWin;
	public AudioClip clipLose;

	/// <summary>
	/// Set by the notification handler before the coroutine starts. It is read at the end to choose
	/// which button appears, and to decide whether a total under five is titled Lose.
	/// </summary>
	bool win;

	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter().AddObserver(this, "WinOrLose_Lose");
		NotificationCenter.DefaultCenter().AddObserver(this, "WinOrLose_Result");
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void WinOrLose_Lose()
	{
		btn_Forward.GetComponent<Image>().enabled = false;
		win = false;
		GetComponent<Canvas>().enabled = true;
		txt_Title.GetComponent<Text>().text = "Time Out";
		txt_Title.GetComponent<Text>().color = Color.red;
		txt_TimeTotal.GetComponent<Text>().text = Mathf.FloorToInt(GameData2.SecondsThisRound - GameData2.SecondsPassed).ToString();
		StartCoroutine(BoardRefresh());
	}

	public void WinOrLose_Result()
	{
		btn_Forward.GetComponent<Image>().enabled = false;
		win = true;
		StartCoroutine(BoardRefresh());
	}

	public IEnumerator BoardRefresh()
	{
		// GetComponentInChildren also matches a Canvas on this object itself, so the board shows
		// even on the result path, which does not enable it first.
		GetComponentInChildren<Canvas>().enabled = true;
		// Time
		txt_TimeTotal.GetComponent<Text>().text = Mathf.FloorToInt(GameData2.SecondsThisRound - GameData2.SecondsPassed).ToString();
		SoundManager.instance.PlaySingle(clip);
		// Coins
		int coinsCurrent = 0;

		// How many coins do we have this round
		int coinsByStars = CalculateCoinsByStars();

		// How many coins from the time extra you have
		int coinsByTime = CaculateCoinsByTime();

		// Example: 2 stars give 4 coins and 45 of 60 seconds used gives 2 more, so 6 reaches the
		// threshold. Below it, the time-out path keeps its Time Out title.
		if (coinsByTime + coinsByStars >= 5)
		{
			txt_Title.GetComponent<Text>().text = "Complete";
			txt_Title.GetComponent<Text>().color = Color.white;
			GameData.UnlockNextLevel(GameData.RestaurantIndex, GameData.CurrentOrderID, GameData.StarsTotal);
		}
		else if (win)
		{
			txt_Title.GetComponent<Text>().text = "Lose";
			txt_Title.GetComponent<Text>().color = Color.red;
		}

		// Popup the stars one by one
		if (GameData.StarsTotal >= 1)
		{
			yield return new WaitForSeconds(0.3f);
			SoundManager.instance.PlaySingle(clipShining);
			img_Star1.GetComponent<Image>().sprite = sprites[1];
		}

		if (GameData.StarsTotal >= 2)
		{
			yield return new WaitForSeconds(0.3f);
			SoundManager.instance.PlaySingle(clipShining);
			img_Star2.GetComponent<Image>().sprite = sprites[1];
		}

		if (GameData.StarsTotal >= 3)
		{
			yield return new WaitForSeconds(0.3f);
			SoundManager.instance.PlaySingle(clipShining);
			img_Star3.GetComponent<Image>().sprite = sprites[1];
		}

		// * 2 of stars to coins
		SoundManager.instance.PlaySingle(clipCoins);

		// The bound is inclusive, so 3 stars count 0 through 6. The time-coin loop below restarts
		// from the running total and shows it once more before adding.
		for(int i = coinsCurrent; i <= coinsCurrent + coinsByStars; i++)
		{
			txt_CoinTotal.GetComponent<Text>().text = i.ToString();
			yield return new WaitForSeconds(0.05f);
		}
		coinsCurrent += coinsByStars;

		// Time counting
		int secondsLeft = (int)(GameData2.SecondsThisRound - GameData2.SecondsPassed);
		for(int i = secondsLeft; i >= 0; i--)
		{
			txt_TimeTotal.GetComponent<Text>().text = i.ToString();
			yield return new WaitForSeconds(0.002f);
		}

		// By time
		SoundManager.instance.PlaySingle(clipCoins);
		for(int i = coinsCurrent; i <= coinsCurrent + coinsByTime; i++)
		{
			txt_CoinTotal.GetComponent<Text>().text = i.ToString();
			yield return new WaitForSeconds(0.05f);
		}
		coinsCurrent += coinsByTime;

		if(coinsByTime + coinsByStars >= 5){
			SoundManager.instance.PlaySingle(clipWin);
		}else{SoundManager.instance.PlaySingle(clipLose);}

		if(win){
			btn_Replay.GetComponent<ZoomInOut>().enabled = false;
			btn_Forward.GetComponent<Image>().enabled = true;
			btn_Forward.GetComponent<ZoomInOut>().enabled = true;
		}
		else{
			btn_Forward.GetComponent<Image>().enabled = false;
			btn_Replay.GetComponent<Image>().enabled = true;
			btn_Replay.GetComponent<ZoomInOut>().enabled = true;
		}

		btn_Home.GetComponent<Image>().enabled = true;

		// Coins are saved only when the coroutine gets here, after every counting delay.
		int coinsIHave = GameData.GetCoins();
		coinsIHave += coinsCurrent;
		GameData.SetCoins(coinsIHave);
		yield return 0;
	}

	public int CaculateCoinsByTime()
	{
		int toReturn = 0;
		// Example: 30 of 60 seconds passed gives 0.5, which falls in the 3-coin band. Using all
		// the time or more gives 0.
		float percentage = GameData2.SecondsPassed / GameData2.SecondsThisRound;
		if(percentage < 0.5f){toReturn = 4;}
		else if(percentage >= 0.5f && percentage < 0.6f){toReturn = 3;}
		else if(percentage >= 0.6f && percentage < 0.8f){toReturn = 2;}
		else if(percentage >= 0.8f && percentage < 1f){toReturn = 1;}
		else if(percentage >= 1f){toReturn = 0;}
		return toReturn;
	}

	public int CalculateCoinsByStars()
	{
		return GameData.StarsTotal * 2;
	}

	public void Replay()
	{
		SoundManager.instance.PlaySingle(clip);
		UnityEngine.SceneManagement.SceneManager.LoadScene("WaterBasinAll");
	}

	public void Forward()
	{
		SoundManager.instance.PlaySingle(clip);
		SceneManager.LoadScene("Home");
	}

	public void Home()
	{
		SoundManager.instance.PlaySingle(clip);
		SceneManager.LoadScene("Home");
	}
}
