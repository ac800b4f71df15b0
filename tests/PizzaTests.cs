/*
 * Runs the pizza flow: cutting the ingredients of a flavour, assembling dough, sauce and toppings
 * with drag-and-drop scoring, and timing the oven. Each test builds its scene objects, resets the
 * static GameDataPizza fields it checks, then drives clicks, drags, notifications and timed runs.
 * It then asserts on found objects, step counters, scores and the scenes loaded at the end.
 * AddPizzaManager and PizzaCutManager read their ingredient arrays by step index, and index 0 is
 * left null in both.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PizzaTests : Stage
{
	/// <summary>
	/// The three heart fills start empty, so a full first heart shows the stage result was written
	/// into it.
	/// </summary>
	static GameObject Hearts()
	{
		GameObject hearts = new GameObject("UI_Heart");
		CanvasOf(hearts);
		var fills = new GameObject[3];
		for (int i = 0; i < 3; i++) { fills[i] = new GameObject("Heart" + (i + 1)); fills[i].AddComponent<Image>().fillAmount = 0; }
		Host.Add<UI_Heart>(hearts, h => { h.Heart1Content = fills[0]; h.Heart2Content = fills[1]; h.Heart3Content = fills[2]; });
		return hearts;
	}

	[Fact]
	public void CuttingSpawnsEachItemUntilTheAddScene()
	{
		// FlavorID starts at 3, and PizzaReset is expected to set it back to 1 within 1.1 s.
		GameDataPizza.FlavorID = 3;
		new GameObject("PizzaReset").AddComponent<PizzaReset>();
		GameObject tomato = Tagged("Tomato", Vector3.zero, true);
		Host.Add<PeelManager>(tomato, p => { p.DestroyName = "Tomato"; p.PeelTips = Host.Prefab("PeelTips"); });
		GameObject knife = Host.Prefab("TomatoKnife");
		Host.Add<PizzaCutManager>(new GameObject("PizzaCutManager"), c => {
			// Index 1 holds the tomato with its knife, and index 2 holds the cheese with no knife.
			c.Flavor1GOS = new[] { null, tomato, Tagged("Cheese", Vector3.zero, true) }; c.Flavor1Knife = new[] { null, knife, null };
			c.ParticleFinish = Host.Prefab("Finish");
		});
		Host.Run(1.1f);
		Assert.Equal(1, GameDataPizza.FlavorID);
		Assert.NotNull(GameObject.Find("Tomato"));
		Assert.NotNull(GameObject.Find("TomatoKnife"));
		Assert.NotNull(GameObject.Find("PeelTips(Clone)"));

		NotificationCenter.DefaultCenter().PostNotification(null, "PeelManager_AddCount");
		Host.Run(1.1f);
		// The cheese is not found while the tomato is still on the board. Two AddCount posts
		// remove the tomato and bring the cheese in.
		Assert.Null(GameObject.Find("Cheese"));
		NotificationCenter.DefaultCenter().PostNotification(null, "PeelManager_AddCount");
		Host.Run(1.1f);
		Assert.Null(GameObject.Find("Tomato"));
		Assert.NotNull(GameObject.Find("Cheese"));

		NotificationCenter.DefaultCenter().PostNotification(null, "PizzaCutManager_CreateNext");
		// After the last item, CreateNext and 3.6 s lead to KitchenAddPizza.
		Host.Run(3.6f);
		Assert.Equal(new[] { "KitchenAddPizza" }, Host.LoadedScenes);
	}

	/// <summary>
	/// Drags through the Stage helper, then runs one frame so code that reacts after the release
	/// has run before the test asserts.
	/// </summary>
	void Drop(GameObject item, Vector3 to)
	{
		Drag(item, to);
		Host.Frame();
	}

	[Fact]
	public void DoughSauceAndToppingsScoreByPlacement()
	{
		GameDataPizza.FlavorID = 1;
		GameDataPizza.PizzaStep = 0; GameDataPizza.PizzaHeartStep = 1; GameDataPizza.Step1Count = 0; GameDataPizza.Step2Count = 0;
		GameDataPizza.TotalPizzaDistance = 0; GameDataPizza.RightFoodTime = 0;
		ScorePopups();
		GameObject hearts = Hearts();
		GameObject center = new GameObject("IngrediantCenterPoint");
		center.AddComponent<SpriteRenderer>().enabled = false;
		// The hidden centre point at (0, 0.2) is where the sauce drop at (0.1, 0.3) below lands
		// close enough to count.
		center.transform.position = new Vector3(0, 0.2f, 0);

		GameObject dough = Host.Prefab("PizzaBase");
		dough.AddComponent<PolygonCollider2D>().size = new Vector2(4, 4);
		dough.AddComponent<EdgeCollider2D>().enabled = false;
		GameObject doughSprite = Host.Prefab("Dough");
		doughSprite.transform.parent = dough.transform;
		// The dough posts AddPizzaManager_CreateNext once its entrance ends, and its
		// EdgeCollider2D stays off until the sauce goes on.
		Host.Add<PizzaBase>(dough, p => { p.Dough = doughSprite; p.EventAfterEnter = "AddPizzaManager_CreateNext"; });

		GameObject bottle = Host.Prefab("SprayBottle");
		bottle.transform.position = new Vector3(5, 0, 0);
		// The bottle's entrance ends where it starts, at (5, 0), so a missed spray returns there.
		Host.Add<EnterAnimation>(bottle, e => e.DestPos = new Vector3(5, 0, 0));
		GameObject spray = Tagged("Spray", Vector3.zero, true);
		spray.transform.parent = bottle.transform;
		spray.transform.localPosition = Vector3.zero;
		spray.AddComponent<Spray>();
		GameObject drops = Host.Prefab("SauceDrops");
		drops.AddComponent<Rigidbody2D>();
		drops.AddComponent<PolygonCollider2D>().isTrigger = true;
		drops.AddComponent<AfterSpray>();
		drops.transform.parent = spray.transform;

		var circles = new GameObject[6];
		for (int i = 0; i < 6; i++) { circles[i] = new GameObject("Circle" + i); circles[i].AddComponent<SpriteRenderer>().enabled = false; }
		GameObject[] toppings = new GameObject[3];
		for (int step = 0; step < 3; step++)
		{
			GameObject targets = new GameObject("Targets" + step);
			for (int t = 0; t < 3; t++)
			{
				GameObject point = new GameObject("Target" + step + t);
				point.transform.parent = targets.transform;
				// Each step's three targets sit at x -1, 0 and 1, y -1. The items begin at x -6,
				// -4.5 and -3, y 3.
				point.transform.position = new Vector3(-1 + t, -1, 0);
			}
			toppings[step] = Host.Prefab("Topping" + step);
			for (int t = 0; t < 3; t++)
			{
				GameObject item = Tagged("Item" + step + t, new Vector3(-6 + t * 1.5f, 3, 0), true);
				item.transform.parent = toppings[step].transform;
				int s = step;
				Host.Add<IngrediantDrag>(item, d => { d.TargetPointNameParent = "Targets" + s; d.IsTargetFood = true; });
			}
			Host.Add<EnterAnimation>(toppings[step], e => e.MethodName2 = "");
		}
		GameObject starsObject = new GameObject("UI_StarsIngrediant");
		CanvasOf(starsObject);
		GameObject images = new GameObject("Images"), number = new GameObject("Number");
		number.AddComponent<Text>();
		var flavorImages = new GameObject[6];
		for (int i = 0; i < 6; i++) { flavorImages[i] = new GameObject("Image" + i); flavorImages[i].AddComponent<Image>(); flavorImages[i].transform.parent = images.transform; }
		Host.Add<UI_StarsIngrediant>(starsObject, u => {
			u.SpriteLabel = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite(), new Sprite(), new Sprite() };
			u.Star = new GameObject("Star"); u.Star.AddComponent<Image>(); u.IngrediantImages = images; u.IngrediantNumber = number; u.Flavor1Ingrediants = flavorImages;
		});
		Host.Add<AddPizzaManager>(new GameObject("AddPizzaManager"), a => {
			// Steps run by index: dough at 1, spray bottle at 2, and the three topping groups at 3
			// to 5.
			a.Ingrediants1 = new[] { null, dough, bottle, toppings[0], toppings[1], toppings[2] };
			a.CircleTips = circles; a.SuccessParticle = Host.Prefab("Success");
		});
		Host.Frame();

		// The dough slides in, then four taps flatten it and bring the sauce.
		Host.Run(0.9f);
		// Four taps 0.3 s apart flatten the dough and move PizzaStep to 2. The circle tip then
		// shown is the one at the same index.
		for (int i = 0; i < 4; i++) { Host.Click(Vector3.zero); Host.Run(0.3f); }
		Assert.Equal(2, GameDataPizza.PizzaStep);
		Host.Run(0.9f);
		Assert.True(circles[2].GetComponent<SpriteRenderer>().enabled);

		// A drop at (2, 2) misses the base, so the spray goes back to (5, 0).
		Drop(GameObject.Find("Spray"), new Vector3(2, 2, 0));
		Assert.Equal(new Vector3(5, 0, 0), GameObject.Find("Spray").transform.position);
		// Dropped near the centre, the bottle is destroyed and the drops are reparented to the
		// base, which also enables its edge collider.
		Drop(GameObject.Find("Spray"), new Vector3(0.1f, 0.3f, 0));
		Assert.Null(GameObject.Find("SprayBottle"));
		Assert.Same(GameObject.Find("PizzaBase").transform, GameObject.Find("SauceDrops").transform.parent);
		Assert.True(GameObject.Find("PizzaBase").GetComponent<EdgeCollider2D>().enabled);
		Assert.Equal(3, GameDataPizza.PizzaStep);

		for (int step = 0; step < 3; step++)
		{
			Host.Run(0.9f);
			GameObject first = GameObject.Find("Item" + step + "0");
			// An item dropped far from every target goes back to its start and keeps its tag.
			Drop(first, new Vector3(3, 3, 0));
			Assert.Equal(new Vector3(-6, 3, 0), first.transform.position);
			for (int t = 0; t < 3; t++)
				Drop(GameObject.Find("Item" + step + t), new Vector3(-1 + t + 0.05f, -1, 0));
			Assert.Equal("Untagged", first.tag);
			Host.Run(1.3f);
		}
		Assert.Equal(5, GameDataPizza.PizzaStep1Score);
		Assert.Equal(5, GameDataPizza.PizzaStep2Score);
		// The next pizza of the session is graded on its own nine placements.
		for (int i = 0; i < 9; i++) { GameDataPizza.CaculatePizzaStep1Score(0.08f); GameDataPizza.CaculatePizzaStep2Score(true); }
		Assert.Equal(5, GameDataPizza.PizzaStep1Score);
		Assert.Equal(5, GameDataPizza.PizzaStep2Score);
		Assert.True(hearts.GetComponentInChildren<Canvas>().enabled);
		Host.Run(6.5f);
		Assert.Equal(2, GameDataPizza.PizzaHeartStep);
		// The fill is compared to one decimal place, so any value that rounds to 1.0 passes.
		Assert.Equal(1f, hearts.GetComponent<UI_Heart>().Heart1Content.GetComponent<Image>().fillAmount, 1);
		Host.Run(0.7f);
		Assert.Equal(new[] { "KitchenStovePizza" }, Host.LoadedScenes);
	}

	[Fact]
	public void OvenTimeIsScoredAgainstThreeMinutes()
	{
		ScorePopups();
		GameDataPizza.OvenSeconds = 0;
		GameObject text = new GameObject("TimeText");
		text.AddComponent<TextMesh>();
		GameObject knob = Tagged("OvenKnob", new Vector3(3, 0, 0), false);
		GameObject button = Tagged("OvenButton", new Vector3(3, -2, 0), false);
		Host.Add<OvenKnob>(knob, k => { k.TimeText = text; k.OvenButton = button; });
		Host.Add<OvenButton>(button, b => { b.OvenKnob = knob; b.enabled = false; });
		GameObject oven = new GameObject("Oven");
		oven.AddComponent<Animator>();
		Host.Add<MicrowaveOven>(oven, m => { m.TimeText = text; m.OvenKnob = knob; m.TipTime = Host.Prefab("TipTime"); m.TipClick = Host.Prefab("TipClick"); });
		Host.Frame();
		// Starting the oven scene moves the heart step to 3.
		Assert.Equal(3, GameDataPizza.PizzaHeartStep);
		oven.SendMessage("AfterOvenClose");
		Assert.NotNull(GameObject.Find("TipClick(Clone)"));

		// Six knob clicks reach 180 s, which is 30 s per click. The time shows as "03:00" in red,
		// and the start button is enabled.
		for (int i = 0; i < 6; i++) Host.Click(Screen(knob.transform.position));
		Assert.Equal(180, GameDataPizza.OvenSeconds);
		Assert.Equal("03:00", text.GetComponent<TextMesh>().text);
		Assert.Equal(Color.red, text.GetComponent<TextMesh>().color);
		Assert.True(button.GetComponent<OvenButton>().enabled);

		Host.Click(Screen(button.transform.position));
		Assert.False(knob.GetComponent<OvenKnob>().enabled);
		// The second argument to Run is the step size. Two seconds of running take the display to
		// "00:00" and give a full score of 5 for the three-minute setting.
		Host.Run(2f, 0.01f);
		Assert.Equal("00:00", text.GetComponent<TextMesh>().text);
		Assert.Equal(5, GameDataPizza.PizzaStep3Score);
		Host.Run(3.6f);
		Assert.Equal(new[] { "EatPizza" }, Host.LoadedScenes);
	}
}
