/*
 * Tests the boot path: the loading screen seeding the game database and moving on to the next
 * scene, copying a packaged database on first boot, keeping saved progress when seeding again,
 * reading cooking orders and step objects through GameData2, and routing clips to SoundManager's
 * audio sources. Each test builds its own objects and moves time forward through Host, so every
 * assertion depends on how many seconds were run before it.
 */
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using UnityEngine;
using Xunit;

public class BootTests : Stage
{
	[Fact]
	public void LoadingSeedsGameDbAndLoadsNextScene()
	{
		Seed();
		Host.Add<UI_Loading>(new GameObject("UI_Loading"), l => l.nextScene = "Home");
		// No scene has loaded after 2 s but one has after a further 0.5 s, so the loading screen
		// switches scenes somewhere in that window.
		Host.Run(2f);
		Assert.Empty(Host.LoadedScenes);
		Host.Run(0.5f);

		// Distinct().Single() accepts Home being loaded more than once but fails if any other
		// scene was loaded.
		Assert.Equal("Home", Host.LoadedScenes.Distinct().Single());
		// Seeding is expected to leave three rows in each of the three snack tables and fourteen
		// hot-pot rows.
		Assert.Equal(3L, Sql("select count(*) from tb_baozi"));
		Assert.Equal(3L, Sql("select count(*) from tb_jiaozi"));
		Assert.Equal(3L, Sql("select count(*) from tb_springroll"));
		Assert.Equal(14L, Sql("select count(*) from tb_hotpot"));
	}

	[Fact]
	public void FirstBootCopiesThePackagedGameDb()
	{
		// The Game.db that the build ships under assets/.
		Directory.CreateDirectory(Path.Combine(folder, "assets"));
		// Opening a file: URI creates the database file, so the assets folder has to exist before
		// this.
		using (var shipped = new SqliteConnection("URI=file:" + Path.Combine(folder, "assets", "Game.db")))
		{
			shipped.Open();
			var command = shipped.CreateCommand();
			command.CommandText = "create table tb_shipped (ID INTEGER); insert into tb_shipped values(1)";
			command.ExecuteNonQuery();
		}
		// Seed runs after the packaged file is written. Reading tb_shipped afterwards shows that
		// file was used, and tb_baozi still has its three rows, so seeding still adds the game
		// tables.
		Seed();

		Assert.Equal(1L, Sql("select count(*) from tb_shipped"));
		Assert.Equal(3L, Sql("select count(*) from tb_baozi"));
	}

	[Fact]
	public void SecondBootKeepsSavedLocksAndStars()
	{
		Seed();
		Sql("update tb_baozi set IsLock=0, Stars=3 where ID=2");
		// On the second Seed the count stays at 3 and the edited row keeps IsLock 0 and Stars 3,
		// so seeding again neither duplicates rows nor resets saved progress.
		Seed();

		Assert.Equal(3L, Sql("select count(*) from tb_baozi"));
		Assert.Equal(0L, Sql("select IsLock from tb_baozi where ID=2"));
		Assert.Equal(3L, Sql("select Stars from tb_baozi where ID=2"));
	}

	[Fact]
	public void LoadersReadOrdersAndStepObjects()
	{
		Seed();
		GameData2.InitBaoZiCookingInfoList();

		// After seeding only the first order is unlocked.
		Assert.Equal(new[] { false, true, true }, GameData2.CookingInfoList.Select(i => i.IsLock));
		GameData2.InitCookingObjectList(1, 1);
		Assert.Equal(new[] { "BlenderBowlScallion", "BlenderScallion", "Scallion" }, GameData2.CookingObjectList.Select(o => o.ObjectName));
		// With (1, 1) the list holds three names in a fixed order; with (1, 5) it is empty.
		GameData2.InitCookingObjectList(1, 5);
		Assert.Empty(GameData2.CookingObjectList);

		// Changing Step2 in memory empties the (1, 2) result, so the loader reads CookingInfoList
		// and not only the database.
		GameData2.CookingInfoList[0].Step2 = "Done";
		GameData2.InitCookingObjectList(1, 2);
		Assert.Empty(GameData2.CookingObjectList);
	}

	[Fact]
	public void SoundChannelsReachTheirSources()
	{
		var frying = new AudioClip();
		sound.PlayLongEffect(frying);
		// PlayLongEffect plays on efxSourceLong with looping on, and StopLongEffect stops that
		// source.
		Assert.True(sound.efxSourceLong.isPlaying && sound.efxSourceLong.loop);
		sound.StopLongEffect();
		Assert.False(sound.efxSourceLong.isPlaying);

		sound.PlayChannel2(frying);
		Assert.Same(frying, sound.efxSource2.clip);
		// PlaySingle with a null clip leaves efxSource silent.
		sound.PlaySingle(null);
		Assert.False(sound.efxSource.isPlaying);

		// A second SoundManager, as a reloaded scene would bring, removes itself.
		GameObject again = new GameObject("SoundManager");
		again.AddComponent<SoundManager>();
		// One frame lets the duplicate destroy itself. Unity's overloaded == then reports it as
		// null, and the static instance is still the first manager.
		Host.Frame();
		Assert.True(again == null);
		Assert.Same(sound, SoundManager.instance);
	}
}
