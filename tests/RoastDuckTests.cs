/*
 * Runs the roast-duck scenes: stove roasting with an oil brush and a fork, slicing with a knife
 * trail after a countdown, and wrapping with sauce, two sticks and a roll that is tapped flat.
 * Each test wires the manager script with prefabs registered through the Host, then drives
 * simulated mouse input and timed runs. It checks stage counters, spawned clones, piece scores in
 * GameData2 and which canvas ends up shown. Brush and SaucePot are shared so both painting steps
 * use the same dip-then-paint gesture.
 */
using UnityEngine;
using Xunit;

public class RoastDuckTests : Stage
{
	static GameObject Trigger(string name, Vector3 at)
	{
		// Box is expected to add a BoxCollider2D, which is made a trigger here so brushes and
		// sticks can pass over the object.
		GameObject go = Box(name, at);
		go.GetComponent<BoxCollider2D>().isTrigger = true;
		return go;
	}

	/// <summary>A sauce brush: dragged by its handle, painting with the "BrushPoint" at its tip.</summary>
	static GameObject BrushPrefab(string name, string nextMethod)
	{
		GameObject brush = Host.Prefab(name);
		brush.tag = "Ingrediant";
		brush.transform.position = new Vector3(-5, 3, 0);
		brush.AddComponent<BoxCollider2D>();
		GameObject point = Host.Prefab("BrushPoint");
		// The tip collider is 0.2 square and sits 0.4 below the handle. The strokes in Brush add
		// 0.4 upward to match.
		point.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
		point.transform.parent = brush.transform;
		point.transform.localPosition = new Vector3(0, -0.4f, 0);
		GameObject sause = Host.Prefab("SauseOnBrush");
		// The sauce on the brush starts hidden and is expected to show once the brush has been
		// dipped.
		sause.AddComponent<SpriteRenderer>().enabled = false;
		sause.transform.parent = brush.transform;
		// MaxSpots 3 caps the painted spots; the roasting test expects exactly three OilPoint
		// clones. A MinTimeInterval of 0 lets consecutive moves each paint.
		Host.Add<SauseBrush>(brush, b => { b.SauseOnBrush = sause; b.ParticleDestroy = Host.Prefab("Puff"); b.MaxSpots = 3; b.MinTimeInterval = 0; b.NextMethod = nextMethod; });
		return brush;
	}

	static void SaucePot(Vector3 at)
	{
		GameObject pot = Trigger("SaucePot", at);
		Host.Add<RoastSause>(pot, r => r.DestroyParticle = Host.Prefab("Drops"));
	}

	/// <summary>Dips the brush in the sauce pot for over a second, then paints strokes over the target.</summary>
	void Brush(string name, Vector3 pot, Vector3 target)
	{
		Vector3 at = GameObject.Find(name).transform.position;
		Host.MouseDown(Screen(at));
		Host.MouseMove(Screen(at));
		Host.MouseMove(Screen(pot));
		// Thirty moves at the pot hold the brush in the sauce long enough to load it.
		for (int i = 0; i < 30; i++) Host.MouseMove(Screen(pot));
		// Six strokes alternate 0.05 left and right at 0.4 above the target, so the tip passes
		// over the target while the handle is held above it.
		for (int i = 0; i < 6; i++) Host.MouseMove(Screen(target + new Vector3(0.05f * (i % 2 == 0 ? 1 : -1), 0.4f, 0)));
		Host.MouseUp(Screen(target));
	}

