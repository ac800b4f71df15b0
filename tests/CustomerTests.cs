/*
 * Tests customers: walking in, sitting and opening the pizza menu through three creator
 * components; eating a dragged food and reacting well or badly depending on the pizza step scores;
 * and hearts, score popups and effects that remove themselves. Diner builds the shared eating
 * setup of a mouth trigger, an eater and two draggable pizzas. The tests drive it with mouse
 * events or by sending the afterEat and afterExpression messages directly.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CustomerTests : Stage
{
	/// <summary>
	/// Each customer is tagged Charactor and gets an Animator so its triggers can be checked.
	/// </summary>
	static GameObject Customer(string name)
	{
		GameObject go = Host.Prefab(name);
		go.tag = "Charactor";
		go.AddComponent<Animator>();
		return go;
	}

	[Fact]
	public void CustomersWalkInSitDownAndOpenTheMenu()
	{
		// Index 1 picks element 1 of each creator array; element 0 is left null.
		GameDataPizza.CurrentCharactorIndex = 1;
		GameObject walking = Host.Prefab("CatWalking");
		walking.AddComponent<CharactorWalkToTable>();
		GameObject menu = new GameObject("UI_MenuPizza");
		CanvasOf(menu);
		menu.AddComponent<UI_MenuPizza>();
		GameObject table = new GameObject("Table");
		table.transform.position = new Vector3(0, 0, -1);
		Host.Add<BurgerRestaurantCharactorCreator>(table, c => {
			c.CharactorsWalking = new[] { null, walking }; c.CharactorSitting = new[] { null, Customer("CatSit") }; c.WalkingYPos = -2; c.SittingYPos = -1;
		});
		Host.Frame();
		// The walking customer appears at x -13.
		Assert.Equal(-13f, GameObject.Find("CatWalking(Clone)").transform.position.x, 1);
		// After 3.5 s the walker is gone and the sitter is at SittingYPos. The menu canvas
		// switches on only after a further 0.9 s.
		Host.Run(3.5f);
		Assert.Null(GameObject.Find("CatWalking(Clone)"));
		Assert.Equal(-1f, GameObject.Find("CatSit(Clone)").transform.position.y);
		Assert.False(menu.GetComponentInChildren<Canvas>().enabled);
		Host.Run(0.9f);
		Assert.True(menu.GetComponentInChildren<Canvas>().enabled);

		Host.Add<restaurant1CharactorCreator>(new GameObject("Creator1"), c => { c.charactorSit = new[] { null, Customer("DogSit") }; c.WalkingYPos = -2; });
		Host.Frame();
		// restaurant1CharactorCreator places its sitter at y equal to WalkingYPos and z -2.
		Assert.Equal(new Vector3(0, -2, -2), GameObject.Find("DogSit(Clone)").transform.position);

		// The restaurant creator: a waiting customer, then one walks to the left table and sits.
		GameObject left = new GameObject("Left");
		GameObject chair = new GameObject("chairRight");
		chair.transform.parent = left.transform;
		chair.transform.position = new Vector3(3, -1, 0);
		GameObject walker = Host.Prefab("BeeWalking");
		walker.transform.position = new Vector3(-5, -2, 0);
		var creator = Host.Add<restaurantCharactorCreator>(new GameObject("Creator"), c => {
			c.animalToCreate = new[] { null, Customer("BeeWaiting") }; c.animalSittingToCreate = new[] { null, Customer("BeeSit") };
			c.walkingToCreate = new[] { null, walker.AddComponent<Rigidbody2D>() };
		});
		// WantaTable is already triggered right after Add, before any frame has run.
		Assert.Contains("WantaTable", GameObject.Find("BeeWaiting(Clone)").GetComponent<Animator>().triggers);
		creator.CreateAWalking(3, "Left");
		Host.Frame();
		Assert.Null(GameObject.Find("BeeWaiting(Clone)"));
		// The walker is created flipped, with x scale -1.
		Assert.Equal(-1f, GameObject.Find("BeeWalking(Clone)").transform.localScale.x);
		Host.Run(4f);
		Assert.Null(GameObject.Find("BeeWalking(Clone)"));
		// It sits at the chair's x but at y -0.3, not at the chair's y of -1.
		Assert.Equal(new Vector3(3, -0.3f, 0), GameObject.Find("BeeSit(Clone)").transform.position);
	}

	charactorEat Diner()
	{
		GameObject mouth = Box("mouth", new Vector3(0, 3, 0));
		mouth.GetComponent<BoxCollider2D>().isTrigger = true;
		mouth.AddComponent<StaticObject>();
		GameObject diner = new GameObject("Diner");
		diner.AddComponent<Animator>();
		var eat = Host.Add<charactorEat>(diner, c => {
			c.clipsTasteGood = new[] { new AudioClip() }; c.clipsTasteBad = new[] { new AudioClip() };
			c.goGood = Host.Prefab("Hearts"); c.goBad = Host.Prefab("Clouds");
		});
		foreach (string food in new[] { "Pizza1", "Pizza2" })
		{
			// Pizza1 sits on the left and Pizza2 on the right. Each gets originalPos equal to its
			// start position.
			Vector3 at = new Vector3(food == "Pizza1" ? -3 : 3, -3, 0);
			Host.Add<MovingObject3>(Box(food, at, "Ingrediant"), m => m.originalPos = at);
		}
		Host.Frame();
		return eat;
	}

	[Fact]
	public void FoodDraggedToTheMouthIsEatenAndTastesGood()
	{
		charactorEat eat = Diner();
		var triggers = eat.GetComponent<Animator>().triggers;
		Host.MouseDown(Screen(new Vector3(-3, -3, 0)));
		Host.MouseMove(Screen(new Vector3(-3, -3, 0)));
		// Pressing and moving over Pizza1 already makes the customer open its mouth.
		Assert.Contains("openMouth", triggers);
		Host.MouseMove(Screen(new Vector3(0, 3, 0)));
		Host.MouseMove(Screen(new Vector3(0, 3, 0)));
		Host.MouseUp(Screen(new Vector3(0, 3, 0)));
		Host.Frame();
		Assert.Null(GameObject.Find("Pizza1"));
		Assert.Contains("eat", triggers);
		// Releasing over the mouth eats Pizza1 and disables the other food's dragging while
		// eating.
		Assert.False(GameObject.Find("Pizza2").GetComponent<MovingObject3>().enabled);

		// Scores 3, 3 and 2 average 8/3 ≈ 2.67, which tastes good; ALowAverageTastesBad uses 7/3 ≈
		// 2.33.
		GameDataPizza.PizzaStep1Score = 3; GameDataPizza.PizzaStep2Score = 3; GameDataPizza.PizzaStep3Score = 2;
		eat.SendMessage("afterEat");
		Host.Run(0.6f);
		Assert.Contains("tasteGood", triggers);
		Assert.Same(eat.clipsTasteGood[0], sound.efxSource2.clip);
		Assert.NotNull(GameObject.Find("Hearts(Clone)"));
		eat.SendMessage("afterExpression");
		// afterExpression makes the remaining food draggable again.
		Assert.True(GameObject.Find("Pizza2").GetComponent<MovingObject3>().enabled);
	}

	[Fact]
	public void ALowAverageTastesBad()
	{
		charactorEat eat = Diner();
		GameDataPizza.PizzaStep1Score = 3; GameDataPizza.PizzaStep2Score = 2; GameDataPizza.PizzaStep3Score = 2;
		eat.SendMessage("afterEat");
		Host.Run(0.2f);
		// The bad reaction is triggered within 0.2 s. Its clip and the clouds are checked after a
		// further second.
		Assert.Contains("tasteBad", eat.GetComponent<Animator>().triggers);
		Assert.DoesNotContain("tasteGood", eat.GetComponent<Animator>().triggers);
		Host.Run(1f);
		Assert.Same(eat.clipsTasteBad[0], sound.efxSource2.clip);
		Assert.NotNull(GameObject.Find("Clouds(Clone)"));
	}

	[Fact]
	public void HeartsFillAndEffectsRemoveThemselves()
	{
		ScorePopups();
		GameDataPizza.PizzaHeartStep = 1;
		GameDataPizza.PizzaStep1Score = 4;
		GameObject hearts = new GameObject("UI_Heart");
		CanvasOf(hearts);
		var fills = new GameObject[3];
		for (int i = 0; i < 3; i++) { fills[i] = new GameObject("Heart" + i); fills[i].AddComponent<Image>().fillAmount = 0; }
		Host.Add<UI_Heart>(hearts, h => { h.Heart1Content = fills[0]; h.Heart2Content = fills[1]; h.Heart3Content = fills[2]; });
		Host.Frame();
		NotificationCenter.DefaultCenter().PostNotification(null, "UI_Heart_ShowCanvas");
		NotificationCenter.DefaultCenter().PostNotification(null, "UI_Heart_UpdateHeart");
		Assert.True(hearts.GetComponentInChildren<Canvas>().enabled);
		// With heart step 1 and a step score of 4, the popup AddScore2 reads "+4".
		Assert.Equal("+4", GameObject.Find("AddScore2").GetComponent<TextMesh>().text);
		Host.Run(3f);
		// Three seconds later the first heart is filled to 0.8 and the popup has removed itself.
		Assert.Equal(0.8f, fills[0].GetComponent<Image>().fillAmount, 1);
		Assert.Null(GameObject.Find("AddScore2"));

		GameObject popup = (GameObject)Object.Instantiate(Resources.Load("AddScore"));
		popup.GetComponent<AddScore>().SetScore(3);
		// SetScore(3) shows SpriteNumber[2], so the sprite index is the score minus one.
		Assert.Same(popup.GetComponent<AddScore>().SpriteNumber[2], popup.GetComponent<SpriteRenderer>().sprite);
		GameObject fade = new GameObject("Fade");
		fade.AddComponent<SpriteRenderer>();
		Host.Add<FadeOut>(fade, f => f.FadeOutTime = 1);
		Host.Add<SelfDestoy2>(new GameObject("Sparkle"), s => s.SelfDestroySeconds = 2);
		Host.Run(0.5f);
		Assert.True(fade.GetComponent<SpriteRenderer>().color.a < 0.6f);
		Host.Run(1.1f);
		// At 0.5 s the 1-second fade is below 0.6 alpha. By 1.6 s both the popup and the fade are
		// destroyed, while the 2-second sparkle lasts until after 2.1 s.
		Assert.True(popup == null && fade == null);
		Assert.NotNull(GameObject.Find("Sparkle"));
		Host.Run(0.5f);
		Assert.Null(GameObject.Find("Sparkle"));
	}
}
