/*
 * Exercises the title, home and in-game menu scripts by calling their button handlers directly and
 * checking canvases, Time.timeScale and the Host's records of scene loads, Android calls and quit
 * requests. Each popup stops time while open and sets it back to 1 on Back, and the tests check
 * that whatever it hid or disabled comes back too.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TitleTests : Stage
{
	/// <summary>
	/// Button plus Image, so tests can check both the button's enabled flag and whether its image
	/// shows.
	/// </summary>
	static GameObject ButtonObject(string name)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<Button>();
		go.AddComponent<Image>();
		return go;
	}

	[Fact]
	public void TitleAndHomePopups()
	{
		GameObject info = new GameObject("UI_Info"), setting = new GameObject("UI_Setting");
		GameObject btnInfo = ButtonObject("BtnInfo"), btnSetting = ButtonObject("BtnSetting");
		Canvas infoCanvas = CanvasOf(info);
		var panel = Host.Add<UI_Info>(info, i => { i.btnInfo = btnInfo; i.btnSetting = btnSetting; });
		var home = Host.Add<UI_Home>(new GameObject("UI_Home"), h => { h.ui_Info = info; h.ui_Setting = setting; h.btn_Info = btnInfo; h.btnSetting = btnSetting; });
		Host.Frame();

		// Opening info stops time and disables both home buttons while the popup is open.
		home.showInfo();
		Assert.True(infoCanvas.enabled);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(btnInfo.GetComponent<Button>().enabled || btnSetting.GetComponent<Button>().enabled);
		// Both handlers go out through the Host's Android call list, email first.
		panel.SendEmail();
		panel.RateUs();
		Assert.Equal(2, Host.AndroidCalls.Count);
		Assert.StartsWith("SendEmail(", Host.AndroidCalls[0]);
		panel.Back();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(infoCanvas.enabled);
		Assert.True(btnInfo.GetComponent<Button>().enabled && btnSetting.GetComponent<Button>().enabled);

		GameObject forward = ButtonObject("Forward"), back = ButtonObject("Back");
		// Two camera stops at x 0 and 14: Forward slides the camera to 14 within 2.1 s and hides
		// its own image at the last stop, and Back returns it to 0.
		Host.Add<UI_Controller>(new GameObject("UI_Controller"), c => { c.cameraPosX = new float[] { 0, 14 }; c.btnForword = forward; c.btnBack = back; });
		Host.Frame();
		forward.GetComponent<Button>().onClick.Invoke();
		Host.Run(2.1f);
		Assert.Equal(14f, cam.transform.position.x, 3);
		Assert.False(forward.GetComponent<Image>().enabled);
		back.GetComponent<Button>().onClick.Invoke();
		Host.Run(2.1f);
		Assert.Equal(0f, cam.transform.position.x, 3);

		// Play loads Home and the fruit button loads FruitMatch, in that order.
		new GameObject("Title").AddComponent<UI_Play>().Play();
		new GameObject("Fruit").AddComponent<UI_ToFruitName>().GoToFruitMatch();
		Assert.Equal(new[] { "Home", "FruitMatch" }, Host.LoadedScenes);
	}

	[Fact]
	public void PauseResumeReplayAndExit()
	{
		GameObject game = new GameObject("GameCanvas");
		Canvas gameCanvas = game.AddComponent<Canvas>();
		GameObject pauseObject = new GameObject("UI_Pause"), commonObject = new GameObject("UI_Common");
		Canvas pauseCanvas = CanvasOf(pauseObject), commonCanvas = CanvasOf(commonObject, true);
		// Pausing from UI_Common hides the game canvas and its own canvas; UI_Pause's Back shows
		// both again.
		var common = Host.Add<UI_Common>(commonObject, c => { c.ui_Pause = pauseObject; c.canvasToHide = new[] { game }; });
		var pause = Host.Add<UI_Pause>(pauseObject, p => { p.ui_common = commonObject; p.canvasToShow = new[] { game }; p.reloadScene = "BaoZiKitchen"; });

		common.showPause();
		Assert.Equal(0f, Time.timeScale);
		Assert.True(pauseCanvas.enabled);
		Assert.False(gameCanvas.enabled || commonCanvas.enabled);
		pause.Back();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(pauseCanvas.enabled);
		Assert.True(gameCanvas.enabled && commonCanvas.enabled);

		GameObject exitObject = new GameObject("UI_Exit");
		Canvas exitCanvas = CanvasOf(exitObject);
		var exit = Host.Add<UI_Exit>(exitObject, e => e.ui_Exit = exitObject);
		Host.Frame();
		// Escape opens the exit canvas and stops time; Back hides it, and ExitGame asks the Host
		// to quit.
		Host.Key(KeyCode.Escape);
		Assert.True(exitCanvas.enabled);
		Assert.Equal(0f, Time.timeScale);
		exit.Back();
		Assert.False(exitCanvas.enabled);
		exit.ExitGame();
		Assert.True(Host.QuitRequested);

		// Replay restores time and reloads BaoZiKitchen, then ToMain loads Entry.
		common.showPause();
		pause.Replay();
		Assert.Equal(1f, Time.timeScale);
		pause.ToMain();
		Assert.Equal(new[] { "BaoZiKitchen", "Entry" }, Host.LoadedScenes);
	}
}
