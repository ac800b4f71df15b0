/*
 * Shows the coin count from GameDataPizza in a UI Text, setting it at start and again whenever a
 * UI_Coins_Refresh notification arrives.
 */
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.UI;

public class UI_Coins : MonoBehaviour
{
    public GameObject UI_Text;
	
	void Start ()
    {
        UI_Text.GetComponent<Text>().text = GameDataPizza.GetCoins().ToString();
    }
	
	void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "UI_Coins_Refresh");
    }

    void UI_Coins_Refresh()
    {
        UI_Text.GetComponent<Text>().text = GameDataPizza.GetCoins().ToString();
    }

    void Update ()
    {
	
	}
}
