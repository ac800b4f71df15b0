/*
 * Drives one round of the hot pot scene through notifications. Awake resets the GameData2 round
 * state, and Start finds both pot objects, registers the handlers and seats the current character.
 * A dropped ingredient arrives in HotPotManager_DragToPot, which awards hearts by pot side and
 * spiciness, shows only the chosen pot and starts its boil. ButtonBoil's turn-off later asks for
 * the sauces, and the reward path turns the score into coins and spawns up to five coin prefabs.
 * The coin count also decides when the seated character is swapped for a walking one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HotPotManager : MonoBehaviour
{
    public string FoodInLeftPotName;
    public string FoodInRightPotName;

    GameObject foodInLeftPot;
    GameObject foodInRightPot;

    public AudioClip clipHappy;
    public AudioClip clipGloomy;
    public AudioClip clipWhip;
    public AudioClip clipCoinDrop;
    public AudioClip clipCelerate;

    public GameObject UI_Coins;
    public GameObject UI_Heart;

    public GameObject ParticleSpark;
    public GameObject TopRight;

    /// <summary>
    /// Both character arrays are indexed by GameData2.CurrentCharactorIndex, so each needs an entry
    /// at that index.
    /// </summary>
    public GameObject[] CharactorsWalking;
    public GameObject[] CharactorsSit;

    public GameObject ParticleFlame;

    GameObject RewardCoin1;
    GameObject RewardCoin2;
    GameObject RewardCoin3;
    GameObject RewardCoin4;
    GameObject RewardCoin5;
    public string Sauce1Name = "ChilliSauce";
    public string Sauce2Name = "SoySaurce";
    public string Sauce3Name = "SeasomeSauce";
    public string Coin1 = "RewardCoin1";
    public string Coin2 = "RewardCoin2";
    public string Coin3 = "RewardCoin3";
    public string Coin4 = "RewardCoin4";
    public string Coin5 = "RewardCoin5";



    void Awake()
    {
        // Puts the round on piece 1, with zero coins and all scores at zero, before any scoring
        // adds to them.
        GameData2.RestaurantIndex = 1;
        GameData2.PieceNumber = 1;
		GameData2.Coins = 0;
        GameData2.Piece1Score = 0;
        GameData2.Piece2Score = 0;
        GameData2.Piece3Score = 0;
        GameData2.Score = 0;

    }

    void Start()
    {
        foodInLeftPot = GameObject.Find(FoodInLeftPotName);
        foodInRightPot = GameObject.Find(FoodInRightPotName);

        // Each registered name equals a handler method name in this class.
        NotificationCenter.DefaultCenter().AddObserver(this, "SM_LoadNextStage");
        NotificationCenter.DefaultCenter().AddObserver(this, "HotPotManager_DragToPot");
        NotificationCenter.DefaultCenter().AddObserver(this, "HotPotManager_CreateFood");
        NotificationCenter.DefaultCenter().AddObserver(this, "HotPotManager_Reward");
        NotificationCenter.DefaultCenter().AddObserver(this, "HotPotManager_CreateSauce");
        NotificationCenter.DefaultCenter().AddObserver(this, "HotPotManager_CalculateCoins");
        NotificationCenter.DefaultCenter().AddObserver(this, "HotPotManager_MinusCoins");



        NotificationCenter.DefaultCenter().PostNotification(this, "floatingDialog_ShowOrder");
        Instantiate(CharactorsSit[GameData2.CurrentCharactorIndex]);
    }

    void HotPotManager_DragToPot(Notification noti)
    {
        // The data is the side string posted by FoodDrag.
        if ((string)noti.data == "left")
        {
            Vector3 pos_hotpot = new Vector3(foodInLeftPot.transform.position.x, foodInLeftPot.transform.position.y, -9);
            GameObject goScrore = Instantiate(Resources.Load("AddScore"), pos_hotpot, Quaternion.identity) as GameObject;
            goScrore.name = goScrore.name.Replace("(Clone)", string.Empty);

            // The left pot rewards spicy hot pots: spicy gives 2 points and a happy reaction,
            // otherwise 1 point and a gloomy one. The right branch reverses this, so a spicy pot
            // dropped on the right scores 1.
            if (GameData2.CurrentHotPot.IsSpicy)
            {
				goScrore.GetComponent<AddScore>().SetScore(2);
				addScore(2);
				SoundManager.instance.PlaySingle(clipHappy);
				NotificationCenter.DefaultCenter().PostNotification(this, "charactorEat_Happy");
                NotificationCenter.DefaultCenter().PostNotification(this, "UI_Heart_UpdateHeart");
            }
            else
            {
				goScrore.GetComponent<AddScore>().SetScore(1);
				addScore(1);
				SoundManager.instance.PlaySingle(clipGloomy);

				NotificationCenter.DefaultCenter().PostNotification(this, "charactorEat_Gloomy");
				NotificationCenter.DefaultCenter().PostNotification(this, "UI_Heart_UpdateHeart");
            }

            // Only the chosen pot's animator and sprite stay enabled.
            foodInRightPot.GetComponent<Animator>().enabled = false;
            foodInRightPot.GetComponent<SpriteRenderer>().enabled = false;
            foodInLeftPot.GetComponent<Animator>().enabled = true;
            foodInLeftPot.GetComponent<SpriteRenderer>().enabled = true;

            // CurrentSide must be set before StartBoil, because ButtonBoil reads it to choose
            // which pot's interrupt to post.
            GameData2.CurrentSide = "left";
            foodInLeftPot.GetComponent<FoodInLeftPot>().StartBoil();
        }
        else if ((string)noti.data == "right")
        {
			Vector3 pos_hotpot = new Vector3(foodInRightPot.transform.position.x, foodInRightPot.transform.position.y, -9);
			GameObject goScrore = Instantiate(Resources.Load("AddScore"), pos_hotpot, Quaternion.identity) as GameObject;
			goScrore.name = goScrore.name.Replace("(Clone)", string.Empty);

			//如果菜与锅的搭配是麻辣的，出现不高兴值+1。如果菜与锅的搭配是甜点党，出现高兴值+1
			if (GameData2.CurrentHotPot.IsSpicy)
			{
				addScore(1);
				goScrore.GetComponent<AddScore>().SetScore(1);
				SoundManager.instance.PlaySingle(clipGloomy);
				NotificationCenter.DefaultCenter().PostNotification(this, "charactorEat_Gloomy");
				NotificationCenter.DefaultCenter().PostNotification(this, "UI_Heart_UpdateHeart");
			}
			else
			{
				addScore(2);
				goScrore.GetComponent<AddScore>().SetScore(2);
				SoundManager.instance.PlaySingle(clipHappy);
				NotificationCenter.DefaultCenter().PostNotification(this, "charactorEat_Happy");
				NotificationCenter.DefaultCenter().PostNotification(this, "UI_Heart_UpdateHeart");
			}

            foodInRightPot.GetComponent<Animator>().enabled = true;
            foodInRightPot.GetComponent<SpriteRenderer>().enabled = true;
            foodInLeftPot.GetComponent<Animator>().enabled = false;
            foodInLeftPot.GetComponent<SpriteRenderer>().enabled = false;

            GameData2.CurrentSide = "right";
            foodInRightPot.GetComponent<FoodInRightPot>().StartBoil();
        }
        // Posted after either branch, and on its own when the data is neither left nor right.
        NotificationCenter.DefaultCenter().PostNotification(this, "EnterExit_Exit");
    }

	/// <summary>
	/// Adds to the round total and to the current piece's score; a PieceNumber outside 1 to 3
	/// changes only the total.
	/// </summary>
	private void addScore(int _score){
		GameData2.Score += _score;

		//这一关增加评分
		switch (GameData2.PieceNumber)
		{
		case 1:
			GameData2.Piece1Score += _score;
			break;
		case 2:
			GameData2.Piece2Score += _score;
			break;
		case 3:
			GameData2.Piece3Score += _score;
			break;
		}
	}

    void HotPotManager_CreateSauce()
    {
        StartCoroutine(CreateSauceOneByOne());
    }

    /// <summary>
    /// All three sauces are created at once but enter 0.5, 0.8 and 1.1 seconds after the call, each
    /// with a whip sound.
    /// </summary>
    IEnumerator CreateSauceOneByOne()
    {
        GameObject go1 = Instantiate(Resources.Load(Sauce1Name)) as GameObject;
        go1.name = go1.name.Replace("(Clone)", string.Empty);
        GameObject go2 = Instantiate(Resources.Load(Sauce2Name)) as GameObject;
        go2.name = go2.name.Replace("(Clone)", string.Empty);
        GameObject go3 = Instantiate(Resources.Load(Sauce3Name)) as GameObject;
        go3.name = go3.name.Replace("(Clone)", string.Empty);

        yield return new WaitForSeconds(0.5f);
        // Unity's null check is true for an object destroyed during the wait, so a removed sauce
        // is skipped.
        if (go1 != null)
        {
            go1.GetComponent<EnterExit>().EnterExit_Enter();
            SoundManager.instance.PlaySingle(clipWhip);
        }
        yield return new WaitForSeconds(0.3f);
        if (go2 != null)
        {
            go2.GetComponent<EnterExit>().EnterExit_Enter();
            SoundManager.instance.PlaySingle(clipWhip);
        }
        yield return new WaitForSeconds(0.3f);
        if (go3 != null)
        {
            go3.GetComponent<EnterExit>().EnterExit_Enter();
            SoundManager.instance.PlaySingle(clipWhip);
        }
    }

    public void HotPotManager_CreateFood()
    {
        GameObject go1 = Instantiate(Resources.Load(GameData2.CurrentHotPot.FoodOnPlate)) as GameObject;
        go1.name = go1.name.Replace("(Clone)", string.Empty);
        go1.GetComponent<EnterExit>().EnterExit_Enter();

        // The wrong choice's plate is moved 1 left and 2 up before it enters, so EnterPos (3, 0,
        // 0) becomes (2, 2, 0) and the two plates don't overlap; the change must come before
        // EnterExit_Enter.
        GameObject go2 = Instantiate(Resources.Load(GameData2.CurrentWrong.FoodOnPlate)) as GameObject;
        go2.name = go2.name.Replace("(Clone)", string.Empty);
        go2.GetComponent<EnterExit>().EnterPos = new Vector3(
            go2.GetComponent<EnterExit>().EnterPos.x - 1, 
            go2.GetComponent<EnterExit>().EnterPos.y + 2, 
            go2.GetComponent<EnterExit>().EnterPos.z);
        go2.GetComponent<EnterExit>().EnterExit_Enter();
    }

    void HotPotManager_CalculateCoins()
    {
		// Adds one coin through GameData2's accessors, then asks the coin UI to refresh.
		GameData2.SetCoins(GameData2.GetCoins() + 1);
        NotificationCenter.DefaultCenter().PostNotification(this, "UI_Coins_Refresh");
    }

    void HotPotManager_MinusCoins()
    {
        GameData2.Coins--;
        // Only the decrement that lands exactly on 0 swaps the character; starting from 0 gives -1
        // and no swap.
        if (GameData2.Coins == 0) {
            // The first object tagged Charactor is replaced with the walking version at the same
            // character index.
            GameObject cur_charactor = GameObject.FindWithTag("Charactor");
            Destroy(cur_charactor);

            Instantiate(CharactorsWalking[GameData2.CurrentCharactorIndex]);
        }
    }

    void HotPotManager_Reward()
    {
        StartCoroutine(StartReward());
    }

    IEnumerator StartReward()
    {
        Instantiate(ParticleFlame);
        SoundManager.instance.PlaySingle(clipCelerate);
        // Coins are computed from the score only after the 3-second celebration.
        yield return new WaitForSeconds(3.0f);
        GameData2.CalculateCoinsByScore();
        UI_Heart.GetComponentInChildren<Canvas>().enabled = false;
        if (ParticleSpark != null)
        {
            Instantiate(ParticleSpark, TopRight.transform.position, Quaternion.identity);
        }
        yield return new WaitForSeconds(0.3f);
        UI_Coins.GetComponentInChildren<Canvas>().enabled = true;
        if (clipCoinDrop != null)
        {
            SoundManager.instance.PlaySingle(clipCoinDrop);
        }

        // With the coin count from that call at N between 1 and 5, prefabs Coin1 through CoinN
        // spawn, so 3 coins spawn the first three; any other count spawns none.
        if (GameData2.Coins == 1)
        {
            Instantiate(Resources.Load(Coin1));
        }
        else if (GameData2.Coins == 2)
        {
            Instantiate(Resources.Load(Coin1));
            Instantiate(Resources.Load(Coin2));
        }
        else if (GameData2.Coins == 3)
        {
            Instantiate(Resources.Load(Coin1));
            Instantiate(Resources.Load(Coin2));
            Instantiate(Resources.Load(Coin3));
        }
        else if (GameData2.Coins == 4)
        {
            Instantiate(Resources.Load(Coin1));
            Instantiate(Resources.Load(Coin2));
            Instantiate(Resources.Load(Coin3));
            Instantiate(Resources.Load(Coin4));
        }
        else if (GameData2.Coins == 5)
        {
            Instantiate(Resources.Load(Coin1));
            Instantiate(Resources.Load(Coin2));
            Instantiate(Resources.Load(Coin3));
            Instantiate(Resources.Load(Coin4));
            Instantiate(Resources.Load(Coin5));
        }
    }
}
