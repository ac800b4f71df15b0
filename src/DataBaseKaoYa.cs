/*
 * Posts "UI_Loading_LoadFinish" at start without opening or seeding any database.
 */
using UnityEngine;
using Mono.Data.Sqlite;

public class DataBaseKaoYa : MonoBehaviour {

    DbAccess db = null;

    void Start () {

         NotificationCenter.DefaultCenter().PostNotification(this,"UI_Loading_LoadFinish");

    }
	
	void Update () {
	
	}


}
