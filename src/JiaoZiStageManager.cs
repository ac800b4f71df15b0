/*
 * Runs a staged cooking scene from GameData2. On start it builds the order's cooking data and
 * spawns the current stage's prefabs. When an "SM_LoadNextStage" notification arrives, a coroutine
 * clears the board, advances CurrentStageIndex and spawns the next stage's prefabs, or tells the
 * UI when no stage remains.
 */
using UnityEngine;
using System.Collections;
using BaseData;
using System.Collections.Generic;

public class JiaoZiStageManager : MonoBehaviour
{
	public AudioClip clipWhip;
	// Use this for initialization
	void Start ()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "SM_LoadNextStage");
		GameData2.InitJiaoZiCookingInfoList();
		SM_LoadCurrentStage();
	}
	private void SM_LoadCurrentStage() 
	{
		GameData2.InitCookingObjectList (GameData2.CurrentOrderID ,GameData2.CurrentStageIndex);
		
		foreach (BaseData.CookingObject cookingObject in GameData2.CookingObjectList)
		{
			GameObject _object = (GameObject)GameObject.Instantiate(Resources.Load(cookingObject.ObjectName));
			// Removes the "(Clone)" suffix so the instance carries the prefab's own name.
			_object.name = _object.name.Replace("(Clone)", string.Empty);
		}
	}
	private void SM_LoadNextStage()
	{
		StartCoroutine (SM_StartLoadNextStage ());
	}
	IEnumerator SM_StartLoadNextStage()
	{
		yield return new WaitForSeconds(1);
		//現在這盤放上的壽司個數
		GameData2.CurrnetSushiPiece = 0;
		if (clipWhip != null)
		{
			SoundManager.instance.PlaySingle(clipWhip);
		}
		GameObject[] thingsNeedToBeRemoved = GameObject.FindGameObjectsWithTag("Ingrediant");
		foreach (GameObject thing in thingsNeedToBeRemoved)
		{
			// Every "Ingrediant"-tagged object must have a Rigidbody2D. Each one is sent off to
			// the right, and the following one-second wait lets them leave before the next stage
			// spawns.
			thing.GetComponent<Rigidbody2D>().velocity = Vector2.right * 100;
		}
		yield return new WaitForSeconds(1);
		GameData2.CurrentStageIndex++;
		GameData2.InitCookingObjectList (GameData2.CurrentOrderID ,GameData2.CurrentStageIndex);

		// An empty list for the new index means the order is finished, and the loop below then
		// spawns nothing.
		if (GameData2.CookingObjectList.Count <= 0)
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "UI_CountDown_Hide");
			NotificationCenter.DefaultCenter().PostNotification(this, "UI_Next_Show");
		}
		foreach (BaseData.CookingObject cookingObject in GameData2.CookingObjectList)
		{
			GameObject _object = (GameObject)GameObject.Instantiate(Resources.Load(cookingObject.ObjectName));
			_object.name = _object.name.Replace("(Clone)", string.Empty);
		}
	}
	// Update is called once per frame
	void Update ()
	{
		
	}
}
