/*
 * Runs the customer's arrival. A walking figure is spawned off-screen. When the
 * CharactorCreator_CreateSit notification arrives, the walker is replaced by a seated figure, and
 * 0.8 seconds later the menu UI is told to start.
 */
using UnityEngine;
using System.Collections;

public class BurgerRestaurantCharactorCreator : MonoBehaviour {

	public float WalkingYPos;
	public GameObject[] CharactorsWalking;
	public float SittingYPos;
	public GameObject[] CharactorSitting;
	GameObject goWalking;
	
	// Use this for initialization
	void Start () 
	{
		// x = -13 is the point CharactorWalkToTable walks from. The walking and sitting arrays
		// share one character index, so their orders must match.
		goWalking = Instantiate(CharactorsWalking[GameDataPizza.CurrentCharactorIndex], new Vector3(-13, WalkingYPos, -3), Quaternion.identity)as GameObject;
		
		NotificationCenter.DefaultCenter().AddObserver(this, "CharactorCreator_CreateSit");
	}
	
	void CharactorCreator_CreateSit()
	{
		Destroy(goWalking);
		Instantiate(CharactorSitting[GameDataPizza.CurrentCharactorIndex], new Vector3(gameObject.transform.position.x, SittingYPos, gameObject.transform.position.z), Quaternion.identity);
		StartCoroutine(StartShowMenu());
	}
	
	IEnumerator StartShowMenu()
	{
		yield return new WaitForSeconds(.8f);
		NotificationCenter.DefaultCenter().PostNotification(this, "UI_Menu_Init");
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
