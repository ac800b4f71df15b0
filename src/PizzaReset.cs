/*
 * Resets the shared GameDataPizza values for a fresh game when this object starts. FlavorID,
 * PizzaHeartStep, both stick stages and every BBQ ingredient field go to 1, and all other values
 * go to 0.
 */
using UnityEngine;
using AssemblyCSharp;

public class PizzaReset : MonoBehaviour {


	// Use this for initialization
	void Start () {
	    GameDataPizza.FlavorID = 1;
        GameDataPizza.PizzaStep1Score = 0;
        GameDataPizza.PizzaStep2Score = 0;
        GameDataPizza.PizzaStep3Score = 0;
        GameDataPizza.PizzaHeartStep = 1;
        GameDataPizza.PizzaStep = 0;
        GameDataPizza.TotalPizzaDistance = 0f;
		GameDataPizza.Step1Count = 0;
		GameDataPizza.Step2Count = 0;
        GameDataPizza.RightFoodTime = 0;
        GameDataPizza.OvenSeconds = 0;

        GameDataPizza.FlavorID = 1;
        GameDataPizza.BBQ1Ingrediant1 = 1;
        GameDataPizza.BBQ1Ingrediant2 = 1;
        GameDataPizza.BBQ1Ingrediant3 = 1;
        GameDataPizza.BBQ1Ingrediant4 = 1;
        GameDataPizza.BBQ2Ingrediant1 = 1;
        GameDataPizza.BBQ2Ingrediant2 = 1;
        GameDataPizza.BBQ2Ingrediant3 = 1;
        GameDataPizza.BBQ2Ingrediant4 = 1;

		// Both stick stages start at 1, like PizzaHeartStep, while PizzaStep and the stab tallies
		// start at 0.
		GameDataPizza.Stick1Stage = 1;
        GameDataPizza.Stick2Stage = 1;
        GameDataPizza.StabCorrectTimes = 0;
        GameDataPizza.StabTrailTimes = 0;
        GameDataPizza.StabTimes = 0;
        GameDataPizza.Coins = 0;
	}

	// Update is called once per frame
	void Update () {

	}
}
