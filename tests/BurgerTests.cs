/*
 * Tests the burger restaurant: slicing with the knife until the burger kitchen loads, squeezing a
 * sauce bottle that records a choice and reveals the finished sauce, and the frying round from
 * pouring oil through three flips to switching the stove off and loading the ready scene.
 * GameDataBurger statics are set before the first frame wherever components read them. Time is
 * then stepped with Host.Frame and Host.Run, so the order of setup, frames, drags and messages
 * follows what the scene scripts expect.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BurgerTests : Stage
{
	/// <summary>
	/// Returns distinct Sprite instances, so Assert.Same can tell which one a component assigned.
	/// </summary>
	static Sprite[] Sprites(int count)
	{
		var sprites = new Sprite[count];
		for (int i = 0; i < count; i++) sprites[i] = new Sprite();
		return sprites;
	}

	[Fact]
	public void KnifeCutsEachSliceThenOpensTheBurgerKitchen()
	{
		Host.Add<SetRestaurantIndex>(new GameObject("Restaurant"), s => s.RestaurantIndex = 2);
		Host.Add<SetStepIndex>(new GameObject("Step"), s => s.StepIndex = 2);
		// After the first frame GameDataBurger holds restaurant 2 but step number 0, even though
		// StepIndex is 2.
		new GameObject("ResetData").AddComponent<ResetData>();
		GameObject tomato = new GameObject("Tomato");
		tomato.AddComponent<SpriteRenderer>();
		var cuts = Sprites(3);
		Host.Add<TomatoCut>(tomato, t => t.Sprites = cuts);
		// (6, 4, 0) is the knife's resting place; it is expected back there after the cuts.
		GameObject knife = Tagged("Knife", new Vector3(6, 4, 0), false);
		var slices = new GameObject[4];
		for (int i = 0; i < 4; i++) slices[i] = Host.Prefab("Slice" + i);
		var poses = new[] { new Vector3(-1, 2, 0), new Vector3(0, 2, 0), new Vector3(1, 2, 0) };
		Host.Add<Knife>(knife, k => { k.CutPoses = poses; k.FoodSlice = slices; k.Sprite2 = new Sprite(); });
		Host.Frame();
		Assert.Equal(2, GameDataBurger.CurrentRestaurantIndex);
		Assert.Equal(0, GameDataBurger.StepNumber);

		Drag(knife, new Vector3(6, 0, 0));
		// A drag made before the Knife_FirstTimeMove notification creates no slice.
		Assert.Null(GameObject.Find("Slice0(Clone)"));
		NotificationCenter.DefaultCenter().PostNotification(null, "Knife_FirstTimeMove");
		Host.Run(0.5f);
		// Half a second after the notification, the knife rests on the first cut pose.
		Assert.Equal(poses[0], knife.transform.position);

		for (int i = 0; i < 3; i++)
		{
			// Each downward drag of 2.5 and then 5 units from the knife's current spot makes one
			// cut, and cut i puts cuts[i] on the tomato.
			Drag(knife, knife.transform.position + new Vector3(0, -2.5f, 0), knife.transform.position + new Vector3(0, -5f, 0));
			Host.Frame();
			Assert.Same(cuts[i], tomato.GetComponent<SpriteRenderer>().sprite);
		}
		// After the third cut an object named Slice3 is present.
		Assert.NotNull(GameObject.Find("Slice3"));
		Host.Run(0.5f);
		Assert.Equal(new Vector3(6, 4, 0), knife.transform.position);
		// The knife is home again 0.5 s after the last cut, and a further second later
		// KitchenCookBurger is the only scene loaded.
		Host.Run(1f);
		Assert.Equal(new[] { "KitchenCookBurger" }, Host.LoadedScenes);
	}

	[Fact]
	public void SaucesPaintSpotsAndRecordTheChoice()
	{
		// All four choices start at 1, so the later change to Step3Choice alone can be seen.
		GameDataBurger.Step1Choice = 1; GameDataBurger.Step2Choice = 1; GameDataBurger.Step3Choice = 1; GameDataBurger.Step4Choice = 1;
		new GameObject("BunPoint").transform.position = Vector3.zero;
		GameObject finish = new GameObject("KetchupFinish");
		finish.AddComponent<SpriteRenderer>().enabled = false;
		GameObject ketchup = Tagged("Ketchup", new Vector3(4, 0, 0), false);
		ketchup.AddComponent<PolygonCollider2D>();
		GameObject nozzle = new GameObject("Nozzle");
		nozzle.transform.parent = ketchup.transform;
		// The nozzle sits half a unit below the bottle, which puts it near BunPoint when the
		// bottle is dragged to y 0.5.
		nozzle.transform.localPosition = new Vector3(0, -0.5f, 0);
		Host.Add<KetchupBottle>(ketchup, k => {
			// With MaxSpots 3 and MinTimeInterval 0, the five-point drag below is enough to finish
			// the sauce.
			k.StrKetchupFinish = "KetchupFinish"; k.StrTargetPoint = "BunPoint"; k.SauseBottlePoint = nozzle; k.MaxSpots = 3; k.MinTimeInterval = 0;
			k.ParticleDestroy = Host.Prefab("Puff"); k.IsMoveIntoScenes = false; k.DestPos = new Vector3(4, 0, 0); k.HasStartAnimation = true;
		});
		GameDataBurger.CurrentRestaurantIndex = 2;
		// The bottle squashes: wider and lower, never taller.
		for (int i = 0; i < 12; i++)
		{
			Host.Frame(0.05f);
			Assert.True(ketchup.transform.localScale.y <= 1f);
		}
		Assert.Equal(1.2f, ketchup.transform.localScale.x, 1);
		Assert.Equal(0.8f, ketchup.transform.localScale.y, 1);
		// Extra time lets the start animation finish before the drag.
		Host.Run(0.7f);

		Drag(ketchup, new Vector3(0, 0.6f, 0), new Vector3(0.1f, 0.5f, 0), new Vector3(0, 0.4f, 0), new Vector3(0.1f, 0.5f, 0), new Vector3(0, 0.5f, 0));
		// Finishing sets Step3Choice to 2, shows the finished sprite, removes the bottle and
		// leaves no spot clones behind.
		Assert.Equal(2, GameDataBurger.Step3Choice);
		Assert.True(finish.GetComponent<SpriteRenderer>().enabled);
		Assert.Null(GameObject.Find("Ketchup"));
		Assert.Empty(Host.Named("SausePointPoint(Clone)"));

		GameObject[] choices = new GameObject[3];
		for (int i = 0; i < 3; i++) { choices[i] = new GameObject("Choice" + i); choices[i].AddComponent<SpriteRenderer>(); }
		Sprite[] sauces = Sprites(3);
		Host.Add<BurgeReadySprite>(new GameObject("Ready"), r => { r.Sprite1 = Sprites(3); r.Sprite2 = Sprites(3); r.Sprite3 = sauces; r.Choice1 = choices[0]; r.Choice2 = choices[1]; r.Choice3 = choices[2]; });
		Host.Frame();
		// Choice3 shows sauces[2], the entry whose index matches Step3Choice.
		Assert.Same(sauces[2], choices[2].GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void FryingRoundScoresThePattyAndMovesOn()
	{
		GameDataBurger.CurrentCharactorIndex = 0;
		// Character and score are reset because they are statics that other tests may change.
		GameDataBurger.Step1Score = 0;
		GameObject pan = Box("Pan", Vector3.zero);
		pan.transform.localScale = new Vector3(3, 3, 1);
		pan.GetComponent<BoxCollider2D>().isTrigger = true;
		pan.AddComponent<StaticObject>();
		// The pan is a scaled trigger box with its edge collider off, so dropped objects detect it
		// by overlap.
		pan.AddComponent<EdgeCollider2D>().enabled = false;
		GameObject oil = new GameObject("OilInSprite"), halo = new GameObject("Halo"), smoke = new GameObject("Smoke");
		oil.AddComponent<SpriteRenderer>();
		halo.AddComponent<SpriteRenderer>().enabled = false;
		smoke.AddComponent<ParticleSystem>();
		Host.Add<Pan>(pan, p => { p.OilInSprirte = oil; p.OilInPan = Particles("OilInPan"); p.Halo = halo; p.Smoke = smoke; p.ClipFry = new AudioClip(); });

		GameObject tuner = Tagged("PancakeTuner", new Vector3(5, 0, 0), true);
		tuner.AddComponent<PancakeTuner>();
		Host.Add<CookManger>(new GameObject("CookManger"), c => c.PancakeTuner = tuner);
		GameObject button = Box("StoveButton", new Vector3(0, -4, 0));
		button.AddComponent<SpriteRenderer>();
		var stove = Host.Add<StoveButton>(button, s => { s.SpriteOn = new Sprite(); s.SpriteOff = new Sprite(); s.Particle = Host.Prefab("Sparks"); s.NextScene = "KitchenBurgerReady"; });

		GameObject bottle = Tagged("OilBottle", new Vector3(-5, 0, 0), false);
		bottle.AddComponent<Animator>();
		GameObject pour = new GameObject("Pour");
		pour.AddComponent<ParticleSystem>();
		// After the pour rotation, the bottle is given the method name Pan_AddOil.
		Host.Add<OilBottle>(bottle, o => { o.destPos = new Vector3(0.5f, 0.5f, 0); o.ParticlePour = pour; o.AfterRotateMethodName = "Pan_AddOil"; });
		GameObject patty = Tagged("BeefRaw", new Vector3(-5, -3, 0), false);
		var cooked = Sprites(4);
		Host.Add<MoveCookingFood>(patty, m => m.destPos = Vector3.zero);
		Host.Add<CookingFood>(patty, c => c.Sprites = cooked);
		new GameObject("Plate4");

		GameObject percentage = new GameObject("UI_CookPercentage");
		CanvasOf(percentage);
		GameObject mask = new GameObject("TimeBar");
		mask.AddComponent<Image>();
		GameObject expression = Host.Prefab("Expression");
		GameObject animal = Host.Prefab("Animal");
		animal.AddComponent<SpriteRenderer>();
		animal.transform.parent = expression.transform;
		Sprite[] happy = Sprites(3);
		Host.Add<Expression>(expression, e => { e.Animal = animal; e.HappySprite = happy; e.GroomySprite = Sprites(3); e.AngrySprite = Sprites(3); });
		// Both arrays hold a 0 followed by three equal values, one for each of the three flip
		// steps looped below.
		Host.Add<UI_CookPercentage>(percentage, u => { u.Seconds = new float[] { 0, 2, 2, 2 }; u.CooksTimes = new float[] { 0, 8, 8, 8 }; u.GameExpression = expression; u.TimeBarMask = mask; });
		Host.Frame();

		// The stove stays off until the oil is in.
		Host.Click(Screen(button.transform.position));
		Assert.False(halo.GetComponent<SpriteRenderer>().enabled);
		Drag(bottle, Vector3.zero);
		Host.Frame();
		Assert.Contains("BottleRotate", bottle.GetComponent<Animator>().triggers);
		// AfterRotate is sent directly; the 6.5 s run that follows lets the oil sprite reach full
		// opacity and makes the stove pressable.
		bottle.SendMessage("AfterRotate");
		Host.Run(6.5f);
		Assert.Equal(1f, oil.GetComponent<SpriteRenderer>().color.a, 1);
		Assert.True(stove.CanPressed);
		Host.Click(Screen(button.transform.position));
		Assert.True(halo.GetComponent<SpriteRenderer>().enabled);
		// A press lights the halo and blocks further presses until the frying is done.
		Assert.False(stove.CanPressed);

		Drag(patty, Vector3.zero);
		Host.Frame();
		// A patty dropped on the pan becomes its child, shows the first cooked sprite, and starts
		// the looping fry sound.
		Assert.Same(pan.transform, patty.transform.parent);
		Assert.Same(cooked[0], patty.GetComponent<SpriteRenderer>().sprite);
		Assert.True(sound.efxSourceLong.isPlaying);

		// Each step presses on the tuner, wiggles it six times 0.2 units out and back, and
		// releases. After 2 s the patty shows cooked[step] and the expression shows happy[0].
		for (int step = 1; step <= 3; step++)
		{
			GameObject current = GameObject.Find("PancakeTuner");
			Vector3 off = current.transform.position;
			Host.MouseDown(Screen(off));
			Host.MouseMove(Screen(off));
			for (int tap = 0; tap < 6; tap++)
			{
				Host.MouseMove(Screen(new Vector3(0.2f, 0, 0)));
				Host.MouseMove(Screen(new Vector3(0.2f, 0, 0)));
				Host.MouseMove(Screen(off));
				Host.MouseMove(Screen(off));
			}
			Host.MouseUp(Screen(off));
			Host.Run(2f);
			Assert.Same(cooked[step], patty.GetComponent<SpriteRenderer>().sprite);
			Assert.Same(happy[0], GameObject.Find("Expression").GetComponentInChildren<SpriteRenderer>().sprite);
			// The expression is removed before the next step so that step's lookup finds a fresh
			// one.
			GameObject.Find("Expression").SendMessage("SelfDestoy");
			Host.Frame();
		}
		Assert.True(stove.CanPressed);
		Host.Click(Screen(button.transform.position));
		Assert.False(halo.GetComponent<SpriteRenderer>().enabled);
		Assert.False(sound.efxSourceLong.isPlaying);
		// After the third flip the stove can be pressed again. Turning it off stops the halo and
		// the fry sound and leaves Step1Score at 5; 3.1 s later KitchenBurgerReady loads.
		Assert.Equal(5, GameDataBurger.Step1Score);
		Host.Run(3.1f);
		Assert.Equal(new[] { "KitchenBurgerReady" }, Host.LoadedScenes);
	}
}
