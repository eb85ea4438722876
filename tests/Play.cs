// A test plays the game as a player does, through the host's own levels and commands (example/). Each test
// is a new install: its own PERSISTENT_DATA_PATH, and the engine, the OpenFeint service and the scripts'
// static caches as a new process has them. Restart() is the application started again on the same device.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Play : IDisposable {
	readonly TextWriter console = Console.Out;
	readonly StringWriter log = new StringWriter();
	readonly string dataPath = Directory.CreateTempSubdirectory().FullName;

	public Play() {
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dataPath);
		Console.SetOut(log);
		Restart();
	}

	public string Log {
		get { return log.ToString(); }
	}

	public void Restart() {
		Engine.Reset();
		typeof(DallaVo.CurrencyManager).GetField("retrievedCurrency", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		((Hashtable)typeof(DallaVo.ShopController).GetField("items", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(DallaVo.ShopController.Instance)).Clear();
		foreach (FieldInfo field in typeof(OpenFeintFacade).GetFields(BindingFlags.NonPublic | BindingFlags.Static)) {
			field.SetValue(null, Activator.CreateInstance(field.FieldType));
		}
		UnityEngine.Random.seed = 1;
		Levels.Register();
		Application.LoadLevel("Menu");
		Do("frames 1");
	}

	public void Do(params string[] commands) {
		foreach (string command in commands) {
			Commands.Execute(command);
		}
	}

	// From the menu through Loading to a started Game level.
	public void ToGame() {
		Do("tap Flurry Play", "frames 3");
	}

	// The first tap starts the plane.
	public void Fly() {
		Do("tap Camera normalBomb", "frames 1");
	}

	// Completes the level and brings in the next one.
	public void NextLevel() {
		Do("tap SceneManager NextLevel", "tap SceneManager NextLevelButton", "frames 1");
	}

	// Flies and completes that many levels, bonus rounds among them.
	public void Complete(int levels) {
		for (int level = 0; level < levels; level++) {
			Fly();
			NextLevel();
		}
	}

	public GameObject Find(string name) {
		return GameObject.Find(name);
	}

	public T Get<T>(string name) {
		return Find(name).GetComponent<T>();
	}

	public string Text(string label) {
		return Get<SpriteText>(label).Text;
	}

	public Vector3 Plane {
		get { return Find("Plane Object").transform.position; }
	}

	public GameObject[] Blocks {
		get { return GameObject.FindGameObjectsWithTag("BuildingMiddle"); }
	}

	public GameObject[] Stars {
		get { return GameObject.FindGameObjectsWithTag("Star").OrderBy(star => star.transform.position.x).ToArray(); }
	}

	// The top block of the column at x.
	public GameObject Top(float x) {
		return Blocks.Where(block => block.transform.position.x == x).OrderBy(block => block.transform.position.y).Last();
	}

	// Runs frames until the condition holds; fails past the limit.
	public void Until(Func<bool> condition, int limit = 2000) {
		for (int frames = 0; !condition(); frames++) {
			Assert.True(frames < limit, "not reached in " + limit + " frames");
			Engine.Frame();
		}
	}

	// Drops a bomb when the flying plane comes over x.
	public void BombOver(float x) {
		Until(() => Math.Abs(Plane.x - x) < 7);
		Do("tap Camera normalBomb", "frames 1");
	}

	public void Dispose() {
		Console.SetOut(console);
		Directory.Delete(dataPath, true);
		Assert.DoesNotContain("Exception", Log);
	}
}