	[Fact]
	public void RoastingThroughBrushAndForkScoresTheTime()
	{
		ScorePopups();
		SaucePot(new Vector3(-5, -3, 0));
		GameObject duck = Trigger("RoastDuck", Vector3.zero);
		duck.AddComponent<RoastDuck>();
		Box("Fork", new Vector3(5, 0, 0)).AddComponent<Fork>();
		Host.Resource("OilBrush", BrushPrefab("OilBrush", "StoveManager_Next"));
		GameObject heart = new GameObject("UI_Heart"), next = new GameObject("UI_Next");
		CanvasOf(heart, true);
		CanvasOf(next);
		GameObject fire = Particles("Fire");
		var sprites = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
		// A TimeInterval of 0.1 makes the 0.3 s run below reach stage 3 and show the third duck
		// sprite.
		var stove = Host.Add<StoveManager>(new GameObject("StoveManager"), s => {
			s.TimeInterval = 0.1f; s.SpritesDuck = sprites; s.RoastDuckNew = SpriteObject("DuckNew"); s.RoastDuckOld = SpriteObject("DuckOld");
			s.AddScore2 = (GameObject)Resources.Load("AddScore2"); s.FireParticle = fire; s.UI_Heart = heart; s.UI_Next = next; s.ClipFire = new AudioClip();
		});
		Host.Frame();
		Assert.True(sound.efxSourceLong.isPlaying);
		Host.Run(0.3f);
		Assert.Equal(3, stove.Stage);
		Assert.Same(sprites[2], stove.RoastDuckNew.GetComponent<SpriteRenderer>().sprite);

		// With three spots painted and 0.3 s passed, the brush is gone and the stove is at stage
		// 5.
		Brush("OilBrush", new Vector3(-5, -3, 0), Vector3.zero);
		Assert.Equal(3, Host.Named("OilPoint(Clone)").Length);
		Host.Run(0.3f);
		Assert.Null(GameObject.Find("OilBrush"));
		Assert.Equal(5, stove.Stage);

		// Two fork clicks move the stove from stage 5 to 6.
		Host.Click(Screen(new Vector3(5, 0, 0)));
		Host.Click(Screen(new Vector3(5, 0, 0)));
		Assert.Equal(6, stove.Stage);
		// A fresh pot is added for the second painting pass, which ends at stage 8 with
		// Piece1Score 5, the fire off and the long sound stopped.
		SaucePot(new Vector3(-5, -3, 0));
		Brush("OilBrush", new Vector3(-5, -3, 0), Vector3.zero);
		Host.Run(0.3f);
		Assert.Equal(8, stove.Stage);
		Assert.Equal(5, GameData2.Piece1Score);
		Assert.False(fire.activeSelf);
		Assert.False(sound.efxSourceLong.isPlaying);
		Host.Run(4.6f);
		Assert.True(next.GetComponentInChildren<Canvas>().enabled);
		Assert.False(heart.GetComponentInChildren<Canvas>().enabled);
	}

	[Fact]
	public void SlicingCountsSawStrokesAfterTheCountdown()
	{
		ScorePopups();
		// Screen is qualified because the Stage helper method named Screen hides the UnityEngine
		// type inside this class.
		UnityEngine.Screen.width = 10;
		GameObject food = Host.Prefab("DuckSlice");
		food.tag = "Ingrediant";
		food.AddComponent<BoxCollider2D>();
		food.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
		GameObject piece = Host.Prefab("Piece");
		piece.AddComponent<Rigidbody2D>();
		GameObject count = Host.Prefab("SliceCount");
		count.AddComponent<Rigidbody2D>();
		count.AddComponent<TextMesh>();
		GameObject shadow = Host.Prefab("SliceShadow");
		shadow.AddComponent<ParticleSystem>();
		GameObject heart = new GameObject("UI_Heart"), next = new GameObject("UI_Next");
		CanvasOf(heart, true);
		CanvasOf(next);
		GameObject knife = new GameObject("SliceManager");
		knife.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
		GameObject trail = Trigger("Trail", new Vector3(-3, 0, 0));
		trail.GetComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
		trail.AddComponent<TrailRenderer>();
		trail.transform.parent = knife.transform;
		Host.Add<SliceManager>(knife, s => {
			s.Foods = new[] { food }; s.FoodPiece = new[] { piece }; s.SliceCount = count; s.SliceShadow = shadow;
			s.Dirts = new[] { Host.Prefab("Dirt1"), Host.Prefab("Dirt2") }; s.AddScore2 = (GameObject)Resources.Load("AddScore2");
			s.ParticleFinish = Host.Prefab("Finish"); s.UI_Heart = heart; s.UI_Next = next; s.ClipsSplash = new[] { new AudioClip() };
			// A three-second countdown precedes slicing; BestSliceCount is 10.
			s.CountDownSeconds = 3; s.BestSliceCount = 10;
		});
		GameObject countDown = new GameObject("CountDownLitter");
		TextMesh number = countDown.AddComponent<TextMesh>();
		countDown.AddComponent<CountDownLitter>();
		Host.Frame();
		Assert.Equal("3", number.text);
		// After three seconds the countdown text is cleared and the food is still present.
		Host.Run(3f);
		Assert.Equal("", number.text);
		Assert.NotNull(GameObject.Find("DuckSlice"));

		// Saw strokes: the trail passes through the food and turns back, twice.
		Host.MouseDown(Screen(new Vector3(-3, 0, 0)));
		// The trail starts at x -3 and sweeps right to 3, then back to -3, then a short way right
		// again. It crosses the food at 0 twice, giving the two SliceCount clones.
		foreach (float x in new[] { -1.5f, 0, 1.5f, 3, 1.5f, 0, -1.5f, -3, -1.5f })
			Host.MouseMove(Screen(new Vector3(x, 0, 0)));
		Host.MouseUp(Screen(new Vector3(-1.5f, 0, 0)));
		Assert.Equal(2, Host.Named("SliceCount(Clone)").Length);
		// Once sawing starts, the food's body becomes Static.
		Assert.Equal(RigidbodyType2D.Static, GameObject.Find("DuckSlice").GetComponent<Rigidbody2D>().bodyType);

		Host.Run(3f);
		Assert.Null(GameObject.Find("DuckSlice"));
		// Three seconds later the food has been replaced by four pieces. With 2 strokes against a
		// best of 10, Piece2Score is expected to be 2.
		Assert.Equal(4, Host.Named("Piece").Length);
		Host.Run(3.2f);
		Assert.Equal(2, GameData2.Piece2Score);
		Host.Run(4.6f);
		Assert.True(next.GetComponentInChildren<Canvas>().enabled);
	}

