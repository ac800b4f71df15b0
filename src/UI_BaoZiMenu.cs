/*
 * Shows the dumpling order menu. Awake builds the cooking info list in GameData2 so that Start can
 * read it, show the coin total and tint each of three order buttons by its lock state. A click on
 * an unlocked order resets the shared round state in GameData2 and loads the kitchen scene. A
 * click on a locked order only plays a sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UI_BaoZiMenu : MonoBehaviour
{
    public GameObject GoOrder1;
    public GameObject GoOrder2;
    public GameObject GoOrder3;
    public GameObject GoLabel;
    public AudioClip ClipEffect1;
    public AudioClip ClipEffect3;

    public Color ColorLock;
    public Color ColorNormal;
    // Use this for initialization
    void Awake()
    {
        GameData2.InitBaoZiCookingInfoList();
    }

    void Start()
    {
        InitBaoZiMenu();
    }

    public void OnClick(GameObject go)
    {
        // The order ID is the text after the first underscore in the clicked object's name, so a
        // button named "Order_2" selects order 2; a name with no underscore, or a part that is not
        // a number, makes this throw.
        int OrderID = int.Parse(go.name.Split('_')[1]);
        bool isLock = GameData2.CheckLock(OrderID);
        if (!isLock)
        {
            // Every progress, timer and score field is reset here because GameData2 is shared
            // static state that would otherwise carry over from the previous round.
            GameData2.CurrentOrderID = OrderID;
            GameData2.RestaurantIndex = 1;
            GameData2.CurrentStageIndex = 1;
            GameData2.CurrentProgressIndex = 0;
            GameData2.FillIndex = 1;
            GameData2.FriedTimePass = 0;
            GameData2.SecondsPassed = 0;
            GameData2.Score = 0;
            GameData2.Piece1Score = 0;
            GameData2.Piece2Score = 0;
            GameData2.Piece3Score = 0;
            SceneManager.LoadScene("BaoZiKitchen");
            if (ClipEffect3 != null)
            {
                SoundManager.instance.PlaySingle(ClipEffect3);
            }


        }
        else
        {
            if (ClipEffect1 != null)
            {
                SoundManager.instance.PlaySingle(ClipEffect1);
            }
        }
    }

    public void InitBaoZiMenu()
    {
        GoLabel.GetComponent<Text>().text = GameData2.GetCoins().ToString();
        // Only order IDs 1 to 3 map to a button; any other entry falls to the default case and is
        // skipped.
        foreach (BaseData.CookingInfo item in GameData2.CookingInfoList)
        {
            switch (item.OrderID)
            {
                case 1:
                    if (item.IsLock)
                    {
                        GoOrder1.GetComponent<Image>().color = ColorLock;
                    }
                    else
                    {
                        GoOrder1.GetComponent<Image>().color = ColorNormal;
                    }
                    break;
                case 2:
                    if (item.IsLock)
                    {
                        GoOrder2.GetComponent<Image>().color = ColorLock;
                    }
                    else
                    {
                        GoOrder2.GetComponent<Image>().color = ColorNormal;
                    }
                    break;
                case 3:
                    if (item.IsLock)
                    {
                        GoOrder3.GetComponent<Image>().color = ColorLock;
                    }
                    else
                    {
                        GoOrder3.GetComponent<Image>().color = ColorNormal;
                    }
                    break;
                default:
                    break;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
