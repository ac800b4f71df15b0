/*
 * Order selection screen for the SpringRollKitchen level, reading GameData rather than GameData2.
 * Awake builds GameData's cooking info list, and Start writes the coin count and tints the three
 * order buttons by each entry's lock state. OnClick parses the order number from the clicked
 * object's name. When GameData says that order is unlocked, it resets the round fields and loads
 * SpringRollKitchen; a locked order only plays the failure clip.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UI_SpringRollMenu : MonoBehaviour {

    public GameObject GoOrder1;
    public GameObject GoOrder2;
    public GameObject GoOrder3;
    public GameObject GoLabel;
	
	public AudioClip ClipEffect1;			// can't play
	public AudioClip ClipEffect3;			// can play

    public Color ColorLock;
    public Color ColorNormal;

    /// <summary>
    /// Building the list in Awake makes it ready when Start calls InitSpringRollMenu.
    /// </summary>
    void Awake() {
        // init scripts in awake
        GameData.InitSpringRollCookingInfoList();
    }

	// Use this for initialization
	void Start () {
       

        InitSpringRollMenu();
	}

    public void OnClick(GameObject go) {

        // A name like Order_3 gives 3. A name with no underscore throws IndexOutOfRangeException,
        // and a non-number after it throws FormatException.
        int orderID = int.Parse(go.name.Split('_')[1]);
        bool isLock = GameData.CheckLock(orderID);

        if(!isLock) {
            // Only order, restaurant, stage, progress, fill index and the countdown's clock are
            // reset here; other GameData fields keep their values into the kitchen.
            GameData.CurrentOrderID = orderID;
            GameData.RestaurantIndex = 0;
            GameData.CurrentStageIndex = 1;
            GameData.CurrentProgressIndex = 0;
            GameData.FillIndex = 1;
            // This clock is kept in GameData2, not GameData, so the value cleared here is shared
            // with GameData2 users.
            GameData2.SecondsPassed = 0;
			// start level
            SceneManager.LoadScene("SpringRollKitchen");

			// play sound
			if(ClipEffect3 != null) {
				SoundManager.instance.PlaySingle(ClipEffect3);
			}
        } else {
			// ClipEffect1 is optional; with none assigned, clicking a locked order has no visible
			// or audible effect.
			if(ClipEffect1 != null) {
				SoundManager.instance.PlaySingle(ClipEffect1);
			}
		}
    }


    public void InitSpringRollMenu() {

		GoLabel.GetComponent<Text>().text = GameData.GetCoins().ToString();

        // IDs outside 1 to 3 are ignored, and if an ID repeats, the last entry's lock state
        // decides the button colour.
        foreach(BaseData.CookingInfo info in GameData.CookingInfoList) {
            switch (info.OrderID)
            {
                case 1:
                    if(info.IsLock) {
                        GoOrder1.GetComponent<Image>().color = ColorLock;
                    } else {
                        GoOrder1.GetComponent<Image>().color = ColorNormal;
                    }
                    break;
                case 2:
                    if (info.IsLock)
                    {
                        GoOrder2.GetComponent<Image>().color = ColorLock;
                    }
                    else
                    {
                        GoOrder2.GetComponent<Image>().color = ColorNormal;
                    }
                    break;
                case 3:
                    if (info.IsLock)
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
	void Update () {
	
	}
}
