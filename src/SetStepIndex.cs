/*
 * Copies the Inspector-set StepIndex into GameDataBurger.StepNumber when the object awakes.
 */
using UnityEngine;

public class SetStepIndex : MonoBehaviour 
{
	public int StepIndex = 1;
	
	void Awake() 
	{
		GameDataBurger.StepNumber = StepIndex;
	}
	
	void Update () 
	{
	}
}
