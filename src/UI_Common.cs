/*
 * Button handlers that play a click sound, disable the Canvas on each listed GameObject and freeze
 * game time; one shows the pause canvas, the other has listeners build the menu.
 */
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.UI;

public class UI_Common: MonoBehaviour
{
    public GameObject ui_Pause;
    public GameObject[] canvasToHide;

    public AudioClip clip;
    void Start ()
    {
        
    }

    // Update is called once per frame
    void Update ()
    {
	
	}

    public void showPause()
    {
       
        SoundManager.instance.PlaySingle(clip);
        if (canvasToHide.Length > 0)
        {
            foreach (var item in canvasToHide)
            {
                Canvas canvas = item.GetComponent<Canvas>();
                if (canvas != null)
                {
                    canvas.enabled = false;
                }
            }
        }
        // A timeScale of 0 stops time-scaled updates and physics, so play stays frozen while the
        // pause canvas is up.
        Time.timeScale = 0;
        this.ui_Pause.GetComponentInChildren<Canvas>().enabled = true;
        this.GetComponentInChildren<Canvas>().enabled = false;
    }


    public void showMenu()
    {

        SoundManager.instance.PlaySingle(clip);
        if (canvasToHide.Length > 0)
        {
            foreach (var item in canvasToHide)
            {
                Canvas canvas = item.GetComponent<Canvas>();
                if (canvas!=null)
                {
                    canvas.enabled = false;
                }
            }
        }
        // Building the menu is left to observers of UI_Menu_Init; this method only hides its own
        // canvas afterwards.
        NotificationCenter.DefaultCenter().PostNotification(this, "UI_Menu_Init");
        this.GetComponentInChildren<Canvas>().enabled = false;
        Time.timeScale = 0;
    }
}
