/*
 * Draws a shop as locked or open from a stored y/n flag, and on start unlocks it if it is still
 * locked and the player has enough coins. The unlock coroutine freezes camera dragging, moves the
 * camera onto the shop and plays effects. It then stores the flag as open, charges the cost and
 * asks the coin display to refresh before redrawing.
 */
using UnityEngine;
using System.Collections;

public class UnlockShop : MonoBehaviour {

	public int CoinsToUnlock = 10;
	public Color LockColor;
	public GameObject CoinsLabel;
	public GameObject ChildOutline;
	public GameObject UnlockParticle;
	string IsLock = "y";
	public AudioClip ClipUnlock;
	public AudioClip ClipUnlockNewShop;
	// Use this for initialization
	void Start () 
	{
		CheckAndUnlock();
		// This runs before the unlock coroutine's one-second wait ends, so the shop first appears
		// locked.
		InitShop();
	}
	
	
	void CheckAndUnlock()
	{
		IsLock = GameDataPizza.GetBBQLock();
		if(IsLock == "y")
		{
			int coins = GameDataPizza.GetCoins();
			if(coins >= CoinsToUnlock){
				StartCoroutine(StartUnlock());
			}
		}
	}
	
	IEnumerator StartUnlock()
	{
		Camera.main.GetComponent<HomeDrag>().enabled = false;
		SoundManager.instance.PlaySingle(ClipUnlock);
		yield return new WaitForSeconds(1);
		Camera.main.transform.position = new Vector3(8, 0, -10);
		
		GameObject goParticle = Instantiate(UnlockParticle) as GameObject;
        goParticle.name = goParticle.name.Replace("(Clone)", string.Empty);
        goParticle.transform.position = gameObject.transform.position;
		
		SoundManager.instance.PlaySingle(ClipUnlockNewShop);
		
		IsLock = "n";
		GameDataPizza.SetBBQLock("n");
		
		int coins = GameDataPizza.GetCoins();
		// Example: 25 coins with a cost of 10 leaves 15, written both to storage and to the
		// running total.
		GameDataPizza.SetCoins(coins - CoinsToUnlock);
		GameDataPizza.TotalCoins = coins - CoinsToUnlock;
		
		NotificationCenter.DefaultCenter().PostNotification(this, "UI_Coins_Refresh");
		Camera.main.GetComponent<HomeDrag>().enabled = true;
		InitShop();
	}
	
	void InitShop()
	{
		// Any stored value other than y is drawn as unlocked.
		if(IsLock == "y")
		{
			gameObject.GetComponent<SpriteRenderer>().color = LockColor;
			CoinsLabel.GetComponent<SpriteRenderer>().enabled = true;
			ChildOutline.GetComponent<Blink>().enabled = false;
			ChildOutline.GetComponent<SpriteRenderer>().enabled = false;
		}
		else
		{
			gameObject.GetComponent<SpriteRenderer>().color = Color.white;
			CoinsLabel.GetComponent<SpriteRenderer>().enabled = false;
			ChildOutline.GetComponent<Blink>().enabled = true;
			ChildOutline.GetComponent<SpriteRenderer>().enabled = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
