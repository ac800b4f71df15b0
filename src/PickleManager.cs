/*
 * Switches on the sauce bottle's MovingObject component on request. Start finds both bottles by
 * their Inspector-set names, and a later "PickleManager_EnableSoySause" notification enables the
 * sauce bottle and tells listeners its name and the "AddSause" action.
 */
using UnityEngine;


public class PickleManager : MonoBehaviour 
{
	public string strSaltBottle;
	public string strSauseBottle;
	
	GameObject goSaltBottle;
	GameObject goSauseBottle;
	
	void Awake()
	{

		NotificationCenter.DefaultCenter().AddObserver(this, "PickleManager_EnableSoySause");
	}
	
	void Start()
	{

		goSaltBottle = GameObject.Find(strSaltBottle);
		goSauseBottle = GameObject.Find(strSauseBottle);
	}
	
	public void PickleManager_EnableSoySause()
	{
		goSauseBottle.GetComponent<MovingObject>().enabled = true;

		NotificationCenter.DefaultCenter().PostNotification(this, "StaticObject_RereshWhoTouchMe",goSauseBottle.name);
		NotificationCenter.DefaultCenter().PostNotification(this, "MeetAddIngrediant_RefreshActionName","AddSause");
	}
	
			
	// Update is called once per frame
	void Update () 
	{
	}
}
