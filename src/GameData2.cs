/*
 * Holds the static state of the hot pot, jiaozi and baozi rounds, and moves it between Game.db,
 * PlayerPrefs and the scenes. InitHotPotList loads tb_hotpot for PickAFood, which draws one dish
 * and a second dish with a different keyword. InitJiaoZiCookingInfoList or
 * InitBaoZiCookingInfoList fills CookingInfoList, which InitCookingObjectList and CheckLock
 * search, so a loader must run before them. Piece scores come from CalculateScoreByDistance and
 * GetScoreByLevel. CalculateCoinsByScore turns Score into Coins, with bands picked by AppName and
 * RestaurantIndex, and UpdateData clears the next order's lock in the database.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System.Linq;
using System.IO;
public class GameData2 : MonoBehaviour {
	

	//中国菜
	public static string AppName = "ChineseFood3";
	public static IList<BaseData.CookingObject> CookingObjectList;
	public static IList<BaseData.CookingInfo> CookingInfoList;
	/// <summary>
	/// Filled by InitHotPotList with every tb_hotpot row; PickAFood loads it on demand when it is
	/// null or empty.
	/// </summary>
	public static IList<BaseData.HotPotInfo> HotPotList;
	/// <summary>
	/// The dish drawn by PickAFood; CurrentWrong holds a random dish whose KeyWord differs from it.
	/// </summary>
	public static BaseData.HotPotInfo CurrentHotPot;
	public static BaseData.HotPotInfo CurrentWrong;
	
	public static int RestaurantIndex =1;
	public static bool FirstTimeEnter =true;
	public static bool IsTips =true;

	public static int FillIndex =1;
	

	public static int CurrentCharactorIndex =1;
	
	
	public static float SecondsThisRound =100;
	public static float SecondsPassed =0;
	
	public static float FriedTimePass =0;
	
	
	
	public static int PieceNumber =1;
	public static string CurrentSide ="left";
	/// <summary>
	/// Round total read by CalculateCoinsByScore; in the ChineseFood3 branch it is recomputed as
	/// the sum of the three piece scores.
	/// </summary>
	public static int Score =0;


	/// <summary>
	/// Piece scores that CalculateCoinsByScore sums into Score.
	/// </summary>
	public static int Piece1Score =0;
	public static int Piece2Score =0;
	public static int Piece3Score =0;
	/// <summary>
	/// Stored coin total cached by GetCoins, while Coins holds the reward of the current round.
	/// </summary>
	public static int TotalCoins = 0;

	
	/// <summary>
	/// Divisor for the elapsed fry time in GetScoreByLevel.
	/// </summary>
	public static float TotalFriedTime =10;
	public static float TotalScore =5;
	
	
	public static float Piece1Distance;
	public static float Piece2Distance;
	public static float Piece3Distance;
	public static float TotalDistance;

	public static Vector3 Piece1Pos1;
	public static Vector3 Piece2Pos1;
	public static Vector3 Piece1Pos2;
	public static Vector3 Piece2Pos2;
	
	public static float AverageDistance =0.5f;

	/// <summary>
	/// Upper bound in CalculateScoreByDistance; only distances strictly between 0 and this value
	/// score.
	/// </summary>
	public static float DistanceDemand =0.5f;

	//中国菜 烤鸭2 的咸淡判定
	public static bool Piece1RoastDuckTasteGood;
	public static bool Piece2RoastDuckTasteGood;



	public static int CurrentOrderID =1;
	public static int CurrentStageIndex =1;
	public static int SpringRollFriedLevel =0;

	/// <summary>
	/// Set from 1 to 5 by CalculateCoinsByScore.
	/// </summary>
	public static int Coins =0;
	public static int CurrnetSushiPiece =0;
	public static int CurrentProgressIndex =0;

	/// <summary>
	/// Set by the first Awake; any later copy destroys its own GameObject.
	/// </summary>
	public static GameData2 instance = null;
	
	void Awake()
	{
		Debug.Log("GameData初始化了一次");
		if(instance ==null)
		{
			instance = this;
		}else if(instance !=this)
		{
			Destroy(gameObject);
		}
		
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Sets Coins from Score with bands chosen by AppName and RestaurantIndex. A RestaurantIndex
	/// other than 1 or 2, or any other AppName, leaves Coins unchanged.
	/// </summary>
	public static void CalculateCoinsByScore()
	{

		if(GameData2.AppName == "ChineseFood2")
		{

		// ChineseFood2 uses Score as already set. Restaurant 1 pays 1 to 5 coins for each pair
		// from 6–7 up to 14–15. Restaurant 2 pays 1 for 4, 2 for 5, 3 for 6–7, 4 for 8–9 and 5 for
		// 10. Any other score gives 1.
		if(RestaurantIndex ==1)
		{
			if(7>=Score&&Score>=6)
			{
				Coins =1;
				
			}else if(9>=Score&&Score>=8)
			{
				Coins =2;
				
			}
			else if(11>=Score&&Score>=10)
			{
				Coins =3;
				
			}
			else if(13>=Score&&Score>=12)
			{
				Coins =4;
				
			}
			else if(15>=Score&&Score>=14)
			{
				Coins =5;
				
				
			}
			else
			{
				Coins =1;
			}
		}else if(RestaurantIndex ==2)
		{
			if(4==Score)
			{
				Coins =1;
				
			}else if(5==Score)
			{
				Coins =2;
				
			}
			else if(7>=Score&&Score>=6)
			{
				Coins =3;
				
			}
			else if(9>=Score&&Score>=8)
			{
				Coins =4;
				
			}
			else if(10==Score)
			{
				Coins =5;
				
				
			}
			else
			{
				Coins =1;
			}
		}

		}else if(GameData2.AppName == "ChineseFood3")
		{
			
			// For example, piece scores of 3, 3 and 3 give a Score of 9, which pays 4 coins at
			// restaurant 1 and 3 at restaurant 2.
			Score =Piece1Score+Piece2Score+Piece3Score;
			if(RestaurantIndex ==1)
			{
				// Restaurant 1 bands: 4 or less gives 1, 5 gives 2, 6–7 give 3, 8–9 give 4, 10
				// gives 5, and above 10 gives 1.
				if(Score<=4)
				{
					Coins =1;
					
				}else if(5==Score)
				{
					Coins =2;
					
				}
				else if(7>=Score&&Score>=6)
				{
					Coins =3;
					
				}
				else if(9>=Score&&Score>=8)
				{
					Coins =4;
					
				}
				else if(10==Score)
				{
					Coins =5;
					
					
				}
				else
				{
					Coins =1;
				}
			}else if(RestaurantIndex ==2)
			{
				// Restaurant 2 bands: below 7 gives 1, 7–8 give 2, 9–10 give 3, 11–12 give 4,
				// 13–15 give 5, and above 15 gives 1.
				if(Score<7)
				{
					Coins =1;
					
				}else if(7<=Score&& Score<9)
				{
					Coins =2;
					
				}
				else if(9<=Score&& Score<11)
				{
					Coins =3;
					
				}
				else if(11<=Score&& Score<13)
				{
					Coins =4;
					
				}
				else if(13<=Score&& Score<=15)
				{
					Coins =5;
					
					
				}
				else
				{
					Coins =1;
				}
			}
		}
		
	}
	
	/// <summary>
	/// Reads the stored total from PlayerPrefs into TotalCoins, using 0 when the key is absent.
	/// </summary>
	public static int GetCoins()
	{
		TotalCoins = PlayerPrefs.GetInt("Coins",0);
		return TotalCoins;
	}
	
	/// <summary>
	/// Writes only to PlayerPrefs; TotalCoins keeps its old value until GetCoins runs again.
	/// </summary>
	public static void SetCoins(int coins)
	{
		PlayerPrefs.SetInt("Coins",coins);
	}
	
	
	void Start () {
	
	}
	
	
	public static void PickAFood()
	{
		
		if(HotPotList ==null ||(HotPotList.Count <=0))
		{
			InitHotPotList();
		}
		// Random.Range with int arguments excludes the upper bound, so every index of the list can
		// be drawn.
		int index = Random.Range(0,HotPotList.Count);
		CurrentHotPot = HotPotList[index];
		
		// The wrong dish is drawn only from entries with a different KeyWord, so the list needs at
		// least one such entry.
		List<BaseData.HotPotInfo> infos = HotPotList.Where(s=>s.KeyWord != CurrentHotPot.KeyWord).ToList();
		int indexWrong = Random.Range(0,infos.Count);
		CurrentWrong = infos[indexWrong];
	}
	
	
	/// <summary>
	/// Replaces HotPotList with every tb_hotpot row in ID order. If persistentDataPath has no
	/// Game.db, it first copies one from the Android package.
	/// </summary>
	public static void InitHotPotList()
	{
		string DBPath = Application.persistentDataPath+"/"+"Game.db";
		if(!File.Exists(DBPath))
		{
			WWW loadDB = new WWW("jar:file://" + Application.dataPath + "!/assets/" + "Game.db");
			// The empty loop spins until the read completes, so the bytes are whole before they
			// are written.
			while (!loadDB.isDone) { }
			
			File.WriteAllBytes(DBPath,loadDB.bytes);
			
		}
		DbAccess db =new DbAccess("URI=file:" + DBPath );
		HotPotList =new List<BaseData.HotPotInfo>();
		SqliteDataReader reader = db.ExecuteQuery("select ID as OrderID,OrderName,KeyWord,FoodOnPlate,MaterialSheng,MaterialShu,IsSpicy,FoodEatable,Stars from tb_hotpot  order by ID");
		while(reader.Read())
		{
			BaseData.HotPotInfo info =new BaseData.HotPotInfo();
			info.OrderID = reader.GetInt32(reader.GetOrdinal("OrderID"));
			info.OrderName = reader.GetString(reader.GetOrdinal("OrderName"));
			info.KeyWord = reader.GetString(reader.GetOrdinal("KeyWord"));
			info.MaterialSheng = reader.GetString(reader.GetOrdinal("MaterialSheng"));
			info.MaterialShu = reader.GetString(reader.GetOrdinal("MaterialShu"));
			info.IsSpicy = reader.GetBoolean(reader.GetOrdinal("IsSpicy"));
			info.Stars = reader.GetInt16(reader.GetOrdinal("Stars"));
			info.FoodOnPlate = reader.GetString(reader.GetOrdinal("FoodOnPlate"));
			info.FoodEatable = reader.GetString(reader.GetOrdinal("FoodEatable"));
			HotPotList.Add(info);
		}
		db.CloseSqlConnection();
		
	}
	
	/// <summary>
	/// The table is always tb_jiaozi, and only the lock on orderID+1 is cleared. Stars stay
	/// unchanged.
	/// </summary>
	public static void UpdateData(int orderID)
	{
		
		
		// Copies the database just as the loaders do, so the update does not depend on any list
		// having been loaded.
		string DBPath = Application.persistentDataPath+"/"+"Game.db";
		if(!File.Exists(DBPath))
		{
			WWW loadDB = new WWW("jar:file://" + Application.dataPath + "!/assets/" + "Game.db");
			while (!loadDB.isDone) { }
			
			File.WriteAllBytes(DBPath,loadDB.bytes);
			
		}
		DbAccess db =new DbAccess("URI=file:" + DBPath );
		string tableName = "tb_jiaozi";
		
		
		int targetOrderID = orderID+1;
		
		// CookingInfoList is not reloaded, so CheckLock reports the old lock until
		// InitJiaoZiCookingInfoList runs again.
		db.ExecuteQuery("update "+tableName+" set Islock=0  where ID="+targetOrderID+string.Empty);
		db.CloseSqlConnection();
		
		
		
		
		
	}
	
	/// <summary>
	/// Replaces CookingInfoList with every tb_jiaozi row in ID order. The ID column is aliased to
	/// OrderID so the reader lookups can find it.
	/// </summary>
	public static void InitJiaoZiCookingInfoList()
	{
		string DBPath = Application.persistentDataPath+"/"+"Game.db";
		if(!File.Exists(DBPath))
		{
			WWW loadDB = new WWW("jar:file://" + Application.dataPath + "!/assets/" + "Game.db");
			while (!loadDB.isDone) { }
			
			File.WriteAllBytes(DBPath,loadDB.bytes);
			
		}
		DbAccess db =new DbAccess("URI=file:" + DBPath );
		CookingInfoList =new List<BaseData.CookingInfo>();
		SqliteDataReader reader = db.ExecuteQuery("select ID as OrderID,OrderName,Step1,Step2,Step3,Step4,Step5,Material,IsLock,Stars,FinalSprite from tb_jiaozi order by ID");
		while(reader.Read())
		{
			BaseData.CookingInfo info =new BaseData.CookingInfo();
			info.OrderID = reader.GetInt32(reader.GetOrdinal("OrderID"));
			info.OrderName = reader.GetString(reader.GetOrdinal("OrderName"));
			info.Step1 = reader.GetString(reader.GetOrdinal("Step1"));
			info.Step2 = reader.GetString(reader.GetOrdinal("Step2"));
			info.Step3 = reader.GetString(reader.GetOrdinal("Step3"));
			info.Step4 = reader.GetString(reader.GetOrdinal("Step4"));
			info.Step5 = reader.GetString(reader.GetOrdinal("Step5"));
			info.Material = reader.GetString(reader.GetOrdinal("Material"));
			info.IsLock = reader.GetBoolean(reader.GetOrdinal("IsLock"));
			info.Stars = reader.GetInt16(reader.GetOrdinal("Stars"));
			info.FinalSprite = reader.GetString(reader.GetOrdinal("FinalSprite"));

			CookingInfoList.Add(info);
		}
		db.CloseSqlConnection();
	}
	
	/// <summary>
	/// The gate is the static CurrentOrderID being below 3. The write goes through UpdateData, so
	/// it lands in tb_jiaozi.
	/// </summary>
	public static void UnlockJiaoZiNextLevel( int OrderID, int Stars)
	{
		
		
		// A CurrentOrderID of 1 or 2 lets the write through, while 3 or above makes the call do
		// nothing.
		if(CurrentOrderID<3)
		{
			UpdateData( OrderID   );
		}
		
		
		
		
	}
	
	public static string GetKaoYaIsLock()
	{
		// Returns "y" when no value has been stored yet.
		string isLock = PlayerPrefs.GetString("KaoYaLock","y");
		
		return isLock;
	}
	
	public static void SetKaoYaIsLock(string jiaoziLock)
	{
		
		PlayerPrefs.SetString("KaoYaLock",jiaoziLock);
		
	}

	/// <summary>
	/// Fills CookingObjectList from Step1 to Step5 of the first CookingInfoList row with this order
	/// ID, using stages 1 to 5. Any other stage, a step containing "done" in any letter case, or an
	/// empty step gives an empty list. A step of "a|b" gives objects a and b, and an empty piece
	/// between two bars is kept.
	/// </summary>
	public static void InitCookingObjectList(int orderID,int stage)
	{
		CookingObjectList = new List<BaseData.CookingObject>();
		
		string objString =string.Empty;
		// Needs a loader to have run and an entry with this ID, or indexing the empty result
		// throws.
		BaseData.CookingInfo info = CookingInfoList.Where(s=>s.OrderID == orderID).ToList()[0];
		if(stage == 1)
		{
			objString = info.Step1;
			
		}else if(stage == 2)
		{
			objString = info.Step2;
			
		}else if(stage == 3)
		{
			objString = info.Step3;
			
		}else if(stage == 4)
		{
			objString = info.Step4;
			
		}else if(stage ==5)
		{
			objString = info.Step5;
			
		}
		
		
		CookingObjectList.Clear();
		if(objString.ToLower().Contains("done")||string.IsNullOrEmpty(objString))
		{
			return;
		}
		
		string[] objs = objString.Split(new char[] { '|'});
		foreach(string s in objs)
		{
			BaseData.CookingObject obj =new BaseData.CookingObject();
			obj.ObjectName = s;
			CookingObjectList.Add(obj);
		}
	}
	

	public static bool CheckLock(int orderID)
	{
		// Searches whichever table was loaded last; an ID that is not there throws.
		BaseData.CookingInfo info = CookingInfoList.Where(s=>s.OrderID == orderID).ToList()[0];
		if(info.IsLock)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// Bands the distance in thirds of DistanceDemand. With 0.5, the cutoffs are about 0.167 and
	/// 0.333, so 0.1 scores 3, 0.2 scores 2 and 0.4 scores 1. A distance of 0 or less, or of
	/// DistanceDemand or more, returns 0.
	/// </summary>
	public static int CalculateScoreByDistance(float _distance ,  int piece)
	{
		
		int score=0;
		
		if(_distance >DistanceDemand*2/3f &&_distance<DistanceDemand)
		{
			score = 1;
			
		}else   if(_distance >DistanceDemand*1/3f &&_distance<DistanceDemand*2/3f)
		{
			score = 2;
			
			
		}	else   if(_distance >0 &&_distance<DistanceDemand*1/3f)
		{
			score = 3;
			
			
		}
		return score;
	}
	
	
	/// <summary>
	/// The score comes from FriedTimePass / TotalFriedTime: under a third gives 1, a third up to
	/// two thirds gives 2, and anything else gives 1. With a TotalFriedTime of 10 and 4 seconds
	/// passed, the fraction is 0.4, which scores 2. A TotalFriedTime of 0 yields Infinity or NaN,
	/// which also falls to the last branch and scores 1.
	/// </summary>
	public static int GetScoreByLevel(int level)
	{
		
		float percent = FriedTimePass/TotalFriedTime;
		
		Debug.Log(percent);
		int score=0;
		
		if(percent>=0/3f &&percent<1/3f)
		{
			score = 1;
			
		}else   if(percent>=1/3f &&percent<2/3f)
		{
			score = 2;
			
			
		}	else
		{
			score = 1;
			
			
		}
		return score;
	}

	/// <summary>
	/// Works like the jiaozi loader but reads tb_baozi into CookingInfoList, replacing whatever
	/// list was loaded before.
	/// </summary>
	public static void InitBaoZiCookingInfoList()
	{
		string DBPath = Application.persistentDataPath+"/"+"Game.db";
		if(!File.Exists(DBPath))
		{
			WWW loadDB = new WWW("jar:file://" + Application.dataPath + "!/assets/" + "Game.db");
			while (!loadDB.isDone) { }
			
			File.WriteAllBytes(DBPath,loadDB.bytes);
			
		}
		DbAccess db =new DbAccess("URI=file:" + DBPath );
		CookingInfoList =new List<BaseData.CookingInfo>();
		SqliteDataReader reader = db.ExecuteQuery("select ID as OrderID,OrderName,Step1,Step2,Step3,Step4,Step5,Material,IsLock,Stars,FinalSprite from tb_baozi order by ID");
		while(reader.Read())
		{
			BaseData.CookingInfo info =new BaseData.CookingInfo();
			info.OrderID = reader.GetInt32(reader.GetOrdinal("OrderID"));
			info.OrderName = reader.GetString(reader.GetOrdinal("OrderName"));
			info.Step1 = reader.GetString(reader.GetOrdinal("Step1"));
			info.Step2 = reader.GetString(reader.GetOrdinal("Step2"));
			info.Step3 = reader.GetString(reader.GetOrdinal("Step3"));
			info.Step4 = reader.GetString(reader.GetOrdinal("Step4"));
			info.Step5 = reader.GetString(reader.GetOrdinal("Step5"));
			info.Material = reader.GetString(reader.GetOrdinal("Material"));
			info.IsLock = reader.GetBoolean(reader.GetOrdinal("IsLock"));
			info.Stars = reader.GetInt16(reader.GetOrdinal("Stars"));
			info.FinalSprite = reader.GetString(reader.GetOrdinal("FinalSprite"));
			
			CookingInfoList.Add(info);
		}
		db.CloseSqlConnection();
	}
}
