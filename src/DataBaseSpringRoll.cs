/*
 * Makes sure Game.db exists in the persistent data folder, copying it out of the packaged assets
 * on first run. It then creates tb_springroll, seeds three orders and posts
 * "UI_Loading_LoadFinish". The seeding uses "insert or ignore" on the ID primary key, so rows
 * already there keep their IsLock and Stars.
 */
using UnityEngine;
using System.IO;
using Mono.Data.Sqlite;

public class DataBaseSpringRoll : MonoBehaviour {

    DbAccess db = null;

    void Start () {

        string filepath;

        //datapath为 /data/date/packagename/files/Game.db 
        string datapath = Application.persistentDataPath + "/Game.db";
        if (!File.Exists(datapath))
        {
            // The jar:file URL with "!/assets/" reads from inside the Android package, and the
            // empty loop blocks until the read is done.
            WWW load = new WWW("jar:file://" + Application.dataPath + "!/assets/Game.db");
            while (!load.isDone) { }
            File.WriteAllBytes(datapath, load.bytes);
        }
        filepath = datapath;

        // This local db hides the field of the same name.
        DbAccess db = new DbAccess("URI=file:"+filepath); 

        db.ExecuteQuery("create table if not exists tb_springroll (ID INTEGER PRIMARY KEY, OrderName TEXT,Step1 TEXT,Step2 TEXT,Step3 TEXT,Step4 TEXT,Step5 TEXT,Step6 TEXT,Material TEXT,IsLock INTEGER,Stars INTEGER,FinalSprite TEXT)");

        // The insert names Step1 to Step5 but not Step6, so Step6 is left NULL. In rows 1 and 3,
        // Step4 chains four put-together objects. Row 2 puts that chain in Step2 and leaves Step3
        // to Step5 empty. Only row 1 has IsLock 0.
        db.ExecuteQuery("insert or ignore into tb_springroll (ID,OrderName,Step1,Step2,Step3,Step4,Step5,Material,IsLock,Stars,FinalSprite) values(1,'PorkScallion','BlenderBowlScallion|BlenderScallion|Scallion','SoySaurceBottle|SaltBottle|PlateFrom|PorkAddIngrediant|PickleManager','BlenderPork|BlenderBowlPork|Pork|PlateFrom','PutTogetherBowlPorkOne|PutTogetherBowlScallionOne|PutTogetherScoopOne|SpringRollOne1','','ScallionBall|PorkRoll',0,0,'SpringRollWrapper4')");
        db.ExecuteQuery("insert or ignore into tb_springroll (ID,OrderName,Step1,Step2,Step3,Step4,Step5,Material,IsLock,Stars,FinalSprite) values(2,'ShrimpCelery','BlenderBowlCelery|BlenderCelery|Celery','PutTogetherBowlShrimpTwo|PutTogetherBowlCeleryTwo|PutTogetherScoopTwo|SpringRollTwo1','','','','CeleryBall|BeefCubeBall',1,0,'SpringRollWrapper4')");
        db.ExecuteQuery("insert or ignore into tb_springroll (ID,OrderName,Step1,Step2,Step3,Step4,Step5,Material,IsLock,Stars,FinalSprite) values(3,'BeefMushroom','BlenderBowlMushroom|BlenderMushroom|Mushroom','SoySaurceBottle|SaltBottle|PlateFrom|BeefAddIngrediant|PickleManager','BlenderBeef|BlenderBowlBeef|Beef|PlateFrom','PutTogetherBowlBeefThree|PutTogetherBowlMushroomThree|PutTogetherScoopThree|SpringRollThree1','','MushroomBall|BeefCubeBall',1,0,'SpringRollWrapper4')");

        // The connection is closed before listeners are notified.
        db.CloseSqlConnection();

        NotificationCenter.DefaultCenter().PostNotification(this, "UI_Loading_LoadFinish");
    }

    void Update () {
	
	}
}
