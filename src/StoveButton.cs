/*
 * A two-state stove button, clickable only while CanPressed is true. CanPressed is set by the bool
 * carried in the "StoveButton_ControlCanPressed" notification. The first valid click turns the
 * stove on, plays a sound, and posts "Pan_StartFire" and "CookManger_Step3". The second click
 * turns it off, spawns sparks, and posts "Pan_StopFire" and a score update, then loads NextScene
 * after a delay. Each click clears CanPressed, so another notification must re-enable the button
 * before the next click counts.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

///炉灶按钮
public class StoveButton : MonoBehaviour {
    //是否可点击
    public bool CanPressed = false;
    
    //精灵点击前
    public Sprite SpriteOn;
    
    //精灵点击后
    public Sprite SpriteOff;

    //咚音效
    public AudioClip ClipDi;

    //嗞嗞音效
    public AudioClip ClipStar;

    //火花特效
    public GameObject Particle;

    //当前状态
    bool CurrentStateOn = false;

    //准备进入下一关的场景
    public string NextScene;

	// Use this for initialization
    void Awake()
    {
        // The handler below has the same name as this notification.
        NotificationCenter.DefaultCenter().AddObserver(this, "StoveButton_ControlCanPressed");
    }

    void StoveButton_ControlCanPressed(Notification noti)
    {
        // The notification's data must be a boxed bool; null or any other type makes the cast
        // throw.
        CanPressed = (bool)noti.data;
    }
	
	// Update is called once per frame
	void Update () {
        //如果不可按则直接返回
        if (!CanPressed)
        {
            // While disabled, the mouse is not even checked, so clicks made now are not saved for
            // later.
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            //如果是点off状态
            if (CurrentStateOn == false)
            {
                // Only a collider whose name matches this object's name counts as a hit.
                RaycastHit2D hit = Physics2D.Raycast((Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

                if (hit.collider != null && hit.collider.name == this.gameObject.name)
                {
                    //不可按
                    CanPressed = false;

                    //修改贴图为按下
                    gameObject.GetComponent<SpriteRenderer>().sprite = SpriteOn;

                    //播放“咚”声音效
                    SoundManager.instance.PlaySingle(ClipDi);

                    //通知小锅开火
                    NotificationCenter.DefaultCenter().PostNotification(this, "Pan_StartFire");

                    NotificationCenter.DefaultCenter().PostNotification(this, "CookManger_Step3");

                    // Flipping the state sends the next accepted click to the turn-off branch.
                    CurrentStateOn = !CurrentStateOn;
                    
                }
            }
            else
            {
                RaycastHit2D hit = Physics2D.Raycast((Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

                if (hit.collider != null && hit.collider.name == this.gameObject.name)
                {
                    //不可按
                    CanPressed = false;

                    //修改贴图为关闭
                    gameObject.GetComponent<SpriteRenderer>().sprite = SpriteOff;

                    ////生成火花
                    GameObject.Instantiate(Particle);

                    //播放“咚”声音效
                    SoundManager.instance.PlaySingle(ClipDi);

                    ////停止火焰
                    NotificationCenter.DefaultCenter().PostNotification(this,"Pan_StopFire");

                    ////准备跳转到另外一个场景
                    CurrentStateOn = !CurrentStateOn;

                    // The score update is posted before the scene change is scheduled, so
                    // listeners run while this scene is still loaded.
                    NotificationCenter.DefaultCenter().PostNotification(this, "UI_CookPercentage_UpdateScore");

                    // The scene load is delayed, so the sounds and sparks can play first.
                    StartCoroutine(GoToNextScene());
                }
            }
        }
	}

    /// <summary>
    /// 前往下一关的场景
    /// </summary>
    /// <returns>The go to next scene.</returns>
    IEnumerator GoToNextScene()
    {
        // The star sound starts 0.3 s after the click.
        yield return new WaitForSeconds(0.3f);

        //播放星星特效音
        SoundManager.instance.PlaySingle(ClipStar);

        // The scene loads 3.0 s after the click in total: 0.3 s plus 2.7 s.
        yield return new WaitForSeconds(2.7f);

        // NextScene must name a scene that can be loaded by that name.
        SceneManager.LoadScene(NextScene);
    }
}
