/*
 * Tests the home street: the first-entry camera pan, mouse dragging held within the street's ends,
 * tapping a shop to send the walker in or to play the locked sound, the CameraDrag axis response,
 * and buying the BBQ shop with coins. StreetCamera attaches HomeDrag to the shared camera together
 * with a UI root holding an EventSystem, and the shop tests reuse it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class HomeTests : Stage
{
	HomeDrag StreetCamera()
	{
		GameObject ui = new GameObject("UI");
		ui.AddComponent<UI_Avoider>();
		GameObject events = new GameObject("EventSystem");
		events.AddComponent<EventSystem>();
		events.transform.parent = ui.transform;
		return Host.Add<HomeDrag>(cam, h => { h.ui = ui; h.ClipTheShopIsUnlock = new AudioClip(); });
	}

	[Fact]
	public void StreetPansOnceDragsAndSendsTheWalkerIntoTheTappedShop()
	{
		HomeDrag drag = StreetCamera();
		cam.AddComponent<CameraController>();
		Host.Frame();
		// HomeDrag stays disabled during the intro pan, and the first frame already records the
		// first-entry flag as "n".
		Assert.False(drag.enabled);
		Assert.Equal("n", GameDataPizza.GetFirstTimeEnter());
		Host.Run(4.2f);
		Assert.True(drag.enabled);
		// After 4.2 s dragging is enabled and the camera has stopped at x -14.3.
		Assert.Equal(-14.3f, cam.transform.position.x, 2);

		Host.MouseDown(new Vector3(1, 0, 0));
		Host.MouseMove(new Vector3(-1, 0, 0));
		Host.MouseUp(new Vector3(-1, 0, 0));
		// Moving the mouse 2 units left moves the camera 2 units right: -14.3 becomes -12.3.
		Assert.Equal(-12.3f, cam.transform.position.x, 3);
		Host.MouseDown(new Vector3(1, 0, 0));
		Host.MouseMove(new Vector3(-40, 0, 0));
		Host.MouseUp(new Vector3(-40, 0, 0));
		// A 41-unit drag would overshoot, so the camera stops at the right end, x 14.5.
		Assert.Equal(14.5f, cam.transform.position.x, 3);

		Box("BBQ", new Vector3(15, 0, 0), "Shop");
		GameObject walker = new GameObject("Walker") { tag = "Player" };
		walker.transform.position = new Vector3(10, -2, 0);
		walker.AddComponent<walkingCharactor>();
		Host.Click(new Vector3(0.5f, 0, 0));
		// Tapping the shop while it is locked plays ClipTheShopIsUnlock and leaves the walker at x
		// 10.
		Assert.Same(drag.ClipTheShopIsUnlock, sound.efxSource2.clip);
		Host.Run(1f);
		Assert.Equal(10f, walker.transform.position.x);

		GameDataPizza.SetBBQLock("n");
		Host.Click(new Vector3(0.5f, 0, 0));
		Host.Run(0.5f);
		Assert.True(walker.transform.position.x > 10f);
		Host.Run(1.5f);
		// Once BBQ is unlocked, a tap sends the walker right, and LoadingToOrderBBQ loads after 2
		// s in total.
		Assert.Equal(new[] { "LoadingToOrderBBQ" }, Host.LoadedScenes);
	}

	[Fact]
	public void CameraDragFollowsTheMouseAxis()
	{
		var drag = new GameObject("Camera2").AddComponent<CameraDrag>();
		Host.Axis("Mouse X", 1f);
		Host.MouseDown(Vector3.zero);
		Host.MouseMove(Vector3.zero);
		// A Mouse X axis of 1 during a press moves the camera to x -1.6.
		Assert.Equal(-1.6f, drag.transform.position.x, 3);
	}

	UnlockShop Shop(GameObject outline, GameObject label)
	{
		GameObject shop = new GameObject("BBQ");
		shop.AddComponent<SpriteRenderer>();
		return Host.Add<UnlockShop>(shop, u => {
			// The grey LockColor is what a locked shop is tinted with, as
			// TooFewCoinsKeepTheShopLocked checks.
			u.LockColor = new Color(0.3f, 0.3f, 0.3f, 1);
			u.CoinsLabel = label;
			u.ChildOutline = outline;
			u.UnlockParticle = Host.Prefab("UnlockParticle");
		});
	}

	[Fact]
	public void EnoughCoinsUnlockTheBBQShop()
	{
		StreetCamera();
		GameObject outline = new GameObject("Outline"), label = new GameObject("CoinsLabel"), text = new GameObject("CoinsText");
		outline.AddComponent<SpriteRenderer>().enabled = false;
		outline.AddComponent<Blink>().enabled = false;
		label.AddComponent<SpriteRenderer>();
		text.AddComponent<Text>();
		Host.Add<UI_Coins>(new GameObject("UI_Coins"), c => c.UI_Text = text);
		PlayerPrefs.SetInt("Coins", 12);
		UnlockShop shop = Shop(outline, label);
		Host.Frame();
		Assert.Equal("12", text.GetComponent<Text>().text);
		// With 12 coins, by 1.1 s the shop unlocks automatically.
		Host.Run(1.1f);

		// Unlocking moves the camera to (8, 0, -10), spawns the particle and clears the lock. It
		// takes 10 coins (12 becomes 2), refreshes the label, starts the outline blinking and
		// hides the price label.
		Assert.Equal(new Vector3(8, 0, -10), cam.transform.position);
		Assert.NotNull(GameObject.Find("UnlockParticle"));
		Assert.Equal("n", GameDataPizza.GetBBQLock());
		Assert.Equal(2, GameDataPizza.GetCoins());
		Assert.Equal("2", text.GetComponent<Text>().text);
		Assert.True(outline.GetComponent<Blink>().enabled && outline.GetComponent<SpriteRenderer>().enabled);
		Assert.False(label.GetComponent<SpriteRenderer>().enabled);
		Color before = outline.GetComponent<SpriteRenderer>().color;
		Host.Run(0.3f);
		// The outline's alpha changes over 0.3 s, which shows the blink is running.
		Assert.NotEqual(before.a, outline.GetComponent<SpriteRenderer>().color.a);
	}

	[Fact]
	public void TooFewCoinsKeepTheShopLocked()
	{
		StreetCamera();
		GameObject outline = new GameObject("Outline"), label = new GameObject("CoinsLabel");
		outline.AddComponent<SpriteRenderer>();
		outline.AddComponent<Blink>();
		label.AddComponent<SpriteRenderer>();
		PlayerPrefs.SetInt("Coins", 9);
		UnlockShop shop = Shop(outline, label);
		Host.Run(1.5f);

		Assert.Equal("y", GameDataPizza.GetBBQLock());
		Assert.Equal(9, GameDataPizza.GetCoins());
		Assert.Equal(0.3f, shop.GetComponent<SpriteRenderer>().color.r);
		// With 9 coins the shop stays locked, keeps its coins, is tinted red 0.3, and has its
		// outline switched off.
		Assert.False(outline.GetComponent<Blink>().enabled || outline.GetComponent<SpriteRenderer>().enabled);
	}
}
