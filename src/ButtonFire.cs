/*
 * Turns off the cooking fire when clicked, but only after a notification has enabled it. A click
 * stops the cooking sound, hides the fried-percentage and countdown UI, and shows the next-step
 * UI, all through NotificationCenter. It also swaps the sprite, stops the fire and bubble
 * particles, and disables its own collider and the halo animator, so later clicks no longer hit
 * it. The click then spawns an "AddScore" popup and credits the score from the level in GameData2.
 */
using System;
using UnityEngine;

/// <summary>
/// 点击火开关按钮
/// </summary>
public class ButtonFire : MonoBehaviour {
    //精灵：按钮关
    public Sprite SpriteButtonOff;

    //笼屉的背景
    public string ObectName1;

    //笼屉
    public string ObectName2;

    //火花粒子
    public GameObject ParticleFire;

    //冒泡粒子
    public GameObject ParticleBubble;

    //光环
    public GameObject Halo;

    //音效：按下按钮
    public AudioClip ClipButton;

    //笼屉的背景
    GameObject goSteamerBackground;

    //笼屉
    GameObject goSteamer;

    //是否可点击
    bool canHit = false;

	// Use this for initialization
	void Awake () {
        // The handler methods below share these notification names.
        NotificationCenter.DefaultCenter().AddObserver(this, "ButtonFire_TurnItOff");
        NotificationCenter.DefaultCenter().AddObserver(this, "ButtonFire_EnableCanHit");
	}

    void ButtonFire_EnableCanHit()
    {
        canHit = true;
    }

    void Start()
    {
        goSteamerBackground = GameObject.Find(ObectName1);
        goSteamer = GameObject.Find(ObectName2);
    }

    void ButtonFire_TurnItOff()
    {
        // Re-enables the pulsing ZoomInOut component that a click turns off.
        gameObject.GetComponent<ZoomInOut>().enabled = true;
    }
	
	// Update is called once per frame
	void Update () {

        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit2D hit = Physics2D.Raycast((Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

            // The hit counts only if the collider's name matches this object's name.
            if (hit.collider != null && hit.collider.name == this.gameObject.name)
            {
                #region 可点击限定
                // Until "ButtonFire_EnableCanHit" has been received, clicks on the button do
                // nothing.
                if (!canHit)
                {
                    return;
                }
                #endregion

                //停止炒菜的声音
                SoundManager.instance.StopSingle();

                //已经过了翻炒的区域
                NotificationCenter.DefaultCenter().PostNotification(this, "UI_FriedPercentage_Hide");

                //隐藏进度显示
                NotificationCenter.DefaultCenter().PostNotification(this, "UI_CountDown_Hide");

                //显示下一步
                NotificationCenter.DefaultCenter().PostNotification(this, "UI_Next_Show");

                //设置当前精灵
                gameObject.GetComponent<SpriteRenderer>().sprite = SpriteButtonOff;

                //按钮变小
                gameObject.transform.localScale = new Vector3(1, 1, 1);

                //关闭自动缩小靠脚本
                gameObject.GetComponent<ZoomInOut>().enabled = false;

                //停止火花粒子
                ParticleFire.GetComponentInChildren<ParticleSystem>().Stop();

                //停止冒泡粒子
                ParticleBubble.GetComponentInChildren<ParticleSystem>().Stop();

                //锁住碰撞体
                gameObject.GetComponent<BoxCollider2D>().enabled = false;

                //关闭动画
                Halo.GetComponent<Animator>().enabled = false;

                // The score for the click comes from the level stored in
                // GameData2.SpringRollFriedLevel.
                int pieceScore = GameData2.GetScoreByLevel(GameData2.SpringRollFriedLevel);

                // The popup keeps the button's x and y but is given a fixed z of -9.
                Vector3 position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, -9);

                GameObject go = (GameObject)Instantiate(Resources.Load("AddScore"), position, Quaternion.identity);
                // Instantiate appends "(Clone)" to the name; removing it gives the object the
                // prefab's plain name.
                go.name = go.name.Replace("(Clone)", string.Empty);
                go.GetComponent<AddScore>().SetScore(pieceScore);

                // Score gains twice pieceScore because the same pieceScore is credited to each of two
                // pieces. For example, pieceScore = 3 adds 6 to Score and 3 to each piece.
                GameData2.Score += (pieceScore * 2);
                GameData2.Piece1Score += pieceScore;
                GameData2.Piece2Score += pieceScore;

                //播放音效
                if (ClipButton != null)
                {
                    // The click sound is optional; a null clip just plays nothing.
                    SoundManager.instance.PlaySingle(ClipButton);
                }
            }
        }
	}
}