	[Fact]
	public void WrappingSauceSticksAndTheRoll()
	{
		ScorePopups();
		GameData2.IsTips = true;
		GameObject sauce = Host.Prefab("Sauce");
		// The sauce sits at (-5, -3), the same pot position that Brush is given below.
		sauce.transform.position = new Vector3(-5, -3, 0);
		sauce.AddComponent<BoxCollider2D>().isTrigger = true;
		Host.Add<RoastSause>(sauce, r => r.DestroyParticle = Host.Prefab("Drops"));

		GameObject wrapper = Host.Prefab("KaoYa1");
		wrapper.AddComponent<BoxCollider2D>().isTrigger = true;
		GameObject sauceOn = Host.Prefab("SauceOnWrapper");
		sauceOn.AddComponent<SpriteRenderer>().enabled = false;
		sauceOn.transform.parent = wrapper.transform;
		// The sticks land on the wrapper's centre, 0.6 and 0.4 from where their fillings show.
		GameObject[] onWrapper = { Host.Prefab("CucumberOnWrapper"), Host.Prefab("RoastOnWrapper") };
		foreach (GameObject o in onWrapper) { o.AddComponent<SpriteRenderer>().enabled = false; o.transform.parent = wrapper.transform; }
		onWrapper[0].transform.localPosition = new Vector3(0.6f, 0, 0);
		// The two fillings show at local offsets 0.6 and 0.4 from the wrapper's centre. The
		// existing comment below averages these distances.
		onWrapper[1].transform.localPosition = new Vector3(0, 0.4f, 0);
		Host.Add<WrapperStatic>(wrapper, w => w.SauceOnWrapper = sauceOn);
		// WrapperIngrediant starts disabled and is expected to be enabled once sauce is on the
		// wrapper.
		Host.Add<WrapperIngrediant>(wrapper, w => { w.IngrediantsOnWrapper = onWrapper; w.enabled = false; });

		GameObject[] sticks = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			Vector3 at = new Vector3(3 + 2 * i, -3, 0);
			sticks[i] = Host.Prefab(i == 0 ? "CucumberStickPlate" : "RoastStickPlate");
			sticks[i].tag = "Ingrediant";
			sticks[i].transform.position = at;
			sticks[i].AddComponent<BoxCollider2D>();
			// Each stick moves from its start at x 3 or 5 to (0, 0.2) above the wrapper.
			Host.Add<MovingObject>(sticks[i], m => { m.originalPos = at; m.destPos = new Vector3(0, 0.2f, 0); });
		}

