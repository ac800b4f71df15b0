/*
 * Makes sure Game.db exists in the persistent data folder, copying it out of the packaged assets
 * on first run. It then creates tb_jiaozi, seeds three orders and posts "UI_Loading_LoadFinish".
 * The table has the same column layout as tb_baozi. The seeding uses "insert or ignore" on the ID
 * primary key, so existing rows keep their IsLock and Stars.
 */
using UnityEngine;
using System.IO;
using Mono.Data.Sqlite;

public class DataBaseJiaoZi : MonoBehaviour {

    DbAccess db = null;

    void Start()
    {

        string filepath;

        //datapath为 /data/date/packagename/files/Game.db 
        string datapath = Application.persistentDataPath + "/Game.db";
        if (!File.Exists(datapath))
        {
            // The jar:file URL with "!/assets/" reads from inside the Android package, and the
            // empty loop blocks until the bytes are available.
            WWW load = new WWW("jar:file://" + Application.dataPath + "!/assets/Game.db");
            while (!load.isDone) { }
            File.WriteAllBytes(datapath, load.bytes);
        }
        filepath = datapath;

        // This local db hides the field of the same name, so the field stays null.
        DbAccess db = new DbAccess("URI=file:" + filepath); 

        db.ExecuteQuery("create table if not exists tb_jiaozi (ID INTEGER PRIMARY KEY, OrderName TEXT,Step1 TEXT,Step2 TEXT,Step3 TEXT,Step4 TEXT,Step5 TEXT,Step6 TEXT,Material TEXT,IsLock INTEGER,Stars INTEGER,FinalSprite TEXT)");

        // Steps list '|'-separated object names, and Step5 and Step6 are left empty. Row 1 uses
        // FinalSprite JiaoZiPi4 and IsLock 0. Rows 2 and 3 use JiaoZiPi5 and IsLock 1.
        db.ExecuteQuery("insert or ignore into tb_jiaozi (ID,OrderName,Step1,Step2,Step3,Step4,Step5,Step6,Material,IsLock,Stars,FinalSprite) values(1,'PorkScallion','BlenderBowlScallion|BlenderScallion|Scallion','SoySaurceBottle|SaltBottle|PlateFrom|PorkAddIngrediant|PickleManager','BlenderPork|BlenderBowlPork|Pork|PlateFrom','PutTogetherJiaoZiBowlOne|PutTogetherJiaoZiScoopOne|JiaoZiOne1','','','ScallionBall|PorkRoll',0,0,'JiaoZiPi4')");
        db.ExecuteQuery("insert or ignore into tb_jiaozi (ID,OrderName,Step1,Step2,Step3,Step4,Step5,Step6,Material,IsLock,Stars,FinalSprite) values(2,'BeefCarot','BlenderBowlCarot|BlenderCarot|Carot','SoySaurceBottle|SaltBottle|PlateFrom|BeefAddIngrediant|PickleManager','BlenderBeef|BlenderBowlBeef|BeefDumpling|PlateFrom','PutTogetherJiaoZiBowlTwo|PutTogetherJiaoZiScoopTwo|JiaoZiTwo1','','','ScallionBall|PorkRoll',1,0,'JiaoZiPi5')");
        db.ExecuteQuery("insert or ignore into tb_jiaozi (ID,OrderName,Step1,Step2,Step3,Step4,Step5,Step6,Material,IsLock,Stars,FinalSprite) values(3,'BeefMaize','BlenderBowlMaize|BlenderMaize|Maize','SoySaurceBottle|SaltBottle|PlateFrom|BeefAddIngrediant|PickleManager','BlenderBeef|BlenderBowlBeef|BeefDumpling|PlateFrom','PutTogetherJiaoZiBowlThree|PutTogetherJiaoZiScoopThree|JiaoZiThree1','','','MushroomBall|BeefCubeBall',1,0,'JiaoZiPi5')");

        // The connection is closed before the notification is posted.
        db.CloseSqlConnection();

        NotificationCenter.DefaultCenter().PostNotification(this, "UI_Loading_LoadFinish");

    }

    void Update()
    {

    }
}
