/*
 * Drives the round's UI scripts through the test Host's simulated clock and checks what the player
 * sees and what lands in Game.db. The countdown test follows one round from the show notification
 * to the times-up screen and replay, then checks that a spring-roll order restarts the timer. The
 * result tests post notifications to a UI_WinOrLose board and read its titles, the coins and the
 * lock flags back through Sql. Static GameData and GameData2 fields are set before the objects
 * that read them are built.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoundTests : Stage
{
	/// <summary>
	/// Returns the object rather than the component, since most UI fields here take GameObjects;
	/// callers that need the component call GetComponent.
	/// </summary>
	static GameObject With<T>(string name) where T : Component, new()
	{
		GameObject go = new GameObject(name);
		go.AddComponent<T>();
		return go;
	}

	[Fact]
	public void CountdownFillsPulsesAndEndsInTimesUp()
	{
		// A ten-second round starting from zero, so each checkpoint below reads as a plain
		// fraction of the round.
		GameData2.CurrentCharactorIndex = 1;
		GameData2.SecondsThisRound = 10;
		GameData2.SecondsPassed = 0;
		GameObject timesUp = new GameObject("UI_WinTimesUp");
		Canvas timesUpCanvas = CanvasOf(timesUp);
		var replay = Host.Add<UI_WinTimesUp>(timesUp, w => { w.spr = new Sprite[3]; w.imgCharactor = With<Image>("Charactor"); w.ReplaySceneName = "BaoZiKitchen"; });
		GameObject panel = new GameObject("CountDownCanvas");
		panel.AddComponent<Canvas>();
		GameObject clock = new GameObject("CountDown");
		// CountDown sits under the panel's Canvas, and the test later expects that parent canvas
		// to be switched off when time runs out.
		clock.transform.parent = panel.transform;
		clock.AddComponent<ZoomInOut>();
		var colors = new[] { new Color(0, 1, 0, 1), new Color(1, 1, 0, 1), new Color(1, 0.5f, 0, 1), Color.red };
		var sprites = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
		var countDown = Host.Add<UI_CountDown>(clock, c => {
			c.maskImage = With<Image>("Mask").GetComponent<Image>();
			c.characterImage = With<Image>("Cat").GetComponent<Image>();
			c.colors = colors; c.spritesCat = sprites; c.ui_WinTimesUp = timesUp; c.clipTimesUp = new AudioClip();
		});
		// Advances one frame without elapsed time, so the components are running before the show
		// notification is posted.
		Host.Frame(0f);
		NotificationCenter.DefaultCenter().PostNotification(null, "UI_CountDown_Show");

		// At 5.5 s of 10 the fill is 0.55, checked to two decimals, with the second color showing
		// and no pulse yet.
		Host.Run(5.5f);
		Assert.Equal(0.55f, countDown.maskImage.fillAmount, 2);
		Assert.Equal(colors[1], countDown.maskImage.color);
		Assert.Equal(0f, countDown.zio.floatStrength);
		// At 7.5 s the cat shows the third sprite and the clock has started pulsing, so its scale
		// has moved off one.
		Host.Run(2f);
		Assert.Same(sprites[2], countDown.characterImage.sprite);
		Assert.Equal(0.2f, countDown.zio.floatStrength);
		Assert.NotEqual(Vector3.one, clock.transform.localScale);
		// Reaching 11 s overruns the round: time stops, the times-up canvas opens, its clip plays
		// on the first effects source and the countdown panel hides.
		Host.Run(3.5f);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(timesUpCanvas.enabled);
		Assert.Same(countDown.clipTimesUp, sound.efxSource.clip);
		Assert.False(panel.GetComponent<Canvas>().enabled);

		// Replay restarts time and loads the scene named in ReplaySceneName, the only load in this
		// test so far.
		replay.Replay();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(new[] { "BaoZiKitchen" }, Host.LoadedScenes);

		// A spring-roll order after that round starts the countdown from 0.
		Seed();
		GameObject order = With<Image>("Order_1");
		var roll = Host.Add<UI_SpringRollMenu>(new GameObject("SpringRoll"), m => { m.GoOrder1 = order; m.GoOrder2 = With<Image>("Order_2"); m.GoOrder3 = With<Image>("Order_3"); m.GoLabel = With<Text>("Coins"); });
		Host.Frame();
		// After the click the elapsed time reads zero, so the next round's countdown starts from
		// the beginning.
		roll.OnClick(order);
		Assert.Equal(0f, GameData2.SecondsPassed);
	}

	[Fact]
	public void ProgressBarRisesToTheNextLevel()
	{
		GameData2.CurrentProgressIndex = 0;
		GameObject bar = With<Image>("Bar");
		Host.Add<UI_GameProgress>(new GameObject("Progress"), p => p.progressBarTop = bar);
		Host.Frame();
		NotificationCenter.DefaultCenter().PostNotification(null, "UI_GameProgress_UpdateLevel");
		// After 1.2 s the level index has moved from 0 to 1 and the bar fill, checked to one
		// decimal, sits near 0.32.
		Host.Run(1.2f);
		Assert.Equal(1, GameData2.CurrentProgressIndex);
		Assert.Equal(0.32f, bar.GetComponent<Image>().fillAmount, 1);
	}

	/// <summary>
	/// Builds a result board with its canvas off and the Forward and Replay pulses disabled, so
	/// each test can see which of them the result switches on.
	/// </summary>
	UI_WinOrLose Board()
	{
		GameObject board = new GameObject("UI_WinOrLose");
		board.AddComponent<Canvas>().enabled = false;
		return Host.Add<UI_WinOrLose>(board, w => {
			w.txt_Title = With<Text>("Title"); w.txt_CoinTotal = With<Text>("Coins"); w.txt_TimeTotal = With<Text>("Time");
			w.img_Star1 = With<Image>("Star1"); w.img_Star2 = With<Image>("Star2"); w.img_Star3 = With<Image>("Star3");
			w.btn_Forward = With<Image>("Forward"); w.btn_Replay = With<Image>("Replay"); w.btn_Home = With<Image>("Home");
			foreach (GameObject b in new[] { w.btn_Forward, w.btn_Replay }) b.AddComponent<ZoomInOut>().enabled = false;
			w.sprites = new[] { new Sprite(), new Sprite() };
		});
	}

	[Fact]
	public void TimeLeftDecidesTheResultAndTheUnlock()
	{
		Seed();
		PlayerPrefs.SetInt("Coins", 0);
		GameData.RestaurantIndex = 0;
		GameData.CurrentOrderID = 1;
		// Two pieces 0.4 apart with no frying score one star, which the later win stores for
		// spring roll 2.
		GameData.Piece1Distance = 0.4f;
		GameData.Piece2Distance = 0.4f;
		GameData.CalculateStars(GameData.FriedType.DontHaveFried);
		Assert.Equal(1, GameData.StarsTotal);
		UI_WinOrLose board = Board();
		GameData2.SecondsThisRound = 100;
		Host.Frame();

		// With 100 s allowed, 90 s used counts as a loss: spring roll 2 stays locked, yet 3 coins
		// are still paid.
		GameData2.SecondsPassed = 90;
		NotificationCenter.DefaultCenter().PostNotification(null, "WinOrLose_Result");
		Host.Run(6f);
		Assert.Equal("Lose", board.txt_Title.GetComponent<Text>().text);
		Assert.Equal(1L, Sql("select IsLock from tb_springroll where ID=2"));
		Assert.Equal(3, GameData.GetCoins());

		// 40 s used leaves 60, shown a tenth of a second after posting; this win unlocks spring
		// roll 2, stores its star and brings coins to 9, adding 6 to the 3 kept from the loss.
		GameData2.SecondsPassed = 40;
		NotificationCenter.DefaultCenter().PostNotification(null, "WinOrLose_Result");
		Host.Run(0.1f);
		Assert.Equal("60", board.txt_TimeTotal.GetComponent<Text>().text);
		Host.Run(6f);
		Assert.Equal("Complete", board.txt_Title.GetComponent<Text>().text);
		Assert.Equal(0L, Sql("select IsLock from tb_springroll where ID=2"));
		Assert.Equal(1L, Sql("select Stars from tb_springroll where ID=2"));
		Assert.Equal(9, GameData.GetCoins());
		Assert.True(board.btn_Forward.GetComponent<Image>().enabled && board.btn_Forward.GetComponent<ZoomInOut>().enabled);

		// Forward after a win loads Home.
		board.Forward();
		Assert.Equal(new[] { "Home" }, Host.LoadedScenes);
	}

	[Fact]
	public void JiaoZiUnlockOpensTheNextDumpling()
	{
		Seed();
		GameData2.CurrentOrderID = 1;
		// Unlocking after jiaozi order 1 opens jiaozi 2 and leaves baozi 2 locked.
		GameData2.UnlockJiaoZiNextLevel(1, 3);
		Assert.Equal(0L, Sql("select IsLock from tb_jiaozi where ID=2"));
		Assert.Equal(1L, Sql("select IsLock from tb_baozi where ID=2"));
	}

	[Fact]
	public void TimeOutShowsReplay()
	{
		Seed();
		PlayerPrefs.SetInt("Coins", 0);
		GameData.StarsTotal = 0;
		GameData2.SecondsThisRound = 100;
		// All 100 s used, so the lose notification sets the time text to 0 at once, before any
		// frame runs.
		GameData2.SecondsPassed = 100;
		UI_WinOrLose board = Board();
		Host.Frame();
		NotificationCenter.DefaultCenter().PostNotification(null, "WinOrLose_Lose");
		Assert.Equal("0", board.txt_TimeTotal.GetComponent<Text>().text);
		// After 3 s the title reads Time Out, Forward stays hidden, Replay pulses and no coins are
		// paid; Replay then loads WaterBasinAll.
		Host.Run(3f);

		Assert.Equal("Time Out", board.txt_Title.GetComponent<Text>().text);
		Assert.False(board.btn_Forward.GetComponent<Image>().enabled);
		Assert.True(board.btn_Replay.GetComponent<ZoomInOut>().enabled);
		Assert.Equal(0, GameData.GetCoins());
		board.Replay();
		Assert.Equal(new[] { "WaterBasinAll" }, Host.LoadedScenes);
	}
}
