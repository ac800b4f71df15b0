using UnityEngine;

public class SetRestaurantIndex : MonoBehaviour 
{
	public int RestaurantIndex = 1;
	// Use this for initialization
	void Awake() 
	{
		// Awake runs before any Start. Only GameDataBurger's index is set, not GameDataPizza's.
		GameDataBurger.CurrentRestaurantIndex = RestaurantIndex;
	}
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
