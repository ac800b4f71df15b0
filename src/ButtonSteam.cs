/*
 * Works like the fire button, but for the steamer. It also stops the steam coroutines on two buns
 * and fires the "SteamerOpen" trigger on the animator. It listens for the same ButtonFire_*
 * notifications, so the "ButtonFire_EnableCanHit" post from Steamer.FireSound enables this button
 * as well. A click stops the sound and particles, updates the UI through notifications, and
 * disables its own collider so it can't be clicked twice. It then spawns an "AddScore" popup and
 * credits the score.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 点击火开关按钮
/// </summary>
public class ButtonSteam : MonoBehaviour {
    //精灵：按钮关
    public Sprite SpriteButtonOff;

    //火花粒子
    public GameObject ParticleFire;

    //烟雾粒子
    public GameObject ParticleSmoke;

    //包子1
    public string StrBaoZi1;

    //包子2
    public string StrBaoZi2;

    //包子1
    GameObject BaoZi1;

    //包子2
    GameObject BaoZi2;

    //动画控制器
    Animator animator;

    //音效：按下按钮
    public AudioClip ClipButton;

    //是否可点击
    bool canHit = false;

    // Use this for initialization
    void Awake()
    {
        // The handler methods ButtonFire_TurnItOff and ButtonFire_EnableCanHit below share these
        // notification names.
        NotificationCenter.DefaultCenter().AddObserver(this, "ButtonFire_TurnItOff");
        NotificationCenter.DefaultCenter().AddObserver(this, "ButtonFire_EnableCanHit");
    }

    void Start()
    {
        // GetComponentInParent also checks this object first, so an Animator here would be used
        // before one on a parent.
        animator = GetComponentInParent<Animator>();
        // The buns are found by name, and each needs a Steam component for the StopSteam calls on
        // a click.
        BaoZi1 = GameObject.Find(StrBaoZi1);
        BaoZi2 = GameObject.Find(StrBaoZi2);
    }

    void ButtonFire_EnableCanHit()
    {
        canHit = true;

    }

    /// <summary>
    /// Turns the pulsing back on after a click has disabled it.
    /// </summary>
    void ButtonFire_TurnItOff()
    {
        gameObject.GetComponent<ZoomInOut>().enabled = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit2D hit = Physics2D.Raycast((Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

            // Only a collider whose name matches this object's name counts as a click on the
            // button.
            if (hit.collider != null && hit.collider.name == this.gameObject.name)
            {
                #region 可点击限定
                // Clicks are ignored until the enabling notification arrives.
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

                //关闭动画
                gameObject.GetComponent<ZoomInOut>().enabled = false;

                //停止火花粒子
                ParticleFire.GetComponentInChildren<ParticleSystem>().Stop();

                //停止烟雾
                ParticleSmoke.GetComponentInChildren<ParticleSystem>().Stop();

                //停止包子出烟
                BaoZi1.GetComponent<Steam>().StopSteam();
                // StopSteam only sets a flag, so each bun's coroutine ends at its next 0.7 s
                // check.
                BaoZi2.GetComponent<Steam>().StopSteam();

                //笼屉打开
                animator.SetTrigger("SteamerOpen");

                //锁住碰撞体
                gameObject.GetComponent<BoxCollider2D>().enabled = false;

                // Reads the same GameData2 level as the fire button, so both buttons award the
                // same amount for a given level.
                int pieceScore = GameData2.GetScoreByLevel(GameData2.SpringRollFriedLevel);

                Vector3 position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, -9);

                GameObject go = (GameObject)Instantiate(Resources.Load("AddScore"), position, Quaternion.identity);
                // Instantiate appends "(Clone)"; removing it gives the popup the prefab's plain
                // name.
                go.name = go.name.Replace("(Clone)", string.Empty);
                go.GetComponent<AddScore>().SetScore(pieceScore);

                // This is the same split as the fried button: Score gains 2 × pieceScore and each
                // piece gains pieceScore.
                GameData2.Score += (pieceScore * 2);
                GameData2.Piece1Score += pieceScore;
                GameData2.Piece2Score += pieceScore;

                //播放音效
                if (ClipButton != null)
                {
                    // A null clip is skipped.
                    SoundManager.instance.PlaySingle(ClipButton);
                }
            }
        }
    }
}
