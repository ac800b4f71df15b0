/*
 * Drives the dumpling, steamed-bun and spring-roll kitchen scripts through a scripted host, with
 * no real player. Each test builds its scene objects in code, sets the static GameData2 or
 * GameData fields, then advances frames and time and sends simulated mouse input and
 * notifications. It then checks positions, renderers, scores and Host.LoadedScenes. Shared
 * builders make draggable ingredients, next-scene panels, blend-step prefabs and cook buttons, so
 * each test wires only the fields its scripts read. Components are added before the first
 * Host.Frame so their start-up sees the assigned fields.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class KitchenTests : Stage
{
	/// <summary>
	/// Builds an "Ingrediant"-tagged box at `at` with an Animator and a "Pour" particle child, then
	/// attaches a MovingObject that carries it from `at` to `dest` and holds `method` as its
	/// MethodName. Passing enabled false leaves the mover inactive; the seasoning test relies on a
	/// notification to enable the soy bottle.
	/// </summary>
	static MovingObject Mover(string name, Vector3 at, Vector3 dest, string method, bool enabled = true)
	{
		GameObject go = Box(name, at, "Ingrediant");
		go.AddComponent<Animator>();
		Particles("Pour").transform.parent = go.transform;
		return Host.Add<MovingObject>(go, m => { m.originalPos = at; m.destPos = dest; m.MethodName = method; m.enabled = enabled; });
	}

	/// <summary>
	/// Presses at `from`, moves through every path point and releases at the last one, so path must
	/// hold at least one point or the release index is out of range. Each point is sent three times
	/// so the dragged object gets several move events there before the next point.
	/// </summary>
	void Drag(Vector3 from, params Vector3[] path)
	{
		Host.MouseDown(Screen(from));
		foreach (Vector3 p in path) { Host.MouseMove(Screen(p)); Host.MouseMove(Screen(p)); Host.MouseMove(Screen(p)); }
		Host.MouseUp(Screen(path[path.Length - 1]));
	}

	/// <summary>
	/// Returns the canvas, not the UI_Next, because the tests judge whether the panel is shown by
	/// canvas.enabled and then reach UI_Next through GetComponentInParent.
	/// </summary>
	static Canvas NextPanel(string nextScene)
	{
		GameObject next = new GameObject("UI_Next");
		Canvas canvas = CanvasOf(next);
		Host.Add<UI_Next>(next, n => n.NextScene = nextScene);
		return canvas;
	}

	[Fact]
	public void FillingPrepDragBlendAndNext()
	{
		// Tips are switched on so the first frame is expected to show the DragTips sprite.
		GameData2.IsTips = true;
		GameObject dragTips = SpriteObject("DragTips", false);
		dragTips.AddComponent<DragTips>();
		GameObject target = Box("Blender", Vector3.zero);
		target.GetComponent<BoxCollider2D>().isTrigger = true;
		target.AddComponent<StaticObject>();
		GameObject bowl = new GameObject("BlenderBowlScallion");
		GameObject[] layers = { SpriteObject("Layer1", false), SpriteObject("Layer2", false), SpriteObject("Layer3", false) };
		Host.Add<BlenderBowl>(bowl, b => { b.IngrediantInBowl1 = layers[0]; b.IngrediantInBowl2 = layers[1]; b.IngrediantInBowl3 = layers[2]; });
		GameObject vegetable = SpriteObject("Scallion");
		// The vegetable name is set only here, on the Vegetable; the later assert expects the
		// blender to have picked up "Scallion" by itself after one frame.
		Host.Add<Vegetable>(vegetable, v => { v.vegetableName = "Scallion"; v.sprSteps = new[] { new Sprite(), new Sprite() }; });
		GameObject outlet = Particles("Outlet");
		outlet.AddComponent<ParticleSystem>();
		outlet.AddComponent<Renderer>();
		// The blender's MethodName is UI_Next_Show, so a finished blend is expected to show the
		// next panel rather than advance a stage.
		var blender = Host.Add<BlenderVegetable>(new GameObject("BlenderScallion"), b => { b.particleOutlet = outlet; b.bowlName = "BlenderBowlScallion"; b.MethodName = "UI_Next_Show"; b.vegetableMaterial = new Material(); });
		Canvas next = NextPanel("JiaoZiKitchen");
		// The mover is named SaltBottle, but its MethodName is BlenderVegetable_StartBlend, so
		// reaching its destination above the blender is what starts the blend.
		Mover("SaltBottle", new Vector3(-4, 0, 0), new Vector3(0, 0.3f, 0), "BlenderVegetable_StartBlend");
		Host.Frame();
		Assert.True(dragTips.GetComponent<SpriteRenderer>().enabled);
		Assert.Same(blender.vegetableMaterial, outlet.GetComponent<Renderer>().material);
		Assert.Equal("Scallion", blender.vegetableName);

		// Dragging from the bottle's start onto the blender at the origin sends it to its
		// destination (0, 0.3, 0).
		Drag(new Vector3(-4, 0, 0), Vector3.zero);
		// After 0.4 s the bottle has arrived and its mover is switched off. By 1.0 s the outlet
		// particles play, and by 4.5 s the bowl shows its third layer, the scallion is destroyed
		// and the next panel is up.
		Host.Run(0.4f);
		Assert.Equal(new Vector3(0, 0.3f, 0), GameObject.Find("SaltBottle").transform.position);
		Assert.False(GameObject.Find("SaltBottle").GetComponent<MovingObject>().enabled);
		Host.Run(0.6f);
		Assert.True(outlet.GetComponent<ParticleSystem>().isPlaying);
		Host.Run(3.5f);
		Assert.True(layers[2].GetComponent<SpriteRenderer>().enabled && !layers[0].GetComponent<SpriteRenderer>().enabled);
		Assert.Null(GameObject.Find("Scallion"));
		Assert.True(next.enabled);
		next.GetComponentInParent<UI_Next>().GoNext();
		Assert.Equal(new[] { "JiaoZiKitchen" }, Host.LoadedScenes);
	}

	[Fact]
	public void SeasoningPourAndTheMoverThatLeftTheTarget()
	{
		GameObject target = Box("Meat", Vector3.zero);
		target.GetComponent<BoxCollider2D>().isTrigger = true;
		StaticObject staticObject = target.AddComponent<StaticObject>();
		new GameObject("Destroyer").AddComponent<Destroyer>();
		GameObject sause = SpriteObject("SauseOnMeet");
		var meat = Host.Add<MeetAddIngrediant>(new GameObject("MeetAddIngrediant"), m => { m.PowderOnMeet = SpriteObject("PowderOnMeet"); m.SauseOnMeet = sause; m.SaltBottleName = "SaltBottle"; m.SauseBottleName = "SoySaurceBottle"; });
		// The salt bottle has no MethodName and a destination of (0, 3, 0), so it never starts the
		// seasoning.
		Mover("SaltBottle", new Vector3(-4, 0, 0), new Vector3(0, 3, 0), "");
		// The soy bottle starts disabled and waits for PickleManager_EnableSoySause.
		MovingObject soy = Mover("SoySaurceBottle", new Vector3(-4, -3, 0), new Vector3(0, -0.3f, 0), "MeetAddIngrediant_StartAdd", false);
		Host.Add<PickleManager>(new GameObject("PickleManager"), p => { p.strSaltBottle = "SaltBottle"; p.strSauseBottle = "SoySaurceBottle"; });
		GameObject clickTips = SpriteObject("ClickTips", false);
		Host.Add<ClickTips>(clickTips, c => c.dragTips = SpriteObject("DragTips"));
		Host.Frame();

		// Dragged over the target and off it again: released away from it, the bottle goes home.
		Drag(new Vector3(-4, 0, 0), Vector3.zero, new Vector3(3, -3, 0));
		Host.Frame();
		Assert.Equal(new Vector3(-4, 0, 0), GameObject.Find("SaltBottle").transform.position);

		// Once the notification is posted, the asserts expect the soy mover enabled, the meat
		// trigger naming the soy bottle and the meat script set to AddSause, all before any drag.
		NotificationCenter.DefaultCenter().PostNotification(null, "PickleManager_EnableSoySause");
		Assert.True(soy.enabled);
		Assert.Equal("SoySaurceBottle", staticObject.whoTouchMe);
		Assert.Equal("AddSause", meat.ActionName);
		Drag(new Vector3(-4, -3, 0), Vector3.zero);
		// One second after the drop the bottle's Animator has received "Pour". By 3.5 s the sauce
		// sprite is fully opaque and the bottle is gone.
		Host.Run(1f);
		Assert.Contains("Pour", soy.GetComponent<Animator>().triggers);
		Host.Run(2.5f);
		Assert.Equal(1f, sause.GetComponent<SpriteRenderer>().color.a);
		Assert.Null(GameObject.Find("SoySaurceBottle"));

		// The Vector3 payload places the tips at x 2 and hides the drag tips; 1.3 s later the
		// click tips hide again.
		NotificationCenter.DefaultCenter().PostNotification(null, "ClickTips_ShowTips", new Vector3(2, 3, -8));
		Assert.True(clickTips.GetComponent<SpriteRenderer>().enabled);
		Assert.Equal(2f, clickTips.transform.position.x);
		Assert.False(clickTips.GetComponent<ClickTips>().dragTips.GetComponent<SpriteRenderer>().enabled);
		Host.Run(1.3f);
		Assert.False(clickTips.GetComponent<SpriteRenderer>().enabled);
	}

	/// <summary>
	/// Makes a Host prefab tagged "Ingrediant" with a Rigidbody2D and registers it with
	/// Host.Resource under its own name, for code that loads these objects by name.
	/// </summary>
	static GameObject IngrediantPrefab(string name)
	{
		GameObject go = Host.Prefab(name);
		go.tag = "Ingrediant";
		go.AddComponent<Rigidbody2D>();
		Host.Resource(name, go);
		return go;
	}

	/// <summary>A blend step's prefabs as the step lists name them: the bowl, the blender (the drop
	/// target) and the vegetable dragged into it, all flung away when the step ends.</summary>
	static void BlendStep(string vegetable)
	{
		// The bowl starts at (3, -3, 0); the steamed-bun test later expects it past x 50 once its
		// step ends.
		GameObject bowl = IngrediantPrefab("BlenderBowl" + vegetable);
		bowl.transform.position = new Vector3(3, -3, 0);
		var layers = new GameObject[3];
		// Three layers are parented to the bowl and handed to BlenderBowl in order.
		for (int i = 0; i < 3; i++) { layers[i] = Host.Prefab("Layer" + i); layers[i].AddComponent<SpriteRenderer>(); layers[i].transform.parent = bowl.transform; }
		Host.Add<BlenderBowl>(bowl, b => { b.IngrediantInBowl1 = layers[0]; b.IngrediantInBowl2 = layers[1]; b.IngrediantInBowl3 = layers[2]; });
		GameObject blender = IngrediantPrefab("Blender" + vegetable);
		blender.AddComponent<BoxCollider2D>().isTrigger = true;
		blender.AddComponent<StaticObject>();
		GameObject outlet = Host.Prefab("Outlet");
		outlet.AddComponent<ParticleSystem>();
		outlet.AddComponent<Renderer>();
		outlet.transform.parent = blender.transform;
		// The blender's MethodName is SM_LoadNextStage, the same name the tests post by hand to
		// end the steps that have no blend.
		Host.Add<BlenderVegetable>(blender, b => { b.particleOutlet = outlet; b.vegetableName = vegetable; b.bowlName = bowl.name; b.MethodName = "SM_LoadNextStage"; });
		GameObject item = IngrediantPrefab(vegetable);
		item.transform.position = new Vector3(-4, 0, 0);
		item.AddComponent<BoxCollider2D>();
		item.AddComponent<SpriteRenderer>();
		Host.Add<Vegetable>(item, v => { v.vegetableName = vegetable; v.sprSteps = new[] { new Sprite(), new Sprite() }; });
		// The vegetable starts at (-4, 0, 0), the point every blend-step Drag starts from. Its
		// destination (0, 0.3, 0) sits above the blender at the origin.
		Host.Add<MovingObject>(item, m => { m.originalPos = item.transform.position; m.destPos = new Vector3(0, 0.3f, 0); m.MethodName = "BlenderVegetable_StartBlend"; });
	}

	static GameObject CookButton<T>(GameObject parent) where T : Component, new()
	{
		// Box is expected to supply a BoxCollider2D, since the frying test later checks it is
		// disabled after a press.
		GameObject go = Box("Button", new Vector3(5, -3, 0));
		go.transform.parent = parent.transform;
		go.AddComponent<SpriteRenderer>();
		// ZoomInOut starts disabled; the cooking tests read ZoomInOut.enabled to see whether the
		// button has become ready to press.
		go.AddComponent<ZoomInOut>().enabled = false;
		return go;
	}

	static void FriedBar()
	{
		GameObject bar = new GameObject("FriedBar");
		CanvasOf(bar, true);
		GameObject mask = new GameObject("Mask");
		mask.AddComponent<Image>();
		// The bar's MethodName is ButtonFire_TurnItOff, and it gets three sprites for its fill
		// stages.
		Host.Add<UI_FriedPercentage>(bar, f => { f.maskImage = mask.GetComponent<Image>(); f.SpritePercentage = new[] { new Sprite(), new Sprite(), new Sprite() }; f.MethodName = "ButtonFire_TurnItOff"; });
	}

	[Fact]
	public void SteamedBunsStepThroughTheOrderThenSteam()
	{
		Seed();
		ScorePopups();
		// Order 1 starts at stage index 1, and the two BlendStep calls supply its scallion and
		// pork blends.
		GameData2.CurrentOrderID = 1;
		GameData2.CurrentStageIndex = 1;
		BlendStep("Scallion");
		BlendStep("Pork");
		Canvas next = NextPanel("BaoZiEat");
		new GameObject("BaoZiStageManager").AddComponent<BaoZiStageManager>();
		Host.Frame();
		GameObject bowl = GameObject.Find("BlenderBowlScallion");

		// Steps 1 and 3 end in the blend, steps 2 and 4 in their scripts' notification; each
		// finished step advances the stage once, though the step-1 blender still listens.
		Drag(new Vector3(-4, 0, 0), Vector3.zero);
		// A blend run of 6.6 s advances the stage index from 1 to 2 and leaves five entries in
		// CookingObjectList.
		Host.Run(6.6f);
		Assert.Equal(2, GameData2.CurrentStageIndex);
		Assert.Equal(5, GameData2.CookingObjectList.Count);
		Assert.True(bowl.transform.position.x > 50);
		// Step 2 is ended by posting the stage notification by hand. The 2.1 s wait lets step 3,
		// the pork blend, load at the same start point.
		NotificationCenter.DefaultCenter().PostNotification(null, "SM_LoadNextStage");
		Host.Run(2.1f);
		Drag(new Vector3(-4, 0, 0), Vector3.zero);
		Host.Run(6.6f);
		// After the pork blend the index is 4 and the put-together bowl is present, but the next
		// panel waits for step 4 to finish.
		Assert.Equal(4, GameData2.CurrentStageIndex);
		Assert.NotNull(GameObject.Find("PutTogetherBaoZiBowlOne"));
		Assert.False(next.enabled);
		NotificationCenter.DefaultCenter().PostNotification(null, "SM_LoadNextStage");
		Host.Run(2.1f);
		Assert.True(next.enabled);
		// The panel is hidden again so the steaming part can show that the press itself brings it
		// back.
		next.enabled = false;

		// Steaming: the bar fills, the steamer's FireSound event arms the button, a press in the
		// middle third scores 2 a piece.
		GameData2.Score = 0; GameData2.Piece1Score = 0; GameData2.FriedTimePass = 0; GameData2.TotalFriedTime = 10;
		GameObject steamer = new GameObject("Steamer");
		steamer.AddComponent<Animator>();
		Steamer steamerEvents = steamer.AddComponent<Steamer>();
		new GameObject("BaoZi1").AddComponent<Steam>();
		new GameObject("BaoZi2").AddComponent<Steam>();
		GameObject button = CookButton<ButtonSteam>(steamer);
		var steam = Host.Add<ButtonSteam>(button, b => { b.ParticleFire = Particles("Fire"); b.ParticleSmoke = Particles("Smoke"); b.StrBaoZi1 = "BaoZi1"; b.StrBaoZi2 = "BaoZi2"; b.SpriteButtonOff = new Sprite(); });
		FriedBar();
		Host.Run(5f);
		Assert.True(button.GetComponent<ZoomInOut>().enabled);
		// A press before FireSound scores nothing, so the button depends on that animation event
		// as well as on the bar.
		Host.Click(Screen(button.transform.position));
		Assert.Equal(0, GameData2.Score);
		steamerEvents.SendMessage("FireSound");
		Host.Click(Screen(button.transform.position));

		// Two Steam objects at 2 each give a Score of 4, with Piece1Score recording the per-piece
		// 2.
		Assert.Equal(4, GameData2.Score);
		Assert.Equal(2, GameData2.Piece1Score);
		Assert.Contains("SteamerOpen", steamer.GetComponent<Animator>().triggers);
		Assert.False(steam.ParticleSmoke.GetComponentInChildren<ParticleSystem>().isPlaying);
		Assert.NotNull(GameObject.Find("AddScore"));
		Assert.True(next.enabled);
	}

	[Fact]
	public void DumplingsStepThroughTheirOwnOrderThenFry()
	{
		Seed();
		ScorePopups();
		GameData2.CurrentOrderID = 1;
		// Starting at stage index 3, the dumpling manager is expected to have the pork blend bowl
		// loaded after one frame.
		GameData2.CurrentStageIndex = 3;
		new GameObject("JiaoZiStageManager").AddComponent<JiaoZiStageManager>();
		Host.Frame();
		Assert.NotNull(GameObject.Find("BlenderBowlPork"));
		NotificationCenter.DefaultCenter().PostNotification(null, "SM_LoadNextStage");
		Host.Run(2.1f);
		Assert.NotNull(GameObject.Find("PutTogetherJiaoZiBowlOne"));

		GameData2.Score = 0; GameData2.Piece2Score = 0; GameData2.FriedTimePass = 0; GameData2.TotalFriedTime = 10;
		GameObject pan = new GameObject("Pan");
		GameObject button = CookButton<ButtonFire>(pan);
		GameObject halo = new GameObject("Halo");
		halo.AddComponent<Animator>();
		var fire = Host.Add<ButtonFire>(button, b => { b.ParticleFire = Particles("Fire"); b.ParticleBubble = Particles("Bubble"); b.Halo = halo; b.SpriteButtonOff = new Sprite(); });
		FriedBar();
		// At 8 s of 10 the press earns Piece2Score 1 and Score 2, below the 2 per piece that the
		// halfway steam press got. ButtonFire_EnableCanHit must be posted first to arm it.
		Host.Run(8f);
		NotificationCenter.DefaultCenter().PostNotification(null, "ButtonFire_EnableCanHit");
		Host.Click(Screen(button.transform.position));
		Assert.Equal(2, GameData2.Score);
		Assert.Equal(1, GameData2.Piece2Score);
		Assert.False(halo.GetComponent<Animator>().enabled);
		Assert.False(button.GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void SpringRollsStepThroughGameDataAndFry()
	{
		Seed();
		// Spring rolls keep their order and stage in GameData, not GameData2.
		GameData.CurrentOrderID = 2;
		GameData.CurrentStageIndex = 1;
		Canvas next = NextPanel("SpringRollFried");
		new GameObject("SpringRollStageManager").AddComponent<SpringRollStageManager>();
		Host.Frame();
		Assert.NotNull(GameObject.Find("BlenderCelery"));
		NotificationCenter.DefaultCenter().PostNotification(null, "SM_LoadNextStage");
		Host.Run(2.1f);
		Assert.NotNull(GameObject.Find("SpringRollTwo1"));
		NotificationCenter.DefaultCenter().PostNotification(null, "SM_LoadNextStage");
		Host.Run(2.1f);
		Assert.True(next.enabled);

		GameData.SpringRollFriedLevel = 0;
		Fried fried = new GameObject("Fried").AddComponent<Fried>();
		// Frying for 3 s and then stopping is expected to leave SpringRollFriedLevel at 1, checked
		// after a 0.7 s settle.
		Host.Run(3f);
		fried.StopFried();
		Host.Run(0.7f);
		Assert.Equal(1, GameData.SpringRollFriedLevel);
	}
}
