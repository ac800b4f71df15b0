/*
 * Tests the hot-pot round. Restaurant seeds the database and builds the pots, boil button,
 * progress bar, floating dialog, one customer reused for every slot, plates, sauces and eatables,
 * then starts the order and waits 3 s. The ordered plate must go to the pot that matches its
 * spiciness, be boiled and tapped at the right moment, sauced, and fed to the mouth to earn coins;
 * the wrong plate or pot scores lower. The dialog and customer fields carry objects from
 * Restaurant into the tests.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HotPotTests : Stage
{
	static readonly Vector3 Offscreen = new Vector3(10, 0, 0);
	floatingDialog dialog;
	GameObject customer;

	/// <summary>
	/// Each prefab starts offscreen, is given its EnterPos, and is registered as a resource under
	/// its own name.
	/// </summary>
	static GameObject EnteringPrefab(string name, Vector3 enterPos)
	{
		GameObject go = Host.Prefab(name);
		go.transform.position = Offscreen;
		Host.Add<EnterExit>(go, e => e.EnterPos = enterPos);
		Host.Resource(name, go);
		return go;
	}

	/// <summary>The hot-pot scene: pots, boil button, bar, dialog, customer, plates, sauces and eatables.</summary>
	void Restaurant()
	{
		Seed();
		ScorePopups();
		GameData2.CurrentCharactorIndex = 1;
		GameData2.TotalFriedTime = 10;
		GameData2.HotPotList = null;
		Box("EdgeLeftBottom", new Vector3(-8, -5, 0)).GetComponent<BoxCollider2D>().enabled = false;
		Box("EdgeRightTop", new Vector3(8, 5, 0)).GetComponent<BoxCollider2D>().enabled = false;
		new GameObject("PosMiddle");
		new GameObject("mouth").transform.position = new Vector3(0, 4, 0);
		Particles("Pot1");
		foreach (string pot in new[] { "LeftFood", "RightFood" })
		{
			GameObject food = SpriteObject(pot);
			food.AddComponent<Animator>();
			food.transform.position = new Vector3(pot == "LeftFood" ? -3 : 3, 1, 0);
			if (pot == "LeftFood") food.AddComponent<FoodInLeftPot>(); else food.AddComponent<FoodInRightPot>();
		}
		GameObject button = Box("ButtonBoil", new Vector3(0, -4, 0));
		button.AddComponent<SpriteRenderer>();
		button.AddComponent<ZoomInOut>().enabled = false;
		button.AddComponent<ButtonBoil>();
		GameObject bar = new GameObject("HotPotBar");
		CanvasOf(bar);
		GameObject mask = new GameObject("Mask");
		mask.AddComponent<UnityEngine.UI.Image>();
		Host.Add<UI_HotPotPercentage>(bar, u => u.maskImage = mask.GetComponent<UnityEngine.UI.Image>());

		GameObject dialogObject = SpriteObject("Dialog");
		dialogObject.AddComponent<Animator>();
		dialog = Host.Add<floatingDialog>(dialogObject, d => {
			d.FloatingOrder = SpriteObject("Order"); d.FloatingFlavor = SpriteObject("Flavor"); d.FloatingPlus = SpriteObject("Plus");
			d.Sprites = new[] { new Sprite(), new Sprite() }; d.MethodName = "HotPotManager_CreateFood";
		});
		GameObject sit = Host.Prefab("CatSit");
		sit.tag = "Charactor";
		sit.AddComponent<Animator>();
		Host.Add<charactorEat>(sit, c => { c.clipsTasteGood = new[] { new AudioClip() }; c.clipsTasteBad = new[] { new AudioClip() }; });
		GameObject coins = new GameObject("UI_Coins"), heart = new GameObject("UI_Heart");
		CanvasOf(coins);
		CanvasOf(heart, true);
		Host.Add<HotPotManager>(new GameObject("HotPotManager"), h => {
			h.FoodInLeftPotName = "LeftFood"; h.FoodInRightPotName = "RightFood";
			// All three slots refer to the one sitting customer, so whichever slot is used, the
			// Charactor lookup after the frame finds it.
			h.CharactorsSit = new[] { sit, sit, sit }; h.CharactorsWalking = new[] { sit, sit, sit };
			h.UI_Coins = coins; h.UI_Heart = heart; h.ParticleFlame = Host.Prefab("Flame");
		});

		// Each plate carries its dish, named after the plate's keyword.
		GameData2.InitHotPotList();
		// One plate is built for each distinct FoodOnPlate keyword, with its draggable dish as a
		// child at the plate's origin.
		foreach (string keyWord in GameData2.HotPotList.Select(h => h.FoodOnPlate).Distinct())
		{
			GameObject plate = EnteringPrefab(keyWord, new Vector3(4, -2, 0));
			GameObject dish = Host.Prefab(keyWord + "Dish");
			dish.tag = "Ingrediant";
			dish.AddComponent<BoxCollider2D>();
			dish.AddComponent<FoodDrag>();
			dish.transform.parent = plate.transform;
			dish.transform.localPosition = Vector3.zero;
		}
		foreach (string sauce in new[] { "ChilliSauce", "SoySaurce", "SeasomeSauce" })
			EnteringPrefab(sauce, new Vector3(sauce == "ChilliSauce" ? -6 : sauce == "SoySaurce" ? -4 : -2, -3, 0));
		foreach (string eatable in GameData2.HotPotList.Select(h => h.FoodEatable).Distinct())
		{
			GameObject go = Host.Prefab(eatable);
			go.tag = "Ingrediant";
			go.AddComponent<BoxCollider2D>();
			Host.Add<BaiCaiEatable>(go, b => { b.ChilliSauceOnFood = SpriteObject("ChilliOn"); b.SoySauceOnFood = SpriteObject("SoyOn"); b.SeasomSauceOnFood = SpriteObject("SeasomOn"); });
			Host.Resource(eatable, go);
		}
		// RewardCoin1 to RewardCoin5 are registered so a reward of any of those sizes can be
		// created by name.
		for (int i = 1; i <= 5; i++) Host.Resource("RewardCoin" + i, Host.Prefab("RewardCoin" + i));

		Host.Frame();
		customer = GameObject.FindWithTag("Charactor");
		Assert.Contains("StartFloat", dialogObject.GetComponent<Animator>().triggers);
		// StartShowOrder is sent directly, then 3 s pass so the plates have entered before the
		// test begins.
		dialog.SendMessage("StartShowOrder");
		Host.Run(3f);
	}

	/// <summary>
	/// Unlike the object-based Drag, this takes world points: it presses at from, moves twice to
	/// to, and releases there.
	/// </summary>
	void Drag(Vector3 from, Vector3 to)
	{
		Host.MouseDown(Screen(from));
		Host.MouseMove(Screen(to));
		Host.MouseMove(Screen(to));
		Host.MouseUp(Screen(to));
	}

	[Fact]
	public void RightPotBoilSauceEatAndReward()
	{
		Restaurant();
		PlayerPrefs.SetInt("Coins", 0);
		BaseData.HotPotInfo order = GameData2.CurrentHotPot;
		GameObject plate = GameObject.Find(order.FoodOnPlate);
		Assert.Equal(new Vector3(4, -2, 0), plate.transform.position);
		// The ordered plate enters to (4, -2, 0) and the wrong plate waits at (3, 0, 0).
		Assert.Equal(new Vector3(3, 0, 0), GameObject.Find(GameData2.CurrentWrong.FoodOnPlate).transform.position);

		// A spicy dish suits the left pot.
		string side = order.IsSpicy ? "LeftFood" : "RightFood";
		Drag(plate.transform.position, GameObject.Find(side).transform.position + new Vector3(0, -1, 0));
		// The right pot scores 2 and makes the customer happy; 1.5 s later both plates are gone.
		Assert.Equal(2, GameData2.Score);
		Assert.Contains("happy", customer.GetComponent<Animator>().triggers);
		Host.Run(1.5f);
		Assert.Null(GameObject.Find(order.FoodOnPlate));
		Assert.Null(GameObject.Find(GameData2.CurrentWrong.FoodOnPlate));

		// The bar waits 3 s, then fills over TotalFriedTime; a tap at 0.65 of it scores 3.
		Host.Run(3f + 6.5f - 1.5f);
		Host.Click(new Vector3(0, -4, 0));
		Host.Frame();
		// A tap at that moment adds 3, taking the score from 2 to 5, and the pot food starts
		// floating.
		Assert.Equal(5, GameData2.Score);
		Assert.Contains("Floating", GameObject.Find(side).GetComponent<Animator>().triggers);
		Host.Run(2.5f);
		Vector3 soy = GameObject.Find("SoySaurce").transform.position;
		Assert.Equal(new Vector3(-4, -3, 0), soy);

		// FloatFinish is sent directly, which lets the eatable be picked up.
		GameObject.Find(side).SendMessage("FloatFinish");
		GameObject eatable = GameObject.Find(order.FoodEatable);
		Vector3 at = eatable.transform.position;
		Host.MouseDown(Screen(at));
		Host.MouseMove(Screen(at));
		Host.MouseMove(Screen(soy));
		// Holding the eatable over the soy bottle for 40 moves brings the soy overlay to full
		// alpha, and ChilliSauce can no longer be found.
		for (int i = 0; i < 40; i++) Host.MouseMove(Screen(soy));
		Assert.Null(GameObject.Find("ChilliSauce"));
		Assert.Equal(1f, eatable.GetComponent<BaiCaiEatable>().SoySauceOnFood.GetComponent<SpriteRenderer>().color.a, 2);
		Host.MouseMove(Screen(new Vector3(0, 3.5f, 0)));
		Host.MouseMove(Screen(new Vector3(0, 3.5f, 0)));
		Assert.Contains("openMouth", customer.GetComponent<Animator>().triggers);
		// Over the mouth the customer opens it; releasing there eats the food.
		Host.MouseUp(Screen(new Vector3(0, 3.5f, 0)));
		Host.Frame();
		Assert.Null(GameObject.Find(order.FoodEatable));
		Assert.Contains("eat", customer.GetComponent<Animator>().triggers);

		// The customer's clips end the one dish in the reward.
		customer.SendMessage("afterEat");
		customer.SendMessage("afterExpression");
		Host.Run(3.5f);
		// After afterEat and afterExpression and 3.5 s, the round shows 2 coins, spawns
		// RewardCoin2 but not RewardCoin3, and shows the coins canvas.
		Assert.Equal(2, GameData2.Coins);
		Assert.NotNull(GameObject.Find("RewardCoin2(Clone)"));
		Assert.Null(GameObject.Find("RewardCoin3(Clone)"));
		Assert.True(GameObject.Find("UI_Coins").GetComponentInChildren<Canvas>().enabled);
		NotificationCenter.DefaultCenter().PostNotification(null, "HotPotManager_CalculateCoins");
		// Posting HotPotManager_CalculateCoins takes the stored Coins from 0 to 1.
		Assert.Equal(1, PlayerPrefs.GetInt("Coins", 0));
	}

	[Fact]
	public void WrongPlateAngersAndWrongPotScoresOne()
	{
		Restaurant();
		BaseData.HotPotInfo order = GameData2.CurrentHotPot;
		GameObject wrong = GameObject.Find(GameData2.CurrentWrong.FoodOnPlate);
		Drag(wrong.transform.position, new Vector3(-3, 0, 0));
		Assert.Contains("angry", customer.GetComponent<Animator>().triggers);
		Assert.Equal(new Vector3(3, 0, 0), wrong.transform.position);
		// The wrong plate angers the customer, returns to (3, 0, 0) and leaves the score at 0.
		Assert.Equal(0, GameData2.Score);

		string side = order.IsSpicy ? "RightFood" : "LeftFood";
		Drag(GameObject.Find(order.FoodOnPlate).transform.position, GameObject.Find(side).transform.position + new Vector3(0, -1, 0));
		Assert.Equal(1, GameData2.Score);
		Assert.Equal(1, GameData2.Piece1Score);
		Assert.Contains("gloomy", customer.GetComponent<Animator>().triggers);
		// The ordered plate in the opposite pot scores 1, sets Piece1Score to 1, makes the
		// customer gloomy, and shows the food in that pot.
		Assert.True(GameObject.Find(side).GetComponent<SpriteRenderer>().enabled);
	}
}
