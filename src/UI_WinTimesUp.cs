/*
 * Result screen. Start shows the character sprite at GameData2.CurrentCharactorIndex, which must
 * be a valid index into spr. Replay restores normal time scale, plays a click and loads
 * ReplaySceneName.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class UI_WinTimesUp : MonoBehaviour
{

    public Sprite[] spr;
    public GameObject imgCharactor;
    public AudioClip clipClick;

    public string ReplaySceneName;


    // Use this for initialization
    void Start()
    {
        imgCharactor.GetComponent<Image>().sprite = spr[GameData2.CurrentCharactorIndex];
    }

    // Update is called once per frame
    void Update()
    {

    }



    public void Replay()
    {
        Time.timeScale = 1f;
        SoundManager.instance.PlaySingle(clipClick);
        SceneManager.LoadScene(ReplaySceneName);
    }

}
