/*
 * Runs the timed cooking steps. The first cook notification shows the canvas and starts the clock,
 * and each cook notification raises the time bar by the tap count's share of the step's target.
 * When a step's time runs out, Update scores the step, tells the cook manager to move on, spawns
 * an expression and advances to the next step. A score notification sums the step scores into a 1
 * to 5 rating and asks the hearts to update.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_CookPercentage : MonoBehaviour
{

    private float CurrentSecondPassed;
    private bool pause = true;
    public float[] Seconds;
    public float[] CooksTimes;
    private int CurrentCookTimes;
    private int CurrentCookStep = 1;
    /// <summary>
    /// Indexed by CurrentCookStep, which starts at 1, so entry 0 is never written and stays 0.
    /// </summary>
    private int[] StepsScores = new int[4];//每个动画步骤的评分

    public GameObject GameExpression;
    public GameObject TimeBarMask;

    // Use this for initialization
    void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "UI_CookPercentage_UpdateCook");
        NotificationCenter.DefaultCenter().AddObserver(this, "UI_CookPercentage_UpdateScore");
    }

    void UI_CookPercentage_UpdateScore()
    {
        int Steps = 0;
        for (int i = 0; i < StepsScores.Length; i++)
        {
            Steps = Steps + StepsScores[i];
        }
        // Each step scores 1 to 3, so three steps sum to between 3 and 9; for example 2+3+2 = 7
        // gives 5, and 2+2+1 = 5 gives 3.
        if (Steps >= 7)
        {
            GameDataBurger.Step1Score = 5;
        }
        else if (Steps > 5 && Steps < 7)
        {
            GameDataBurger.Step1Score = 4;
        }
        else if (Steps > 4 && Steps <= 5)
        {
            GameDataBurger.Step1Score = 3;
        }
        else if (Steps > 3 && Steps <= 4)
        {
            GameDataBurger.Step1Score = 2;
        }
        else
        {
            GameDataBurger.Step1Score = 1;
        }

        NotificationCenter.DefaultCenter().PostNotification(this, "UI_Heart_UpdateHeart");
    }

    void UI_CookPercentage_UpdateCook()
    {
        if (!this.gameObject.GetComponentInChildren<Canvas>().enabled)
        {
            this.gameObject.GetComponentInChildren<Canvas>().enabled = true;
            pause = false;
        }
        CurrentCookTimes++;
        // Example: 6 taps against a target of 8 fill the bar to 0.75.
        float targetFill = CurrentCookTimes / CooksTimes[CurrentCookStep];
        TimeBarMask.GetComponent<Image>().fillAmount = targetFill;

    }

    void Update()
    {
        if (pause)
        {
            return;
        }

        CurrentSecondPassed += Time.deltaTime;
        if (CurrentSecondPassed > Seconds[CurrentCookStep])
        {
            pause = true;
            GameObject go = GameObject.Find("PancakeTuner");//删除多余的动画
            Destroy(go);
            this.gameObject.GetComponentInChildren<Canvas>().enabled = false;
            if (CurrentCookStep == 1)
            {
                NotificationCenter.DefaultCenter().PostNotification(this, "CookManger_Step5");
            }
            else if (CurrentCookStep == 2)
            {
                NotificationCenter.DefaultCenter().PostNotification(this, "CookManger_Step7");
            }
            else if (CurrentCookStep == 3)
            {
                NotificationCenter.DefaultCenter().PostNotification(this, "CookManger_Step9");
            }
            NotificationCenter.DefaultCenter().PostNotification(this, "CookingFood_ChangeSprite");
            CalculateScore();
            GameObject gameExpression = (GameObject)Instantiate(GameExpression);//播放表情
            gameExpression.name = gameExpression.name.Replace("(Clone)", string.Empty);//名字与克隆进行更改
            gameExpression.GetComponent<Expression>().SetExpression(StepsScores[CurrentCookStep]);
            CurrentCookStep++;
            // Clearing the clock and the tap count gives the next step a fresh start; pause stays
            // true until the next cook notification finds the canvas off and turns it back on.
            CurrentSecondPassed = 0;
            CurrentCookTimes = 0;
        }
    }

    void CalculateScore()
    {
        // Scoring uses the same count-to-target ratio as the bar: above 0.84 gives 1, below 0.65
        // gives 2, and 0.65 to 0.84 gives 3, so a ratio of 0.75 scores 3.
        float targetFill = CurrentCookTimes / CooksTimes[CurrentCookStep];
        if (targetFill > 0.84f)
        {
            StepsScores[CurrentCookStep] = 1;
        }
        else if (targetFill < 0.65f)
        {
            StepsScores[CurrentCookStep] = 2;
        }
        else
        {
            StepsScores[CurrentCookStep] = 3;
        }
    }

}
