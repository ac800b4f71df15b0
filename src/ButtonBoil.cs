/*
 * Serves as the pot's stop button. It lights up when a pot starts boiling, and a click on it while
 * lit posts the interrupt for the pot named by GameData2.CurrentSide. When the pot's countdown
 * ends, ButtonBoil_TurnItOff scores the cooking by how much of the frying time had passed, spawns
 * a floating score and starts the sauces. Its own state is the isOn flag; scores go into the
 * shared GameData2 statics.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonBoil : MonoBehaviour
{
    public Sprite OnSprite;
    public Sprite OffSprite;
    public AudioClip ClipDing;

    private string whowasclicked;
    private bool isMouseDown;
    private bool isOn;

    /// <summary>
    /// Defaults match the interrupt names that FoodInLeftPot and FoodInRightPot register; an empty
    /// string makes a click on that side post nothing.
    /// </summary>
    public string ClickLeftMethodName = "FoodInLeftPot_Interupt";
    public string ClickRightMethodName = "FoodInRightPot_Interupt";
    public string AddUIScoreMethodName = "UI_Heart_UpdateHeart";    //增加爱心

    void Awake()
    {
        // Each registered name equals a handler method name in this class.
        NotificationCenter.DefaultCenter().AddObserver(this, "ButtonBoil_TurnItOn");
        NotificationCenter.DefaultCenter().AddObserver(this, "ButtonBoil_TurnItOff");
        NotificationCenter.DefaultCenter().AddObserver(this, "ButtonBoil_StartRemind");
    }

    private void ButtonBoil_StartRemind()
    {
        gameObject.GetComponent<ZoomInOut>().enabled = true;
    }

    private void ButtonBoil_TurnItOn()
    {
        this.isOn = true;
        this.gameObject.GetComponent<SpriteRenderer>().sprite = OnSprite;
    }

    private void ButtonBoil_TurnItOff()
    {
        // The guard makes repeated turn-off posts do nothing, so each boil is scored and rewarded
        // once.
        if (!this.isOn) return;
        this.isOn = false;
        this.gameObject.GetComponent<SpriteRenderer>().sprite = OffSprite;
        this.gameObject.GetComponent<ZoomInOut>().enabled = false;

        NotificationCenter.DefaultCenter().PostNotification(this, "UI_HotPotPercentage_Hide");
        NotificationCenter.DefaultCenter().PostNotification(this, "HotPotManager_CreateSauce");
        SoundManager.instance.StopSingle();
        SoundManager.instance.PlaySingle(ClipDing);

        //根据做菜的评分增加爱心
		int cur_handle_score = CaculateScore();
        // The score popup uses the button's x and y but a fixed z of -9.
        Vector3 pos_score = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, -9);
        GameObject goScrore = Instantiate(Resources.Load("AddScore"), pos_score, Quaternion.identity) as GameObject;
        // Stripping (Clone) leaves the spawned object named as its prefab.
        goScrore.name = goScrore.name.Replace("(Clone)", string.Empty);
		goScrore.GetComponent<AddScore> ().SetScore (cur_handle_score);
        NotificationCenter.DefaultCenter().PostNotification(this,AddUIScoreMethodName );
    }

	//计算当前的制作分数
	private int CaculateScore(){
		int cur_score = 0;

		// Example: 6.5 of 10 seconds gives 0.65, which scores 3; 0.5 scores 2; 0.95 scores 1. The
		// best band is 0.62 to 0.72, and a ratio of 1 or more, or one failing every comparison,
		// reaches the final else and scores 1.
		float timePer = GameData2.FriedTimePass / GameData2.TotalFriedTime;
		if (timePer < 0.33f) {
			cur_score = 1;
		}
		else if (timePer >= 0.33f && timePer < 0.62f) {
			cur_score = 2;
		}
		else if (timePer >= 0.62f && timePer < 0.72f) {
			cur_score = 3;
		}
		else  if (timePer >= 0.72f && timePer < 0.9f) {
			cur_score = 2;
		}
		else if (timePer >= 0.9f && timePer < 1f) {
			cur_score = 1;
		}
		else {
			cur_score = 1;
		}
		GameData2.Score += cur_score;

		//这一关增加评分
		switch (GameData2.PieceNumber)
		{
		case 1:
			GameData2.Piece1Score += cur_score;
			break;
		case 2:
			GameData2.Piece2Score += cur_score;
			break;
		case 3:
			GameData2.Piece3Score += cur_score;
			break;
		}

		return cur_score;
	}

    void Update()
    {
		//检查点击锅的按钮

		if (Input.GetMouseButtonDown(0))
        {
            // A 2D raycast with zero direction returns the collider under the cursor point.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            // Cleared first so that a click on empty space never matches this object's name.
            whowasclicked = null;
            if (hit.collider != null)
            {
                isMouseDown = true;
                whowasclicked = hit.collider.name;
            }

            if (whowasclicked != this.gameObject.name)
            {
                return;
            }

            // Clicks while the button is off are ignored, so the interrupt can only cut short a
            // boil that StartBoil has begun.
            if (this.isOn)
            {
                if (GameData2.CurrentSide == "left")
                {
                    if (!string.IsNullOrEmpty(ClickLeftMethodName))
                    {
                        NotificationCenter.DefaultCenter().PostNotification(this, ClickLeftMethodName);
                    }
                }
                else if (GameData2.CurrentSide == "right")
                {
                    if (!string.IsNullOrEmpty(ClickRightMethodName))
                    {
                        Debug.Log("ButtonBoil点击");
                        NotificationCenter.DefaultCenter().PostNotification(this, ClickRightMethodName);
                    }
                }
            }
        }
    }

}
