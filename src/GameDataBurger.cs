/*
 * Holds the burger game's shared state in static fields and turns the three step scores into a
 * coin reward. Scenes set CurrentRestaurantIndex and StepNumber, gameplay fills Step1Score to
 * Step3Score, and CalculateCoinsByScore then reads them. The remaining methods are thin wrappers
 * over PlayerPrefs keys. The "Coins" and "FirstTimeEnter" keys are the same ones GameDataPizza
 * reads and writes, so both games share one stored coin total.
 */
using UnityEngine;
using Mono.Data.Sqlite;
using System.Data;
using BaseData;
using SuperScrollView;
using UnityEngine.UI;

public class GameDataBurger : MonoBehaviour 
{
	public static string AppName = "Hamburger";
	public static int FlavorID = 2;
	public static int CurrentCharactorIndex = 1;
	public static int CurrentRestaurantIndex = 2;
	public static int Step1Choice = 2;
	public static int Step2Choice = 2;

	public static int Step3Choice = 2;


	public static int Step4Choice = 1;
	public static float TotalScore = 5;

	public static int Step1Score;
	public static int Step2Score;
	public static int Step3Score;
	public static int Coins;
	public static int TotalCoins;
	
	public static int StepNumber = 1;   //剧情step1 还是 step2
	void Start () 
	{
	
	}
	private void Update() 
	{
	}
	/// <summary>
	/// Sums the three step scores and maps each pair of totals to a coin count: 6–7 gives 1, 8–9
	/// gives 2, and so on up to 14–15, which gives 5. Any other total gives 1, and restaurants 1
	/// and 2 use the same bands. For example, 4 + 5 + 3 = 12 gives 4 coins. If AppName is not
	/// "Hamburger", or the index is neither 1 nor 2, Coins is not assigned and its last value is
	/// returned.
	/// </summary>
	public static int CalculateCoinsByScore()
	{
		// This local int hides the static float TotalScore field, which this method leaves
		// unchanged.
		int TotalScore = GameDataBurger.Step1Score + GameDataBurger.Step2Score + GameDataBurger.Step3Score;
		
		if(GameDataBurger.AppName == "Hamburger")
		{
			if(GameDataBurger.CurrentRestaurantIndex == 1)
			{
				if(TotalScore >= 6 && TotalScore <= 7)
				{
					Coins = 1;
				}
				else if(TotalScore >= 8 && TotalScore <= 9)
				{
					Coins = 2;
				}
				else if(TotalScore >= 10 && TotalScore <= 11)
				{
					Coins = 3;
				}
				else if(TotalScore >= 12 && TotalScore <= 13)
				{
					Coins = 4;
				}
				else if(TotalScore >= 14 && TotalScore <= 15)
				{
					Coins = 5;
				}
				else 
					Coins = 1;
			}
			else if(GameDataBurger.CurrentRestaurantIndex == 2)
			{
				if(TotalScore >= 6 && TotalScore <= 7)
				{
					Coins = 1;
				}
				else if(TotalScore >= 8 && TotalScore <= 9)
				{
					Coins = 2;
				}
				else if(TotalScore >= 10 && TotalScore <= 11)
				{
					Coins = 3;
				}
				else if(TotalScore >= 12 && TotalScore <= 13)
				{
					
					Coins = 4;
				}
				else if(TotalScore >= 14 && TotalScore <= 15)
				{
					Coins = 5;
				}
				else 
					Coins = 1;
			}
		}
		return Coins;
		
	}
	
	
	#region 计数
	public static string GetBeefBurgerPlayed()
	{
		// An absent key reads as "y", and every getter in this class that returns a string uses
		// the same default.
		string Played = PlayerPrefs.GetString("BeefBurger","y");
		return Played;
	}
	public static void SetBeefBurgerPlayed(string isLock)
	{
		PlayerPrefs.SetString("BeefBurger",isLock);
	}
	//汉堡牛排
	public static void SetSteakBurgerPlayed(string isLock)
	{
		PlayerPrefs.SetString("SteakBurger",isLock);
	}
	public static string GetSteakBurgerPlayed()
	{
		string Played = PlayerPrefs.GetString("SteakBurger","y");
		return Played;
	}
	///三明治牛肉
	public static string GetBeefSandwichPlayed()
	{
		string Played = PlayerPrefs.GetString("BeefSandwich","y");
		return Played;
	}
	public static void SetBeefSandwichPlayed(string isLock)
	{
		PlayerPrefs.SetString("BeefSandwich",isLock);
	}
	//三明治牛排
	public static void SetSteakSandwichPlayed(string isLock)
	{
		PlayerPrefs.SetString("SteakSandwich",isLock);
	}
	public static string GetSteakSandwichPlayed()
	{
		string Played = PlayerPrefs.GetString("SteakSandwich","y");
		return Played;
	}
	public static string GetBurgerLock()
	{
		string Played = PlayerPrefs.GetString("BurgerLock","y");
		return Played;
	}
	public static void SetBurgerLock(string locked)
	{
		PlayerPrefs.SetString("BurgerLock",locked);
	}
	#endregion 
	
	#region 金币系统
	
	public static int GetCoins()
	{
		// Also caches the stored total in TotalCoins. SetCoins writes only the key and does not
		// refresh this field.
		TotalCoins = PlayerPrefs.GetInt("Coins",0);  	
		return TotalCoins;
	}
	public static void SetCoins(int coins) 
	{
		PlayerPrefs.SetInt("Coins",coins);		
	}
	#endregion 
	
	#region 是否第一次进入游戏
	
	//是否第一次进入游戏
	public static string GetFirstTimeEnter()
    {
        return PlayerPrefs.GetString("FirstTimeEnter","y");
    }
	public static void SetFirstTimeEnter(string YesOrNo) 
	{
		PlayerPrefs.SetString("FirstTimeEnter",YesOrNo);		
	}
	#endregion 	

}