		GameObject roll = Host.Prefab("KaoYa2");
		roll.transform.position = new Vector3(0, 2, 0);
		roll.AddComponent<BoxCollider2D>();
		GameObject rollWrapper = Host.Prefab("RollWrapper");
		rollWrapper.AddComponent<SpriteRenderer>();
		rollWrapper.transform.parent = roll.transform;
		GameObject[] fillings = { Host.Prefab("Filling1"), Host.Prefab("Filling2"), Host.Prefab("Filling3") };
		foreach (GameObject f in fillings) { f.AddComponent<SpriteRenderer>(); f.transform.parent = roll.transform; }
		var rollSprites = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
		Host.Add<KaoYaReadyToHit>(roll, k => {
			k.Wrapper = rollWrapper; k.Ingrediant1OnWrapper = fillings[0]; k.Ingrediant2OnWrapper = fillings[1]; k.Ingrediant3OnWrapper = fillings[2];
			k.SpriteSpringRoll = rollSprites; k.HitParticle = Host.Prefab("Hit"); k.FinishParticle = Host.Prefab("Finish");
			k.AddScore2 = (GameObject)Resources.Load("AddScore2"); k.MethodName = "WrapManager_WrapFinish"; k.PieceIndex = 2;
		});

		GameObject tips = SpriteObject("ClickTips", false);
		tips.AddComponent<ClickTips>();
		GameObject heart = new GameObject("UI_Heart"), next = new GameObject("UI_GoToRestaurant");
		CanvasOf(heart, true);
		CanvasOf(next);
		Host.Add<WrapManager>(new GameObject("WrapManager"), w => {
			w.Sauce = sauce; w.SauceBrush = BrushPrefab("SauceBrush", "WrapperStatic_EnableSause"); w.ParticleCreate = Host.Prefab("Create");
			w.KaoYa1 = wrapper; w.CucumberStickPlate = sticks[0]; w.RoastStickPlate = sticks[1]; w.KaoYa2 = roll;
		});
		// After 1.7 s the wrap manager has the wrapper in place.
		Host.Run(1.7f);
		Assert.NotNull(GameObject.Find("KaoYa1"));

		Brush("SauceBrush", new Vector3(-5, -3, 0), Vector3.zero);
		Host.Frame();
		Assert.True(GameObject.Find("SauceOnWrapper").GetComponent<SpriteRenderer>().enabled);
		Assert.True(GameObject.Find("KaoYa1").GetComponent<WrapperIngrediant>().enabled);
		Host.Run(1.7f);

		foreach (string stick in new[] { "CucumberStickPlate", "RoastStickPlate" })
		{
			Vector3 at = GameObject.Find(stick).transform.position;
			Host.MouseDown(Screen(at));
			Host.MouseMove(Screen(Vector3.zero));
			Host.MouseMove(Screen(Vector3.zero));
			Host.MouseMove(Screen(Vector3.zero));
			// Each stick is gone after three moves over the wrapper, before the mouse is released.
			Assert.Null(GameObject.Find(stick));
			Host.MouseUp(Screen(Vector3.zero));
		}
		Assert.True(GameObject.Find("RoastOnWrapper").GetComponent<SpriteRenderer>().enabled);
		Host.Run(1.7f);

		// The roll's tip, then four taps squash it, score piece 3 from the sticks' average distance
		// (1.0 over four, 0.25, the third band) and finish the wrap.
		GameObject rolled = GameObject.Find("KaoYa2").GetComponent<KaoYaReadyToHit>().Wrapper;
		NotificationCenter.DefaultCenter().PostNotification(null, "KaoYaReadyToHit_ReadyToHit");
		// The ready-to-hit post places the click tips on the roll's y of 2.
		Assert.True(tips.GetComponent<SpriteRenderer>().enabled);
		Assert.Equal(2f, tips.transform.position.y);
		for (int i = 0; i < 3; i++) { Host.Click(Screen(new Vector3(0, 2, 0))); Host.Run(0.4f); }
		// Three taps bring the roll to its fourth sprite; a fourth tap destroys it and records
		// Piece3Score 3.
		Assert.Same(rollSprites[3], rolled.GetComponent<SpriteRenderer>().sprite);
		Host.Click(Screen(new Vector3(0, 2, 0)));
		Host.Run(0.4f);
		Assert.Null(GameObject.Find("KaoYa2"));
		Assert.Equal(3, GameData2.Piece3Score);
		Host.Run(4.6f);
		Assert.True(next.GetComponentInChildren<Canvas>().enabled);

		// The next wrap round starts from zero distances.
		new GameObject("WrapManager").AddComponent<WrapManager>();
		// The reset is checked right after the component is added, with no frame run.
		Assert.Equal(0f, GameData2.TotalDistance);
	}
}
