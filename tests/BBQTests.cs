/*
 * Drives the barbecue scenes through the stub host. Most tests build the scene's objects by hand,
 * fill each script's fields in the callback given to Host.Add, advance simulated time with
 * Host.Run and Host.Frame, and then check the static GameDataPizza counters and scores and the
 * scene names that SceneManager.LoadScene recorded. The stab tests share Stab, which reuses one
 * emitter, stick head and tips board for both sticks, and the roasting test shares Stick for its
 * two sticks. StabRateBandsHoldTheirUpperBound calls the step-one score calculation directly,
 * without any scene.
 */
using UnityEngine;
using Xunit;

public class BBQTests : Stage
{
	[Fact]
	public void CuttingEndsInTheStabScene()
	{
		// Only index 1 of the Flavor2 arrays gets objects, so the run depends on flavor 2 being
		// chosen.
		GameDataPizza.FlavorID = 2;
		new GameObject("Voice").AddComponent<BBQCutPlaySound>();
		Host.Add<BBQCutManager>(new GameObject("BBQCutManager"), c => {
			c.Flavor1GOS = new GameObject[2]; c.Flavor1Knife = new GameObject[2];
			c.Flavor2GOS = new[] { null, Tagged("Shrimp", Vector3.zero, true) }; c.Flavor2Knife = new[] { null, Host.Prefab("ShrimpKnife") };
			c.ParticleFinish = Host.Prefab("Finish");
		});
		Host.Run(1.1f);
		// GameObject.Find skips inactive objects, so this also checks that the shrimp is active
		// after 1.1 seconds.
		Assert.NotNull(GameObject.Find("Shrimp"));
		NotificationCenter.DefaultCenter().PostNotification(null, "PizzaCutManager_CreateNext");
		Host.Run(3.6f);
		// LoadedScenes gathers every LoadScene call, so this also proves that no other scene was
		// requested.
		Assert.Equal(new[] { "KitchenAddBBQ" }, Host.LoadedScenes);
	}

