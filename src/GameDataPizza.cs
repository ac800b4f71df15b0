/*
 * Holds the pizza and BBQ games' shared state in static fields, grades three steps per game and
 * converts the step scores into coins. The pizza step 1 and step 2 graders are called once per
 * attempt and settle a score only on the ninth call, then reset their counters. The other graders
 * score in a single call from fields set elsewhere. Pizza and BBQ write the same PizzaStep1Score
 * to PizzaStep3Score fields, which CalculateCoinsByScore sums. Coin and first-entry storage uses
 * the same PlayerPrefs keys as GameDataBurger.
 */
using UnityEngine;
using Mono.Data.Sqlite;
using System.Data;
using BaseData;
using SuperScrollView;
using UnityEngine.UI;

public class GameDataPizza : MonoBehaviour 
{
	public static string AppName = "Pizza";
	public static int CurrentRestaurantIndex = 2;
	
	public static int CurrentCharactorIndex = 1;
	public static int FlavorID = 2;
	public static float TotalScore = 5;
	public static int PizzaHeartStep = 1;
	/// <summary>
	/// Per-attempt distance allowance. Step 1 grades the nine-attempt sum against nine times this
	/// value, which is 4.5 by default.
	/// </summary>
	public static float MinPizzaDistance = 0.5f;
	
	public static int TotalCoins;
	
	public static int BBQ1Ingrediant1 = 1;
	public static int BBQ1Ingrediant2 = 1;
	public static int BBQ1Ingrediant3 = 1;
	public static int BBQ1Ingrediant4 = 1;
	
	public static int BBQ2Ingrediant1 = 1;
	public static int BBQ2Ingrediant2 = 1;
	public static int BBQ2Ingrediant3 = 1;
	public static int BBQ2Ingrediant4 = 1;
	
	public static int Stick1Stage = 1;
	public static int Stick2Stage = 1;
	
	//pizza score
	public static int PizzaStep1Score;
	public static int PizzaStep2Score;
	public static int PizzaStep3Score;
	public static int PizzaStep; 
	//pizza count
	public static float TotalPizzaDistance;
	public static int Step1Count;
	//pizza rightfood
	public static int Step2Count;
	public static int RightFoodTime;
	//pizza oven
	public static float OvenSeconds;
	//pizza bbq
	public static float BBQBestRoastTime = 35;
	public static int StabCorrectTimes;
	public static int StabTrailTimes;
	public static int StabTimes;
	
	public static int Coins;
	
	void Start () 
	{
		
		
	}
	#region 比萨的金币数量计算
	/// <summary>
	/// Adds one attempt's distance. On the ninth call it grades the sum in fifths of the limit (4.5
	/// at the default): above 3.6 up to 4.5 scores 1, and above 0 up to 0.9 scores 5. A sum of 1.2
	/// lands in (0.9, 1.8] and scores 4. A sum above 4.5, or of zero or less, scores 0. Earlier
	/// calls leave PizzaStep1Score unchanged.
	/// </summary>
	public static void CaculatePizzaStep1Score(float distance)
	{
		Step1Count++;
		TotalPizzaDistance += distance;
		if(Step1Count>=9)
		{
			float levelDistance = MinPizzaDistance*9;
			if(TotalPizzaDistance<=levelDistance && TotalPizzaDistance > levelDistance*0.8f)
			{
				PizzaStep1Score = 1;
			}
			else if(TotalPizzaDistance<=levelDistance*0.8f && TotalPizzaDistance > levelDistance*0.6f)
			{
				PizzaStep1Score = 2;
			}
			else if(TotalPizzaDistance <= levelDistance*0.6f && TotalPizzaDistance > levelDistance*0.4f)
			{
				PizzaStep1Score = 3;
			}
			else if(TotalPizzaDistance <= levelDistance*0.4f && TotalPizzaDistance > levelDistance*0.2f)
			{
				PizzaStep1Score = 4;
			}
			else if(TotalPizzaDistance <= levelDistance*0.2f && TotalPizzaDistance > 0)
			{
				PizzaStep1Score = 5;
			}
			else
			{
				PizzaStep1Score = 0;
			}
			// Clearing both accumulators starts the next nine-attempt round from zero.
			Step1Count = 0;
			TotalPizzaDistance = 0;
			Debug.Log("UpdateHeart1");
			
		}
		
	}
	/// <summary>
	/// Counts attempts and correct picks. On the ninth attempt it maps correct counts in pairs, 0–1
	/// to 1 up to 8–9 to 5, so 6 correct scores 4. It then resets both counters.
	/// </summary>
	public static void CaculatePizzaStep2Score(bool RightFood)
	{
		Step2Count++;
		if(RightFood)
		{
			RightFoodTime++;
			
		}
		if(Step2Count>=9)
		{
			if(RightFoodTime>=0 && RightFoodTime<=1)
			{
				PizzaStep2Score = 1;
			}
			else if(RightFoodTime>=2 && RightFoodTime<=3)
			{
				PizzaStep2Score = 2;
			}
			else if(RightFoodTime>=4 && RightFoodTime<=5)
			{
				PizzaStep2Score = 3;
			}
			else if(RightFoodTime>=6 && RightFoodTime<=7)
			{
				PizzaStep2Score = 4;
			}
			else if(RightFoodTime>=8 && RightFoodTime<=9)
			{
				PizzaStep2Score = 5;
			}
			else
			{
				PizzaStep2Score = 0;
			}
			
			Step2Count = 0;
			RightFoodTime = 0;
			Debug.Log("UpdateHeart2");
		}
	}
	public static void CaculatePizzaStep3Score( )
	{
		// Uses exact float equality, so only the exact multiples of 30 from 60 to 270 score above
		// 1. Only 180 scores 5, and any other value, including 30 and 300, scores 1.
		if(OvenSeconds == 180)
		{
			PizzaStep3Score = 5;
		}
		else if(OvenSeconds == 150 || OvenSeconds == 120 || OvenSeconds == 210)
		{
			PizzaStep3Score = 4;
		}
		else if(OvenSeconds == 90 || OvenSeconds == 240)
		{
			PizzaStep3Score = 3;
		}
		else if(OvenSeconds == 60 || OvenSeconds == 270)
		{
			PizzaStep3Score = 2;
		}
		else if(OvenSeconds == 30 || OvenSeconds == 300)
		{
			PizzaStep3Score = 1;
		}
		else
		{
			PizzaStep3Score = 1;
		}
		
	}
	
	
	
