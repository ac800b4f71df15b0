/*
 * Checks that the order menus take their lock state from the seeded database and the coin count
 * from PlayerPrefs. They mark locked orders by colour or sprite, and a click on an order either
 * plays the lock sound or sets the current order and loads its kitchen. The western menus are
 * opened together through UI_Common and write a flavour ID when a restaurant is chosen. The
 * instruction panel pauses and restores Time.timeScale. The radar chart records that it has been
 * seen. The tests share static GameData classes, so each resets or sets the fields it asserts on.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Stage
{
	/// <summary>
	/// Locked is mid grey and Normal is white; the menus receive these as ColorLock and
	/// ColorNormal, and image colours are compared against them.
	/// </summary>
	static readonly Color Locked = new Color(0.5f, 0.5f, 0.5f, 1), Normal = Color.white;

	/// <summary>
	/// The "Order_n" object is both what a menu tints and what is passed back to OnClick to
	/// identify the order.
	/// </summary>
	static GameObject Order(int n)
	{
		GameObject go = new GameObject("Order_" + n);
		go.AddComponent<Image>();
		return go;
	}

	static GameObject Label()
	{
		GameObject go = new GameObject("Coins");
		go.AddComponent<Text>();
		return go;
	}

	[Fact]
	public void LockedOrdersAreTintedAndOnlyUnlockedOnesOpenTheKitchen()
	{
		Seed();
		// With five coins in PlayerPrefs, the label is expected to read "5".
		PlayerPrefs.SetInt("Coins", 5);
		GameObject o1 = Order(1), o2 = Order(2), o3 = Order(3), label = Label();
		var menu = Host.Add<UI_BaoZiMenu>(new GameObject("Menu"), m => {
			m.GoOrder1 = o1; m.GoOrder2 = o2; m.GoOrder3 = o3; m.GoLabel = label;
			m.ColorLock = Locked; m.ColorNormal = Normal; m.ClipEffect1 = new AudioClip();
		});
		Host.Frame();
		Assert.Equal(Normal, o1.GetComponent<Image>().color);
		Assert.Equal(Locked, o2.GetComponent<Image>().color);
		Assert.Equal("5", label.GetComponent<Text>().text);

		// The order ID is cleared first so the final assert proves that the click on order 1 set
		// it.
		GameData2.CurrentOrderID = 0;
		// A click on the locked order plays ClipEffect1 through efxSource and loads no scene.
		menu.OnClick(o2);
		Assert.Same(menu.ClipEffect1, sound.efxSource.clip);
		Assert.Empty(Host.LoadedScenes);
		menu.OnClick(o1);
		Assert.Equal(1, GameData2.CurrentOrderID);
		Assert.Equal(new[] { "BaoZiKitchen" }, Host.LoadedScenes);
	}

	[Fact]
	public void DumplingAndSpringRollMenusReadTheirOwnTables()
	{
		Seed();
		// Unlocking dumpling order 2 in tb_jiaozi turns its image normal while spring-roll order 2
		// stays locked, so each menu reads its own table.
		Sql("update tb_jiaozi set IsLock=0 where ID=2");
		GameObject j1 = Order(1), j2 = Order(2), j3 = Order(3);
		var jiaozi = Host.Add<UI_JiaoZiMenu>(new GameObject("JiaoZi"), m => { m.GoOrder1 = j1; m.GoOrder2 = j2; m.GoOrder3 = j3; m.GoLabel = Label(); m.ColorLock = Locked; m.ColorNormal = Normal; });
		GameObject s1 = Order(1), s2 = Order(2), s3 = Order(3);
		var roll = Host.Add<UI_SpringRollMenu>(new GameObject("SpringRoll"), m => { m.GoOrder1 = s1; m.GoOrder2 = s2; m.GoOrder3 = s3; m.GoLabel = Label(); m.ColorLock = Locked; m.ColorNormal = Normal; });
		Host.Frame();
		Assert.Equal(Normal, j2.GetComponent<Image>().color);
		Assert.Equal(Locked, s2.GetComponent<Image>().color);

		// The locked spring-roll order loads nothing. The dumpling click writes
		// GameData2.CurrentOrderID 2 and the spring-roll click writes GameData.CurrentOrderID 1,
		// and LoadedScenes follows the click order.
		roll.OnClick(s2);
		jiaozi.OnClick(j2);
		roll.OnClick(s1);
		Assert.Equal(2, GameData2.CurrentOrderID);
		Assert.Equal(1, GameData.CurrentOrderID);
		Assert.Equal(new[] { "JiaoZiKitchen", "SpringRollKitchen" }, Host.LoadedScenes);
	}

	/// <summary>
	/// Panels start hidden unless `on` is true.
	/// </summary>
	static GameObject Panel(string name, bool on = false)
	{
		GameObject go = new GameObject(name);
		CanvasOf(go, on);
		return go;
	}

	[Fact]
	public void WesternMenusOpenTogetherAndSetTheFlavour()
	{
		Sprite beefLock = new Sprite(), beef = new Sprite(), steakLock = new Sprite(), sandwichLock = new Sprite(), sandwich = new Sprite();
		GameObject burgerMenu = Panel("UI_Menu"), sandwichMenu = Panel("UI_Menu2"), pizzaMenu = Panel("UI_MenuPizza"), bbqMenu = Panel("UI_MenuBBQ");
		GameObject seafood = Panel("Seafood"), bbqSeafood = Panel("BBQSeafood"), steakSandwich = Panel("Sandwich2");
		var burgers = Host.Add<UI_Menu>(burgerMenu, m => {
			m.BeefBurger = Order(1); m.SteakBurger = Order(2); m.NextScene1 = "KitchenCutBeefBurger"; m.NextScene2 = "KitchenCutSteakBurger";
			m.SpriteBeefBurger = beef; m.SpriteBeefBurgerLock = beefLock; m.SpriteSteakBurgerLock = steakLock;
		});
		var sandwiches = Host.Add<UI_Menu2>(sandwichMenu, m => {
			m.BeefSandwich = Order(3); m.SteakSandwich = Order(4); m.Sandwich1 = Panel("Sandwich1"); m.Sandwich2 = steakSandwich;
			m.SpriteBeefSandwich = sandwich; m.SpriteBeefSandwichLock = sandwichLock;
		});
		var pizza = Host.Add<UI_MenuPizza>(pizzaMenu, m => { m.UI_PizzaBeef = Panel("Beef"); m.UI_PizzaSausage = Panel("Sausage"); m.UI_PizzaSeafood = seafood; });
		var bbq = Host.Add<UI_MenuBBQ>(bbqMenu, m => { m.UI_BBQBeef = Panel("BBQBeef"); m.UI_BBQSeafood = bbqSeafood; });
		// The played flags are set before showMenu. The asserts then expect an unlocked
		// beef-burger sprite, locked steak-burger and sandwich sprites, and the sandwich flag
		// still "y".
		GameDataBurger.SetBeefBurgerPlayed("n");
		GameDataBurger.SetBeefSandwichPlayed("y");

		var common = Host.Add<UI_Common>(Panel("UI_Common", true), c => c.canvasToHide = new GameObject[0]);
		common.showMenu();
		foreach (GameObject menu in new[] { burgerMenu, sandwichMenu, pizzaMenu, bbqMenu })
			Assert.True(menu.GetComponentInChildren<Canvas>().enabled);
		Assert.Same(beef, burgers.BeefBurger.GetComponent<Image>().sprite);
		Assert.Same(steakLock, burgers.SteakBurger.GetComponent<Image>().sprite);
		Assert.Same(sandwichLock, sandwiches.BeefSandwich.GetComponent<Image>().sprite);
		Assert.Equal("y", GameDataBurger.GetBeefSandwichPlayed());

		// Choosing pizza flavour 3 sets FlavorID, shows the seafood panel and hides the pizza
		// menu.
		pizza.ChooseRestaurant(3);
		Assert.Equal(3, GameDataPizza.FlavorID);
		Assert.True(seafood.GetComponentInChildren<Canvas>().enabled);
		Assert.False(pizzaMenu.GetComponentInChildren<Canvas>().enabled);
		// The BBQ menu writes its choice into GameDataPizza.FlavorID as well, overwriting the 3.
		bbq.ChooseRestaurant(2);
		Assert.Equal(2, GameDataPizza.FlavorID);
		Assert.True(bbqSeafood.GetComponentInChildren<Canvas>().enabled);
		sandwiches.ChooseRestaurant(2);
		Assert.Equal(2, GameDataBurger.FlavorID);
		Assert.True(steakSandwich.GetComponentInChildren<Canvas>().enabled);

		// The menu button froze the restaurant; the kitchen started from the menu runs.
		GameObject instructionObject = Panel("UI_Instruction", true);
		var instruction = Host.Add<UI_Instruction>(instructionObject, i => { i.UI_Menu = pizzaMenu; i.FlavorID = 3; });
		// Closing the instruction panel re-shows the pizza menu but leaves Time.timeScale at 0;
		// NextScene restores it to 1 before loading.
		instruction.Close_UI_Intruction();
		Assert.True(pizzaMenu.GetComponentInChildren<Canvas>().enabled);
		Assert.False(instructionObject.GetComponentInChildren<Canvas>().enabled);
		Assert.Equal(0f, Time.timeScale);
		instruction.NextScene("KitchenCutPizza");
		Assert.Equal(1f, Time.timeScale);
		common.showMenu();
		// A burger choice loads its kitchen directly, with time still running at 1.
		burgers.ChooseRestaurant(1);
		Assert.Equal(1, GameDataBurger.FlavorID);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(new[] { "KitchenCutPizza", "KitchenCutBeefBurger" }, Host.LoadedScenes);
	}

	[Fact]
	public void RadarChartShowsOnlyTheFirstTime()
	{
		// Both canvases start hidden, and the chart is expected to keep them hidden while it is
		// open.
		var canvases = new[] { new GameObject("A").AddComponent<Canvas>(), new GameObject("B").AddComponent<Canvas>() };
		foreach (Canvas c in canvases) c.enabled = false;
		GameObject chartObject = Panel("UI_RadarChart");
		var chart = Host.Add<UI_RadarChart>(chartObject, r => r.CvsNeedToShow = canvases);
		Host.Frame();
		Assert.True(chartObject.GetComponentInChildren<Canvas>().enabled);
		Host.Run(1f);
		Assert.False(canvases[0].enabled);

		// After closing and a 0.7 s wait, the first-time flag is "n", the chart is hidden and both
		// canvases are shown.
		chart.CloseChart();
		Host.Run(0.7f);
		Assert.Equal("n", GameDataPizza.GetFirstTimeEnter());
		Assert.False(chartObject.GetComponentInChildren<Canvas>().enabled);
		Assert.True(canvases[0].enabled && canvases[1].enabled);
	}
}
