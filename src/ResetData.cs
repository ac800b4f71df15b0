/*
 * Resets shared GameDataBurger state when its scene starts: flavor, coins and step number go to 0,
 * the four step choices to 1, and three step scores to 0.
 */
using UnityEngine;

public class ResetData : MonoBehaviour 
{
	void Start () 
	{
		ResetGameData();
	}

	private void ResetGameData()
	{
		// 恢复到初始顾客
		GameDataBurger.FlavorID = 0;

		GameDataBurger.Coins = 0;

		// 恢复进度
		GameDataBurger.StepNumber = 0;

		// 恢复做饼选项
		GameDataBurger.Step1Choice = 1;
		GameDataBurger.Step2Choice = 1;
		GameDataBurger.Step3Choice = 1;
		GameDataBurger.Step4Choice = 1;

		// 恢复做饼分数
		GameDataBurger.Step1Score = 0;
		GameDataBurger.Step2Score = 0;
		GameDataBurger.Step3Score = 0;
	}

	void Update () 
	{
		
	}

}
