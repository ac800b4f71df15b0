// Test helper: the scene's part. Each test starts from an empty world with a camera, a
// SoundManager and its own Game.db folder; tests run one at a time (the engine world is static).
using System;
using System.IO;
using System.Reflection;
using Mono.Data.Sqlite;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Stage : IDisposable
{
	protected readonly string folder = Path.Combine(Path.GetTempPath(), "cooking-tests-" + Guid.NewGuid().ToString("N"));
	protected readonly SoundManager sound;
	protected readonly GameObject cam;

	protected Stage()
	{
		Host.Reset();
		Directory.CreateDirectory(folder);
		Application.persistentDataPath = folder;
		Application.dataPath = folder;
		cam = new GameObject("Main Camera") { tag = "MainCamera" };
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>();
		GameObject go = new GameObject("SoundManager");
		sound = Host.Add<SoundManager>(go, s => {
			s.efxSource = go.AddComponent<AudioSource>();
			s.efxSource2 = go.AddComponent<AudioSource>();
			s.efxSourceLong = go.AddComponent<AudioSource>();
		});
	}

	/// <summary>The boot scene's seeders fill Game.db, as they do at start-up.</summary>
	protected void Seed()
	{
		GameObject go = new GameObject("DataBase");
		go.AddComponent<DataBaseBaoZi>();
		go.AddComponent<DataBaseJiaoZi>();
		go.AddComponent<DataBaseSpringRoll>();
		go.AddComponent<DataBaseHotPot>();
		Host.Frame();
	}

	/// <summary>The score popup prefabs ("AddScore", "AddScore2") that the kitchens load from Resources.</summary>
	protected static void ScorePopups()
	{
		GameObject popup = Host.Prefab("AddScore");
		popup.AddComponent<SpriteRenderer>();
		popup.AddComponent<Rigidbody2D>();
		Host.Add<AddScore>(popup, a => a.SpriteNumber = new[] { new Sprite(), new Sprite(), new Sprite() });
		Host.Resource("AddScore", popup);
		GameObject popup2 = Host.Prefab("AddScore2");
		popup2.AddComponent<Rigidbody2D>();
		TextMesh text = popup2.AddComponent<TextMesh>();
		Host.Add<AddScore2>(popup2, a => a.text1 = text);
		Host.Resource("AddScore2", popup2);
	}

	/// <summary>An object with a child particle system, as the effects hold theirs.</summary>
	protected static GameObject Particles(string name)
	{
		GameObject go = new GameObject(name);
		GameObject child = new GameObject(name + "Particles");
		child.transform.parent = go.transform;
		child.AddComponent<ParticleSystem>().isPlaying = true;
		child.AddComponent<Renderer>();
		return go;
	}

	protected object Sql(string sql)
	{
		using (var connection = new SqliteConnection("URI=file:" + Path.Combine(folder, "Game.db")))
		{
			connection.Open();
			var command = connection.CreateCommand();
			command.CommandText = sql;
			return command.ExecuteScalar();
		}
	}

	/// <summary>A live object with a box collider, e.g. something to click or to touch.</summary>
	protected static GameObject Box(string name, Vector3 position, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.position = position;
		go.AddComponent<BoxCollider2D>();
		return go;
	}

	/// <summary>A draggable ingredient: tagged "Ingrediant", with a box collider and a sprite.</summary>
	protected static GameObject Tagged(string name, Vector3 at, bool prefab)
	{
		GameObject go = prefab ? Host.Prefab(name) : new GameObject(name);
		go.tag = "Ingrediant";
		go.transform.position = at;
		go.AddComponent<BoxCollider2D>();
		go.AddComponent<SpriteRenderer>();
		return go;
	}

	protected static GameObject SpriteObject(string name, bool enabled = true)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<SpriteRenderer>().enabled = enabled;
		return go;
	}

	/// <summary>Presses on the item, moves the mouse along the path a frame a point, and releases.</summary>
	protected void Drag(GameObject item, params Vector3[] path)
	{
		Vector3 at = item.transform.position;
		Host.MouseDown(Screen(at));
		Host.MouseMove(Screen(at));
		foreach (Vector3 p in path) Host.MouseMove(Screen(p));
		Host.MouseUp(Screen(path[path.Length - 1]));
	}

	/// <summary>A canvas child, as the UI objects hold theirs.</summary>
	protected static Canvas CanvasOf(GameObject go, bool enabled = false)
	{
		GameObject child = new GameObject(go.name + "Canvas");
		child.transform.parent = go.transform;
		Canvas canvas = child.AddComponent<Canvas>();
		canvas.enabled = enabled;
		return canvas;
	}

	protected static T Get<T>(object target, string field)
	{
		return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
	}

	/// <summary>Screen point over a world point, for the camera at (x, y).</summary>
	protected Vector3 Screen(Vector3 world)
	{
		return new Vector3(world.x - cam.transform.position.x, world.y - cam.transform.position.y, 0);
	}

	public void Dispose()
	{
		Host.Reset();
		SqliteConnection.ClearAllPools();
		try { Directory.Delete(folder, true); } catch (IOException) { }
	}
}
