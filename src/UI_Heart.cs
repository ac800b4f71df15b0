/*
 * Shows three heart bars for the step scores. In the Pizza app, Start sets each heart's fill to
 * its step score over GameDataPizza.TotalScore. Each update notification spawns a score popup and
 * fills the heart chosen by PizzaHeartStep up to its new level. The other two notifications only
 * hide or show the canvas.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UI_Heart : MonoBehaviour {

    public GameObject Heart1Content;
    public GameObject Heart2Content;
    public GameObject Heart3Content;

    // Use this for initialization
    void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "UI_Heart_UpdateHeart");
        NotificationCenter.DefaultCenter().AddObserver(this, "UI_Heart_HideCanvas");
        NotificationCenter.DefaultCenter().AddObserver(this, "UI_Heart_ShowCanvas");
    }

    void Start()
	{
		if(GameDataPizza.AppName == "Pizza"){
			Image img = Heart1Content.GetComponent<Image>();
			img.fillAmount = GameDataPizza.PizzaStep1Score/GameDataPizza.TotalScore;
			
			img = Heart2Content.GetComponent<Image>();
			img.fillAmount = GameDataPizza.PizzaStep2Score/GameDataPizza.TotalScore;
			
			img = Heart3Content.GetComponent<Image>();
			img.fillAmount = GameDataPizza.PizzaStep3Score/GameDataPizza.TotalScore;
		}
    }

    void UI_Heart_HideCanvas()
    {
        this.gameObject.GetComponentInChildren<Canvas>().enabled = false;
    }
    void UI_Heart_ShowCanvas()
    {
        this.gameObject.GetComponentInChildren<Canvas>().enabled = true;
    }

    void UI_Heart_UpdateHeart()
    {
        //更新 心型的评分星
        StartCoroutine(UpdateHeart());
    }

    IEnumerator UpdateHeart()
    {
        Image imgFill;
        int score;

        // Steps 1 to 3 pick their own heart; any other value falls back to heart 3.
        switch (GameDataPizza.PizzaHeartStep)
        {
            case 1:
                imgFill = Heart1Content.GetComponent<Image>();
                score = GameDataPizza.PizzaStep1Score;
                break;
            case 2:
                imgFill = Heart2Content.GetComponent<Image>();
                score = GameDataPizza.PizzaStep2Score;
                break;
            case 3:
                imgFill = Heart3Content.GetComponent<Image>();
                score = GameDataPizza.PizzaStep3Score;
                break;
            default:
                imgFill = Heart3Content.GetComponent<Image>();
                score = GameDataPizza.PizzaStep3Score;
                break;
        }

        //增加分数动画
        Vector3 posAddScore = new Vector3(0, 0, -9);
        // The popup prefab is loaded by name from Resources and placed at z -9, and the clone
        // suffix is stripped from its name.
        GameObject go = (GameObject)Instantiate(Resources.Load("AddScore2"), posAddScore, Quaternion.identity);
        go.name = go.name.Replace("(Clone)", string.Empty);
        go.GetComponent<AddScore2>().SetScore(score);

        //进度条动画
        float currentFill = imgFill.fillAmount;
        float targetFill = score / GameDataPizza.TotalScore;

        // The fill rises by 0.02 every 0.07 seconds, so going from 0 to 0.5 takes about 25 steps,
        // near 1.8 seconds; if the bar is already above the target, nothing changes.
        for (float f = currentFill; f <= targetFill; f += 0.02f)
        {
            yield return new WaitForSeconds(0.07f);
            imgFill.fillAmount = f;

        }
        yield return null;
    }
    // Update is called once per frame
    void Update()
    {

    }
}
