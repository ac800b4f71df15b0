// The start: plays the host's part for the boot scene, as Unity would open it. It creates the
// boot scene's objects, runs the engine stand-in for three seconds and prints what came of it.
using System;
using System.IO;
using Mono.Data.Sqlite;
using UnityEngine;

class Program
{
	static void Main(string[] args)
	{
		// With no argument, every run shares one folder under the system temp path, so whatever an
		// earlier run left there stays.
		string folder = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "cooking-game");
		Directory.CreateDirectory(Path.Combine(folder, "persistent"));
		Directory.CreateDirectory(Path.Combine(folder, "data"));
		// Both paths are set before any component is added below, because Host.Add calls Awake as
		// soon as it attaches a component.
		Application.persistentDataPath = Path.Combine(folder, "persistent");
		Application.dataPath = Path.Combine(folder, "data");

		new GameObject("GameData").AddComponent<GameData>();
		new GameObject("GameData2").AddComponent<GameData2>();
		GameObject sound = new GameObject("SoundManager");
		// The lambda runs before Awake, so SoundManager already has its three sources when it
		// wakes.
		Host.Add<SoundManager>(sound, s => {
			s.efxSource = sound.AddComponent<AudioSource>();
			s.efxSource2 = sound.AddComponent<AudioSource>();
			s.efxSourceLong = sound.AddComponent<AudioSource>();
		});
		GameObject seeders = new GameObject("DataBase");
		seeders.AddComponent<DataBaseBaoZi>();
		seeders.AddComponent<DataBaseJiaoZi>();
		seeders.AddComponent<DataBaseSpringRoll>();
		seeders.AddComponent<DataBaseHotPot>();
		seeders.AddComponent<DataBaseKaoYa>();
		Host.Add<UI_Loading>(new GameObject("UI_Loading"), l => l.nextScene = "Home");

		// With the default 0.05 s step this runs 60 frames, time enough for Start, coroutines and
		// a requested scene load to happen.
		Host.Run(3f);

		string db = Path.Combine(Application.persistentDataPath, "Game.db");
		Console.WriteLine("Game.db: " + db);
		using (var connection = new SqliteConnection("URI=file:" + db))
		{
			connection.Open();
			foreach (string table in new[] { "tb_baozi", "tb_jiaozi", "tb_springroll", "tb_hotpot" })
			{
				var command = connection.CreateCommand();
				command.CommandText = "select count(*) from " + table;
				Console.WriteLine(table + ": " + command.ExecuteScalar() + " rows");
			}
		}
		// This list is empty if nothing called SceneManager.LoadScene during the run.
		Console.WriteLine("scenes asked for: " + string.Join(", ", Host.LoadedScenes));
	}
}