	/// <summary>Two sticks of four; each emitted ingredient flies through the stick's head and is caught.</summary>
	void Stab(int orderNumber, int clicksPerStick)
	{
		new GameObject("PizzaReset").AddComponent<PizzaReset>();
		Host.Frame();
		new GameObject("Target").transform.position = Vector3.zero;
		GameObject ingrediant = Host.Prefab("Mushroom");
		// The 0.4 by 0.4 box is the only collider the physics step sees. The polygon collider is
		// disabled and so filtered out, and the body moves by its velocity each step.
		ingrediant.AddComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.4f);
		ingrediant.AddComponent<PolygonCollider2D>().enabled = false;
		ingrediant.AddComponent<Rigidbody2D>();
		Host.Add<BBQIngrediant>(ingrediant, i => i.OrderNumber = orderNumber);
		GameObject emitter = Host.Prefab("Emitter");
		emitter.transform.position = new Vector3(-6, 0, 0);
		Host.Add<BBQIngrediantEmitter>(emitter, e => { e.Flavor1Ingrediants = new[] { ingrediant }; e.TargetPosName = "Target"; });
		GameObject head = Tagged("Stick", Vector3.zero, true);
		head.AddComponent<Animator>();
		var poses = new GameObject[4];
		// The poses sit at local heights 0, 0.3, 0.6 and 0.9 under a head at the origin, so their
		// world positions equal their local ones.
		for (int i = 0; i < 4; i++) { poses[i] = Host.Prefab("Pos" + i); poses[i].transform.parent = head.transform; poses[i].transform.localPosition = new Vector3(0, i * 0.3f, 0); }
		Host.Add<StabHead>(head, h => { h.GoPoses = poses; h.EndParticle = Host.Prefab("End"); });
		GameObject board = Host.Prefab("TipsBoard");
		board.tag = "Ingrediant";
		GameObject tip = Host.Prefab("Tip1");
		tip.transform.parent = board.transform;
		GameObject tipSprite = Host.Prefab("TipSprite");
		tipSprite.AddComponent<SpriteRenderer>();
		tipSprite.transform.parent = tip.transform;
		Host.Add<TipsBG>(tip, t => { t.CorrectNuber = 1; t.goSprite = tipSprite; });
		Host.Add<BBQStabManager>(new GameObject("BBQStabManager"), m => {
			// Index 0 is left null and indexes 1 and 2 share one head, emitter and board, so both
			// sticks reuse the same objects.
			m.BBQStab = new[] { null, head, head }; m.Emitter = new[] { null, emitter, emitter }; m.TipsBoard = new[] { null, board, board };
		});
		Host.Frame();
		for (int stick = 0; stick < 2; stick++)
		{
			for (int i = 0; i < clicksPerStick; i++) Host.Click(new Vector3(3, 3, 0));
			Host.Run(11f);
		}
	}

	[Fact]
	public void PerfectStabbingScoresFull()
	{
		Stab(1, 4);
		// Two sticks with four clicks each give 8 stabs, and with order number 1 every one of them
		// counts as correct.
		Assert.Equal(8, GameDataPizza.StabTimes);
		Assert.Equal(8, GameDataPizza.StabTrailTimes);
		Assert.Equal(8, GameDataPizza.StabCorrectTimes);
		Assert.Equal(1, GameDataPizza.BBQ2Ingrediant4);
		Host.Run(7.1f);
		Assert.Equal(5, GameDataPizza.PizzaStep1Score);
		Assert.Equal(5, GameDataPizza.PizzaStep2Score);
		Assert.Equal(new[] { "KitchenRoastBBQ" }, Host.LoadedScenes);
	}

	[Fact]
	public void PoorStabbingScoresLow()
	{
		Stab(3, 8);
		// Order number 3 differs from the tip's CorrectNuber of 1, and with 8 clicks on each stick
		// no stab is expected to count as correct.
		Assert.Equal(0, GameDataPizza.StabCorrectTimes);
		Assert.Equal(3, GameDataPizza.BBQ1Ingrediant1);
		Host.Run(0.1f);
		Assert.Equal(1, GameDataPizza.PizzaStep1Score);
		Assert.Equal(1, GameDataPizza.PizzaStep2Score);
	}

	[Fact]
	public void StabRateBandsHoldTheirUpperBound()
	{
		// Each run scores StabTimes out of 10 trails. For example, 9 of 10 (0.9) is expected to
		// give 4 and 6 of 10 to give 1, so every ratio sits on the top edge of its band.
		int[] expected = { 5, 4, 3, 2, 1 };
		int[] stabs = { 10, 9, 8, 7, 6 };
		for (int i = 0; i < stabs.Length; i++)
		{
			GameDataPizza.StabTimes = stabs[i];
			GameDataPizza.StabTrailTimes = 10;
			GameDataPizza.CaculateBBQStep1Score();
			Assert.Equal(expected[i], GameDataPizza.PizzaStep1Score);
		}
	}

	GameObject Stick(string name, Vector3 at)
	{
		GameObject stick = Box(name, at);
		// A trigger box makes the physics step send trigger enter, stay and exit messages instead
		// of OnCollisionEnter2D.
		stick.GetComponent<BoxCollider2D>().isTrigger = true;
		var olds = new GameObject[5];
		var news = new GameObject[5];
		// Index 0 of both arrays stays null; only entries 1 to 4 get sprite objects.
		for (int i = 1; i < 5; i++) { olds[i] = SpriteObject(name + "Old" + i); news[i] = SpriteObject(name + "New" + i); }
		var sprites = new Sprite[7];
		for (int i = 0; i < 7; i++) sprites[i] = new Sprite();
		if (name == "BBQStick1") Host.Add<BBQStick1Ingrediant>(stick, s => { s.SpriteIngrediants1 = sprites; s.StickIngrediantsOld = olds; s.StickIngrediantsNew = news; s.TimeInterval = 0.2f; });
		else Host.Add<BBQStick2Ingrediant>(stick, s => { s.SpriteIngrediants1 = sprites; s.StickIngrediantsOld = olds; s.StickIngrediantsNew = news; s.TimeInterval = 0.2f; });
		return stick;
	}

	[Fact]
	public void RoastingBothSticksThroughBrushPepperAndSalt()
	{
		ScorePopups();
		new GameObject("PizzaReset").AddComponent<PizzaReset>();
		Host.Frame();
		Vector3 one = new Vector3(-2, 0, 0), two = new Vector3(2, 0, 0);
		Stick("BBQStick1", one);
		Stick("BBQStick2", two);
		var tipSprites = new Sprite[9];
		for (int i = 0; i < 9; i++) tipSprites[i] = new Sprite();
		GameObject tips1 = SpriteObject("Tips1");
		Host.Add<Tips1Stick>(tips1, t => t.Sprites = tipSprites);
		Host.Add<Tips2Stick>(SpriteObject("Tips2"), t => t.Sprites = tipSprites);

		GameObject brush = Tagged("BBQBrush", new Vector3(0, 4, 0), false);
		// The brush starts disabled, and the 0.5-second run below expects the rack to have enabled
		// it.
		Host.Add<BBQBrush>(brush, b => { b.ParticleTips = Host.Prefab("Tips"); b.ParticleDestroy = Host.Prefab("Puff"); b.MaxSpots = 2; b.MinTimeInterval = 0; b.enabled = false; });
		GameObject[] bottles = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			bottles[i] = Tagged(i == 0 ? "PepperBottle" : "SaltBottle", new Vector3(-5 + 10 * i, 4, 0), false);
			bottles[i].AddComponent<Animator>();
			GameObject pour = new GameObject("Pour" + i);
			pour.AddComponent<ParticleSystem>();
			if (i == 0) Host.Add<BBQPepperBottle>(bottles[i], b => { b.ParticleTips = Host.Prefab("Tips"); b.ParticlePour = pour; b.stick1DestPos = one; b.stick2DestPos = two; b.WaitForSeconds = 0.2f; b.enabled = false; });
			else Host.Add<BBQSaltBottle>(bottles[i], b => { b.ParticleTips = Host.Prefab("Tips"); b.ParticlePour = pour; b.stick1DestPos = one; b.stick2DestPos = two; b.WaitForSeconds = 0.2f; b.enabled = false; });
		}
		GameObject fire = new GameObject("StoveFire");
		fire.AddComponent<ParticleSystem>().isPlaying = true;
		GameObject rack = new GameObject("WoodenRack");
		rack.AddComponent<Animator>();
		Host.Add<WoodenRack>(rack, w => { w.Brush = brush; w.PepperBottle = bottles[0]; w.SaltBottle = bottles[1]; w.StoveFire = fire; w.ClipRoast = new AudioClip(); });
		Host.Run(0.5f);
		Assert.Equal(3, GameDataPizza.Stick1Stage);
		Assert.Same(tipSprites[3], tips1.GetComponent<SpriteRenderer>().sprite);
		Assert.True(brush.GetComponent<BBQBrush>().enabled);
		Assert.True(sound.efxSourceLong.isPlaying);

		Drag(brush, one + new Vector3(0, 0.1f, 0), one, one + new Vector3(0, 0.1f, 0), one, two + new Vector3(0, 0.1f, 0), two, two + new Vector3(0, 0.1f, 0), two);
		// Two spots on each of two sticks give the four oil points that MaxSpots of 2 allows per
		// stick.
		Assert.Equal(4, Host.Named("OilPoint(Clone)").Length);
		Assert.Equal(4, GameDataPizza.Stick1Stage);
		Assert.Equal(4, GameDataPizza.Stick2Stage);

		// The salt bottle is wide enough to touch both sticks: over the waiting second stick it
		// also touches the salted first one, and still salts the second.
		bottles[1].GetComponent<BoxCollider2D>().size = new Vector2(5, 1);
		foreach (GameObject bottle in bottles)
		{
			foreach (Vector3 stick in new[] { one, two })
			{
				if (bottle == bottles[1] && stick == two) Drag(bottle, two, new Vector3(0.5f, 0, 0));
				else Drag(bottle, stick);
				Host.Frame();
				// The stub Animator never clears its trigger list, so after the first pass this
				// only proves the trigger was set at some point.
				Assert.Contains("BottleRotate", bottle.GetComponent<Animator>().triggers);
				// The stub Animator plays no animation, so the message that ends the rotation is
				// sent here by hand.
				bottle.SendMessage("AfterRotate");
				Host.Run(1.3f);
			}
			Host.Run(0.3f);
		}
		Host.Run(0.5f);
		Assert.Equal(8, GameDataPizza.Stick1Stage);
		Assert.Equal(8, GameDataPizza.Stick2Stage);
		Assert.Equal(5, GameDataPizza.PizzaStep3Score);
		// Finishing both sticks is expected to stop the stove fire and the long sound effect.
		Assert.False(fire.GetComponent<ParticleSystem>().isPlaying);
		Assert.False(sound.efxSourceLong.isPlaying);
		Host.Run(3.6f);
		Assert.Equal(new[] { "EatBBQ" }, Host.LoadedScenes);
	}
}
