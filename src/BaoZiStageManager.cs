/*
 * Spawns the objects for the current stage of a cooking order and, when the "SM_LoadNextStage"
 * notification arrives, clears the scene and moves on to the next stage. Start registers the
 * observer and fills GameData2's cooking info before the first load. Every load rebuilds
 * GameData2.CookingObjectList from CurrentOrderID and CurrentStageIndex, and then instantiates
 * each entry's ObjectName from Resources.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BaoZiStageManager : MonoBehaviour {

    public AudioClip clipWhip;

    void Start () {

        NotificationCenter.DefaultCenter().AddObserver(this, "SM_LoadNextStage");
        GameData2.InitBaoZiCookingInfoList();

        SM_LoadCurrentStage();  

	}
	
	void Update () {
	
	}

    private void SM_LoadCurrentStage() {

        GameData2.InitCookingObjectList(GameData2.CurrentOrderID, GameData2.CurrentStageIndex);
        foreach (BaseData.CookingObject obj in GameData2.CookingObjectList)
        {
            GameObject item = (GameObject)Instantiate(Resources.Load(obj.ObjectName));
            // Unity names an instance after its source with "(Clone)" appended, so removing it
            // makes the scene name equal to ObjectName.
            item.name = item.name.Replace("(Clone)", string.Empty);
        }
    }

    private void SM_LoadNextStage() {

        StartCoroutine(SM_StartLoadNextStage());
    }

    IEnumerator SM_StartLoadNextStage() {

        yield return new WaitForSeconds(1f);

        GameData2.CurrnetSushiPiece = 0;

        if (clipWhip != null )
        {
            SoundManager.instance.PlaySingle(clipWhip);
        }

        // Each object tagged "Ingrediant" must carry a Rigidbody2D, because the loop below sets
        // its velocity to 100 units per second to the right.
        GameObject[] thingsNeedToBeRemoved = GameObject.FindGameObjectsWithTag("Ingrediant");
        foreach (GameObject item in thingsNeedToBeRemoved) {
            item.GetComponent<Rigidbody2D>().velocity = Vector3.right * 100f;
        }
        
        yield return new WaitForSeconds(1f);


        GameData2.CurrentStageIndex++;

        GameData2.InitCookingObjectList(GameData2.CurrentOrderID, GameData2.CurrentStageIndex);

        // An empty list means the order has no further stage, so the UI is told to hide the
        // countdown and show the next control instead of spawning anything.
        if (GameData2.CookingObjectList.Count <= 0) {

            NotificationCenter.DefaultCenter().PostNotification(this, "UI_CountDown_Hide");
            NotificationCenter.DefaultCenter().PostNotification(this, "UI_Next_Show");
        }

        foreach (BaseData.CookingObject obj in GameData2.CookingObjectList)
        {
            GameObject item = (GameObject)Instantiate(Resources.Load(obj.ObjectName));
            item.name = item.name.Replace("(Clone)", string.Empty);
        }
    }

}