	/// <summary>
	/// Grades StabTimes / StabTrailTimes in 0.1 bands above 0.6, each holding its upper bound. For
	/// example, a perfect 1.0 scores 5, 0.85 and 0.9 score 4, and 0.6 or below scores 1.
	/// </summary>
	public static void CaculateBBQStep1Score()
	{
		// A StabTrailTimes of 0 gives NaN or infinity instead of throwing. Neither passes any band
		// test, so the final else scores 1, as does any rate above 1.
		float stabRate = (float)StabTimes/(float)StabTrailTimes;
		if(stabRate > 0.9f && stabRate <= 1f)
		{
			PizzaStep1Score = 5;
		}
		else if(stabRate >0.8f && stabRate <=0.9f)
		{
			PizzaStep1Score = 4;
		}
		else if(stabRate >0.7f && stabRate <=0.8f)
		{
			PizzaStep1Score = 3;
		}
		else if(stabRate >0.6f && stabRate <=0.7f)
		{
			PizzaStep1Score = 2;
		}
		else if(stabRate <=0.6f)
		{
			PizzaStep1Score = 1;
		}
		else
		{
			PizzaStep1Score = 1;
		}
		
		Debug.Log("StabTimes " + StabTimes + " StabTrailTimes" + StabTrailTimes);
	}
	
	public static void CaculateBBQStep2Score()
	{
		// Seven or eight correct stabs score 5 and five or six score 4. Any count outside 3 to 8
		// scores 1.
		if(StabCorrectTimes == 8 || StabCorrectTimes == 7)
		{
			PizzaStep2Score = 5;
		}
		else if(StabCorrectTimes == 6 || StabCorrectTimes == 5)
		{
			PizzaStep2Score = 4;
		}
		else if(StabCorrectTimes == 4)
		{
			PizzaStep2Score = 3;
		}
		else if(StabCorrectTimes == 3)
		{
			PizzaStep2Score = 2;
		}
		else
		{
			PizzaStep2Score = 1;
		}
		
		Debug.Log("StabCorrectTimes " + StabCorrectTimes);
	}
	/// <summary>
	/// Grades against BBQBestRoastTime in 10% steps. With the default of 35, a time up to 35 scores
	/// 5, up to 38.5 scores 4, up to 42 scores 3, up to 45.5 scores 2, and anything slower scores
	/// 1. For example, 40 falls in (38.5, 42] and scores 3.
	/// </summary>
	public static void CaculateBBQStep3Score(float finishTime)
	{
		if(finishTime <= BBQBestRoastTime)
		{
			PizzaStep3Score = 5;
		}
		else if(finishTime >BBQBestRoastTime && finishTime <= BBQBestRoastTime*1.1f)
		{
			PizzaStep3Score = 4;
		}
		else if(finishTime >BBQBestRoastTime*1.1f && finishTime <= BBQBestRoastTime*1.2f)
		{
			PizzaStep3Score = 3;
		}
		else if(finishTime >BBQBestRoastTime*1.2f && finishTime <= BBQBestRoastTime*1.3f)
		{
			PizzaStep3Score = 2;
		}
		else if(finishTime >BBQBestRoastTime*1.3f && finishTime <= BBQBestRoastTime*1.4f)
		{
			PizzaStep3Score = 1;
		}
		else
		{
			PizzaStep3Score = 1;
		}
		
	}
	
	/// <summary>
	/// Applies the burger game's bands to the pizza step scores: totals from 6–7 up to 14–15 map to
	/// 1–5 coins, and other totals map to 1. For example, 5 + 4 + 3 = 12 gives 4. If AppName is not
	/// "Pizza", or the index is neither 1 nor 2, the previous Coins value is returned.
	/// </summary>
	public static int CalculateCoinsByScore()
	{
		int TotalScore = PizzaStep1Score + PizzaStep2Score + PizzaStep3Score;
		if(AppName == "Pizza")
		{
			if(CurrentRestaurantIndex == 1)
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
			else if(CurrentRestaurantIndex == 2)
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
	#endregion 
	#region  BBQ,Pizza是否解锁
	public static string GetBBQLock()
	{
		// An absent BBQLock key reads as "y". While it holds that value, HomeDrag plays a clip and
		// does not open the BBQ shop.
		string Played = PlayerPrefs.GetString("BBQLock","y");
		return Played;
	}
	public static void SetBBQLock(string locked)
	{
		PlayerPrefs.SetString("BBQLock",locked);
	}
	#endregion 
	
	#region 金币系统
	
	public static int GetCoins()
	{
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
	
	
	// Update is called once per frame
	void Update () 
	{
	}
}
