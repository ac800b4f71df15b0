/*
 * Makes sure Game.db exists in the persistent data folder, copying it out of the packaged assets
 * on first run. It then creates tb_baozi, seeds three orders and posts "UI_Loading_LoadFinish".
 * The seeding uses "insert or ignore" keyed on the ID primary key, so later runs leave existing
 * rows, with their IsLock and Stars, unchanged.
 */
using UnityEngine;
using System.IO;
using Mono.Data.Sqlite;

public class DataBaseBaoZi : MonoBehaviour {

    DbAccess db = null;

    void Start () {

        string filepath;

        //datapath为 /data/date/packagename/files/Game.db 
        string datapath = Application.persistentDataPath + "/Game.db";
        if (!File.Exists(datapath))
        {
            // The jar:file URL with "!/assets/" points inside the Android package, and the empty
            // loop blocks the main thread until the read completes.
            WWW load = new WWW("jar:file://" + Application.dataPath + "!/assets/Game.db");
            while (!load.isDone) { }
            File.WriteAllBytes(datapath, load.bytes);


        }
        filepath = datapath;

        // This local db hides the field of the same name, so the field stays null.
        DbAccess db = new DbAccess("URI=file:"+filepath); 

        db.ExecuteQuery("create table if not exists tb_baozi (ID INTEGER PRIMARY KEY, OrderName TEXT,Step1 TEXT,Step2 TEXT,Step3 TEXT,Step4 TEXT,Step5 TEXT,Step6 TEXT,Material TEXT,IsLock INTEGER,Stars INTEGER,FinalSprite TEXT)");

        // Each Step column holds object names separated by '|', and an empty string marks an
        // unused step. Row 1 is seeded with IsLock 0 and rows 2 and 3 with IsLock 1.
        db.ExecuteQuery("insert or ignore into tb_baozi (ID,OrderName,Step1,Step2,Step3,Step4,Step5,Step6,Material,IsLock,Stars,FinalSprite) values(1,'PorkScallion','BlenderBowlScallion|BlenderScallion|Scallion','SoySaurceBottle|SaltBottle|PlateFrom|PorkAddIngrediant|PickleManager','BlenderPork|BlenderBowlPork|Pork|PlateFrom','PutTogetherBaoZiBowlOne|PutTogetherBaoZiScoopOne|BaoZiOne1','','','ScallionBall|PorkRoll',0,0,'SpringRollWrapper4')");
        db.ExecuteQuery("insert or ignore into tb_baozi (ID,OrderName,Step1,Step2,Step3,Step4,Step5,Step6,Material,IsLock,Stars,FinalSprite) values(2,'BeefCarot','BlenderBowlCarot|BlenderCarot|Carot','SoySaurceBottle|SaltBottle|PlateFrom|BeefAddIngrediant|PickleManager','BlenderBeef|BlenderBowlBeef|BeefDumpling|PlateFrom','PutTogetherBaoZiBowlTwo|PutTogetherBaoZiScoopTwo|BaoZiTwo1','','','ScallionBall|PorkRoll',1,0,'SpringRollWrapper4')");
        db.ExecuteQuery("insert or ignore into tb_baozi (ID,OrderName,Step1,Step2,Step3,Step4,Step5,Step6,Material,IsLock,Stars,FinalSprite) values(3,'BeefMaize','BlenderBowlMaize|BlenderMaize|Maize','SoySaurceBottle|SaltBottle|PlateFrom|BeefAddIngrediant|PickleManager','BlenderBeef|BlenderBowlBeef|BeefDumpling|PlateFrom','PutTogetherBaoZiBowlThree|PutTogetherBaoZiScoopThree|BaoZiThree1','','','MushroomBall|BeefCubeBall',1,0,'SpringRollWrapper4')");

        // The connection is closed before the notification so that whoever handles it can open the
        // same file.
        db.CloseSqlConnection();

        NotificationCenter.DefaultCenter().PostNotification(this,"UI_Loading_LoadFinish");

    }
	
	void Update () {
	
	}
}
