/*
 * Pauses time and shows an exit canvas while Escape is held, then either resumes play or quits.
 */
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.UI;

public class UI_Exit : MonoBehaviour
{
    public GameObject ui_Prarent;
    public GameObject ui_Exit;
	void Start ()
    {
	
	}

    // Update is called once per frame
    void Update ()
    {
		if (Input.GetKey(KeyCode.Escape)) 
        {
            Time.timeScale = 0;
            ui_Exit.GetComponentInChildren<Canvas>().enabled = true;
        }
	}

    public void Back()
    {
        Time.timeScale = 1;
        this.GetComponentInChildren<Canvas>().enabled = false;
    }

    public void ExitGame()
    {
        // Time is restored first because Application.Quit is ignored in the editor, where play
        // then continues.
        Time.timeScale = 1;
        Application.Quit();
    }
}
