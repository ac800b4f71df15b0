/*
 * Makes sure Game.db exists in the persistent data folder, copying it out of the packaged assets
 * on first run. It then creates tb_hotpot and seeds fourteen rows, two for each of seven
 * ingredients, and posts "UI_Loading_LoadFinish" once the connection is closed. The seeding uses
 * "insert or ignore" on the ID primary key, so rows already present keep their Stars value.
 */
using UnityEngine;
using System.IO;
using Mono.Data.Sqlite;

public class DataBaseHotPot : MonoBehaviour {

    DbAccess db = null;

    void Start()
    {

        string filepath;

        //datapath为 /data/date/packagename/files/Game.db 
        string datapath = Application.persistentDataPath + "/Game.db";
        if (!File.Exists(datapath))
        {
            // The jar:file URL with "!/assets/" reads the database from inside the Android
            // package. The empty loop spins on the main thread until the whole file is read, and
            // only then are its bytes written out.
            WWW load = new WWW("jar:file://" + Application.dataPath + "!/assets/Game.db");
            while (!load.isDone) { }
            File.WriteAllBytes(datapath, load.bytes);
        }
        filepath = datapath;

        // This local db hides the field of the same name, so the field is never assigned.
        DbAccess db = new DbAccess("URI=file:" + filepath); 

        // KeyWord is declared without a type, which SQLite accepts and stores with no type
        // affinity, so values keep whatever type they are inserted with.
        db.ExecuteQuery("create table if not exists tb_hotpot (ID INTEGER PRIMARY KEY, OrderName TEXT,KeyWord,FoodOnPlate TEXT,MaterialSheng TEXT,MaterialShu TEXT,FoodEatable TEXT,IsSpicy INTEGER,Stars INTEGER)");

        // Rows come in pairs that share KeyWord, FoodOnPlate and the material and eatable names,
        // and differ only in OrderName and IsSpicy. Odd IDs are seeded with IsSpicy 0 and even IDs
        // with IsSpicy 1. Stars always starts at 0.
        db.ExecuteQuery("insert or ignore into tb_hotpot (ID,OrderName,KeyWord,FoodOnPlate,MaterialSheng,MaterialShu,FoodEatable,IsSpicy,Stars) values(1,'BaiCaiSpicy','BaiCai','BaiCai','BaiCaiSheng','BaiCaiShu','BaiCaiEatable',0,0)");
        db.ExecuteQuery("insert or ignore into tb_hotpot (ID,OrderName,KeyWord,FoodOnPlate,MaterialSheng,MaterialShu,FoodEatable,IsSpicy,Stars) values(2,'BaiCaiNormal','BaiCai','BaiCai','BaiCaiSheng','BaiCaiShu','BaiCaiEatable',1,0)");
        db.ExecuteQuery("insert or ignore into tb_hotpot (ID,OrderName,KeyWord,FoodOnPlate,MaterialSheng,MaterialShu,FoodEatable,IsSpicy,Stars) values(3,'MeetBallSpicy','MeetBall','MeetBall','MeetBallSheng','MeetBallShu','MeetBallEatable',0,0)");
        db.ExecuteQuery("insert or ignore into tb_hotpot (ID,OrderName,KeyWord,FoodOnPlate,MaterialSheng,MaterialShu,FoodEatable,IsSpicy,Stars) values(4,'MeetBallNormal','MeetBall','MeetBall','MeetBallSheng','MeetBallShu','MeetBallEatable',1,0)");
        db.ExecuteQuery("insert or ignore into tb_hotpot (ID,OrderName,KeyWord,FoodOnPlate,MaterialSheng,MaterialShu,FoodEatable,IsSpicy,Stars) values(5,'BeefSpicy','Beef','Beef','NiuRouSheng','NiuRouShu','BeefEatable',0,0)");
        db.ExecuteQuery("insert or ignore into tb_hotpot (ID,OrderName,KeyWord,FoodOnPlate,MaterialSheng,MaterialShu,FoodEatable,IsSpicy,Stars) values(6,'BeefNormal','Beef','Beef','NiuRouSheng','NiuRouShu','BeefEatable',1,0)");
        db.ExecuteQuery("insert or ignore into tb_hotpot (ID,OrderName,KeyWord,FoodOnPlate,MaterialSheng,MaterialShu,FoodEatable,IsSpicy,Stars) values(7,'ChickenSpicy','Chicken','Chicken','JiRou','JiRou','ChickenEatable',0,0)");
        db.ExecuteQuery("insert or ignore into tb_hotpot (ID,OrderName,KeyWord,FoodOnPlate,MaterialSheng,MaterialShu,FoodEatable,IsSpicy,Stars) values(8,'ChickenNormal','Chicken','Chicken','JiRou','JiRou','ChickenEatable',1,0)");
        db.ExecuteQuery("insert or ignore into tb_hotpot (ID,OrderName,KeyWord,FoodOnPlate,MaterialSheng,MaterialShu,FoodEatable,IsSpicy,Stars) values(9,'BambooShootsSpicy','BambooShoots','BambooShoots','ZhuSun1Sheng','ZhuSun1Shu','BambooShootsEatable',0,0)");
        db.ExecuteQuery("insert or ignore into tb_hotpot (ID,OrderName,KeyWord,FoodOnPlate,MaterialSheng,MaterialShu,FoodEatable,IsSpicy,Stars) values(10,'BambooShootsNormal','BambooShoots','BambooShoots','ZhuSun1Sheng','ZhuSun1Shu','BambooShootsEatable',1,0)");
        db.ExecuteQuery("insert or ignore into tb_hotpot (ID,OrderName,KeyWord,FoodOnPlate,MaterialSheng,MaterialShu,FoodEatable,IsSpicy,Stars) values(11,'FishSpicy','Fish','Fish','YuPianSheng','YuPianShu','FishEatable',0,0)");
        db.ExecuteQuery("insert or ignore into tb_hotpot (ID,OrderName,KeyWord,FoodOnPlate,MaterialSheng,MaterialShu,FoodEatable,IsSpicy,Stars) values(12,'FishNormal','Fish','Fish','YuPianSheng','YuPianShu','FishEatable',1,0)");
        db.ExecuteQuery("insert or ignore into tb_hotpot (ID,OrderName,KeyWord,FoodOnPlate,MaterialSheng,MaterialShu,FoodEatable,IsSpicy,Stars) values(13,'TofuSpicy','Tofu','Tofu','DouFuSheng','DouFuSheng','TofuEatable',0,0)");
        db.ExecuteQuery("insert or ignore into tb_hotpot (ID,OrderName,KeyWord,FoodOnPlate,MaterialSheng,MaterialShu,FoodEatable,IsSpicy,Stars) values(14,'TofuNormal','Tofu','Tofu','DouFuSheng','DouFuSheng','TofuEatable',1,0)");


        // Closing before posting means listeners that read the table see the finished rows.
        db.CloseSqlConnection();

        NotificationCenter.DefaultCenter().PostNotification(this, "UI_Loading_LoadFinish");

    }

    void Update()
    {

    }
}
