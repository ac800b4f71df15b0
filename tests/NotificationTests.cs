/*
 * Checks that NotificationCenter's default instance delivers a post to each observer registered
 * under that name, passing the data to handlers that take a parameter. It also checks that a
 * destroyed observer, an empty name and a null name do not stop delivery to the live observers.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NotificationTests : Stage
{
	static TipsBG Tip(int correct)
	{
		GameObject sprite = new GameObject("Sprite" + correct);
		sprite.AddComponent<SpriteRenderer>();
		// Each TipsBG reacts only when the posted number equals its CorrectNuber, so posting 2
		// changes tip 2 alone and counts one correct stab.
		return Host.Add<TipsBG>(new GameObject("Tip" + correct), t => { t.CorrectNuber = correct; t.goSprite = sprite; t.SpriteColor = new Sprite(); });
	}

	[Fact]
	public void PostReachesEveryObserverOfTheNameWithItsData()
	{
		GameDataPizza.StabCorrectTimes = 0;
		TipsBG two = Tip(2), three = Tip(3);
		NotificationCenter.DefaultCenter().PostNotification(null, "TipsBG_GotIt", 2);

		Assert.Same(two.SpriteColor, two.goSprite.GetComponent<SpriteRenderer>().sprite);
		Assert.Null(three.goSprite.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(1, GameDataPizza.StabCorrectTimes);

		// Handlers without a parameter, on two classes sharing the name.
		var fire = new GameObject("Fire").AddComponent<ButtonFire>();
		var steam = new GameObject("Steam").AddComponent<ButtonSteam>();
		NotificationCenter.DefaultCenter().PostNotification(fire, "ButtonFire_EnableCanHit");
		// canHit is private and is read through the Get helper; both button classes answer the
		// same name.
		Assert.True(Get<bool>(fire, "canHit") && Get<bool>(steam, "canHit"));
	}

	[Fact]
	public void DestroyedObserversAndEmptyNamesAreSkipped()
	{
		GameObject label = new GameObject("Label");
		label.AddComponent<Text>();
		GameObject gone = new GameObject("Coins");
		Host.Add<UI_Coins>(gone, c => c.UI_Text = label);
		Object.Destroy(gone);
		Host.Frame();
		var coins = Host.Add<UI_Coins>(new GameObject("Coins2"), c => c.UI_Text = label);
		PlayerPrefs.SetInt("Coins", 4);

		NotificationCenter.DefaultCenter().PostNotification(null, "UI_Coins_Refresh");
		NotificationCenter.DefaultCenter().PostNotification(null, "");
		NotificationCenter.DefaultCenter().PostNotification(null, null);
		// The destroyed Coins observer is skipped, and the live one writes the PlayerPrefs value
		// of 4.
		Assert.Equal("4", label.GetComponent<Text>().text);
	}
}
