/*
 * Holds the static state of a cooking round for the spring roll and baozi restaurants, and moves
 * it between the SQLite file Game.db, PlayerPrefs and the scenes. An Init*CookingInfoList call
 * loads one table's order rows into CookingInfoList. InitCookingObjectList and CheckLock then
 * search that list, so a loader must run first, and the last one run decides which table is
 * searched. UpdateData writes an unlock and a star count back to the database, and CalculateStars
 * turns the piece distances and fry level into star ratings. The MonoBehaviour part keeps a single
 * instance alive across scene loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System.Linq;

using System.IO;
using System.Data;

public class GameData : MonoBehaviour {
	/// <summary>
	/// Holds one entry per '|'-separated name in the current step string and is rebuilt on each
	/// InitCookingObjectList call.
	/// </summary>
	public static IList<BaseData.CookingObject> CookingObjectList;
	/// <summary>
	/// Rows of whichever table InitSpringRollCookingInfoList or InitBaoZiCookingInfoList loaded
	/// last, in ID order; null until one of them runs.
	/// </summary>
	public static IList<BaseData.CookingInfo> CookingInfoList;

	/// <summary>
	/// Distance at which a piece scores nothing in CalculateStars: a distance of 0 gives the full
	/// score, 0.5 gives 0, and anything beyond gives a negative score.
	/// </summary>
	public const float DistanceDemand = 0.5f;
	public const int BestFriedLevel = 7;
	
	public static float BestFriedTime;
	public static Vector3 Piece1Pos1;
	public static Vector3 Piece2Pos1;
	public static Vector3 Piece1Pos2;
	public static Vector3 Piece2Pos2;
	public static Vector3 Piece3Pos1;
	public static Vector3 Piece3Pos2;
	/// <summary>
	/// Read by CalculateStars as the offset of each piece; a lower value scores higher.
	/// </summary>
	public static float Piece1Distance;
	public static float Piece2Distance;
	public static float Piece3Distance;
	public static int RestaurantIndex =2;
	public static bool FirstTimeEnter =true;
	public static bool IsTips =true;
	
	public static int FillIndex =1;
	public static int CurrnetSushiPiece =0;
	
	public static int CurrentOrderID =1;
	public static int CurrentStageIndex =4;
	public static int CurrentCharactorIndex =1;
	
	public static float SecondsPassed =0;
	public static float SecondsThisRound =100;
	public static float TotalFriedTime =7;
	public static float FriedTimePass =0;
	public static float AverageDistance =0.5f;
	
	/// <summary>
	/// Passed to GetScoreFromLevel when CalculateStars runs with FriedType.HaveFried.
	/// </summary>
	public static int SpringRollFriedLevel =0;
	/// <summary>
	/// Overall rating that CalculateStars writes from the mean of the two piece scores.
	/// </summary>
	public static int StarsTotal= 3;



	/// <summary>
	/// Set by the first Awake; any later copy destroys its own GameObject.
	/// </summary>
	public static GameData instance = null;

	public static int Coins =0;
	/// <summary>
	/// Per-piece ratings from 1 to 3, written by CalculateStars.
	/// </summary>
	public static int Piece1Star=0;
	public static int Piece2Star=0;

	//偷瞄按钮的tip 位置
	public static Vector3[] tipsPoses =new Vector3[]{new Vector3(-6.19f, 3.11f,-8), new Vector3(4.8f, 0f, -8), new Vector3(-6.19f, -2.75f, -8)};

	public static int CurrentProgressIndex = 0;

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
	/// Chooses the formula in CalculateStars: HaveFried halves the weight of the distance part and
	/// adds a fry score.
	/// </summary>
	public enum  FriedType{
		
		HaveFried =0,
		DontHaveFried =1
	};

	
	
	/// <summary>
	/// Fills CookingObjectList from the step string of the first CookingInfoList row with this
	/// order ID. Stages 1 to 5 pick Step1 to Step5; any other stage leaves the string empty, so the
	/// list stays empty. For example, a Step2 of "a|b" with stage 2 gives two objects named a and
	/// b.
	/// </summary>
	public static void InitCookingObjectList(int orderID,int stage)
	{
		CookingObjectList = new List<BaseData.CookingObject>();
		
		string objString =string.Empty;
		// Needs a loaded CookingInfoList that contains this ID, or indexing the empty result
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
		// A step that contains "done" in any letter case, or an empty step, leaves the list empty.
		if(objString.ToLower().Contains("done")||string.IsNullOrEmpty(objString))
		{
			return;
		}
		
		// Split keeps empty pieces, so "a||b" yields three objects, the middle one with an empty
		// name.
		string[] objs = objString.Split(new char[] { '|'});
		foreach(string s in objs)
		{
			BaseData.CookingObject obj =new BaseData.CookingObject();
			obj.ObjectName = s;
			CookingObjectList.Add(obj);
		}
	}
	
	
	/// <summary>
	/// Refreshes the static Coins from PlayerPrefs, using 0 when the key is absent.
	/// </summary>
	public static int GetCoins()
	{
		Coins = PlayerPrefs.GetInt("Coins",0);
		return Coins;
	}
	
	/// <summary>
	/// Writes only to PlayerPrefs; the static Coins keeps its old value until GetCoins runs again.
	/// </summary>
	public static void SetCoins(int coins)
	{
		PlayerPrefs.SetInt("Coins",coins);
	}
	
	public static string GetBaoZiIsLock()
	{
		// Returns "y" when no value has been stored yet.
		string isLock = PlayerPrefs.GetString("BaoZiLock","y");
		
		return isLock;
	}
	
	public static void SetBaoZiIsLock(string baoziLock)
	{
		
		PlayerPrefs.SetString("BaoZiLock",baoziLock);
		
	}
	
	/// <summary>
	/// Looks up the first row with this ID in whichever table was loaded last; an ID that is not
	/// there throws.
	/// </summary>
	public static bool CheckLock(int orderID)
	{
		BaseData.CookingInfo info = CookingInfoList.Where(s=>s.OrderID == orderID).ToList()[0];
		if(info.IsLock)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// The gate reads the static CurrentOrderID, not the OrderID parameter. Inside this method, the
	/// RestaurantIndex parameter hides the static field of the same name.
	/// </summary>
	public static void UnlockNextLevel(int RestaurantIndex,int OrderID, int Stars)
	{
		
		
		if(CurrentOrderID<3)
		{
			UpdateData(RestaurantIndex, OrderID ,  Stars);
		}
		
		
		
		
	}
	
	/// <summary>
	/// Clears the lock on row orderID+1 and stores the stars there. The table is tb_springroll when
	/// restaurantIndex is 0 and tb_baozi for any other value. For orderID 2 the update hits ID 3.
	/// CookingInfoList is not reloaded, so CheckLock reports the old lock until a loader runs
	/// again.
	/// </summary>
	public static void UpdateData(int restaurantIndex, int orderID,int stars)
	{
		
		
		string DBPath = Application.persistentDataPath+"/"+"Game.db";
		// On first run the database is copied from the Android package's assets into
		// persistentDataPath. The empty loop spins until the read completes, so the bytes are
		// whole before they are written.
		if(!File.Exists(DBPath))
		{
			WWW loadDB = new WWW("jar:file://" + Application.dataPath + "!/assets/" + "Game.db");
			while (!loadDB.isDone) { }
			
			File.WriteAllBytes(DBPath,loadDB.bytes);
			
		}
		DbAccess db =new DbAccess("URI=file:" + DBPath );
		string tableName;
		if(restaurantIndex ==0)
		{
			tableName = "tb_springroll";
			
		}else
		{
			tableName = "tb_baozi";
		}
		
		int targetOrderID = orderID+1;
		
		db.ExecuteQuery("update "+tableName+" set Islock=0,Stars="+stars+"   where ID="+targetOrderID+string.Empty);
		db.CloseSqlConnection();

		

		
	}
	
	
	/// <summary>
	/// Replaces CookingInfoList with every tb_springroll row in ID order. The ID column is aliased
	/// to OrderID so the reader lookups can find it.
	/// </summary>
	public static void InitSpringRollCookingInfoList()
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
		SqliteDataReader reader = db.ExecuteQuery("select ID as OrderID,OrderName,Step1,Step2,Step3,Step4,Step5,Material,IsLock,Stars,FinalSprite from tb_springroll  order by ID");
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
	/// Works like the spring roll loader but reads tb_baozi, replacing whatever list was loaded
	/// before.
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
	
	
	
	
	
	/// <summary>
	/// Scores each of two pieces and maps each score, and their mean, to stars: 70 or more gives 3,
	/// 40 up to 70 gives 2, and below 40 gives 1. Without frying, a piece scores (0.5 - distance) /
	/// 0.5 * 100, so a distance of 0.1 scores 80. With frying, the distance part is scaled by 50
	/// and GetScoreFromLevel(SpringRollFriedLevel) is added, so a distance of 0.1 at level 4 scores
	/// 40 + 50 = 90.
	/// </summary>
	public static void CalculateStars(FriedType friedType)
	{
		
		
		float totalscore;
		float firstPieceScore =0;
		if( friedType == FriedType.DontHaveFried)
		{
			totalscore = (DistanceDemand -Piece1Distance) /(DistanceDemand)*100;
			firstPieceScore = totalscore;
		}else if( friedType == FriedType.HaveFried)
		{
			totalscore = (DistanceDemand -Piece1Distance) /(DistanceDemand)*50;
			float frieScore = GetScoreFromLevel(SpringRollFriedLevel);
			firstPieceScore =totalscore+frieScore;
		}
		float secondPieceScore =0;

		if( friedType == FriedType.DontHaveFried)
		{
			totalscore = (DistanceDemand -Piece2Distance) /(DistanceDemand )*100;
			secondPieceScore = totalscore;
		}else if( friedType == FriedType.HaveFried)
		{
			totalscore = (DistanceDemand -Piece2Distance) /(DistanceDemand )*50;
			float frieScore = GetScoreFromLevel(SpringRollFriedLevel);
			secondPieceScore =totalscore+frieScore;
		}
		// Both pieces use the same fry level, so frying shifts the two scores by the same amount.
		float avrage =(firstPieceScore+ secondPieceScore)/2;
		if(firstPieceScore>=70)
		{
			Piece1Star = 3;
			
		}else if(firstPieceScore>=40&&firstPieceScore<70)
		{
			
			Piece1Star = 2;
		}
		else if(firstPieceScore<40)
		{
			
			Piece1Star = 1;
			
		}else{
			Piece1Star = 0;
		}
		
		if(secondPieceScore>=70)
		{
			Piece2Star = 3;
			
		}else if(secondPieceScore>=40&&secondPieceScore<70)
		{
			
			Piece2Star = 2;
			
		}else if(secondPieceScore<40)
		{
			Piece2Star = 1;
			
		}else{
			Piece2Star = 0;
		}
		
		if(avrage>=70)
		{
			StarsTotal = 3;
			
		}else if(avrage>=40&&avrage<70)
		{
			
			StarsTotal = 2;
			
		}else if(avrage<40)
		{
			StarsTotal = 1;
			
		}else{
			StarsTotal = 0;
		}
		
	}
	
	/// <summary>
	/// The score rises by 10 from 10 at level 0 to a peak of 50 at level 4, falls back to 10 at
	/// level 8, and is 5 at level 9. Levels outside 0 to 9 score 0.
	/// </summary>
	public static float GetScoreFromLevel(int level)
	{
		float scoreReturn =0f;
		switch (level)
		{
		case 0:
			scoreReturn =10f;
			break;
		case 1:
			scoreReturn =20f;
			break;
		case 2:
			scoreReturn =30f;
			break;
		case 3:
			scoreReturn =40f;
			break;
		case 4:
			scoreReturn =50f;
			break;
		case 5:
			scoreReturn =40f;
			break;
		case 6:
			scoreReturn =30f;
			break;
		case 7:
			scoreReturn =20f;
			break;
		case 8:
			scoreReturn =10f;
			break;
		case 9:
			scoreReturn =5f;
			break;
			
		}
		return scoreReturn;
		
	}
}
