// Each test is a new install of the game: its own PERSISTENT_DATA_PATH, and the engine and the scripts'
// static caches as a new process has them. Restart() is the application started again on the same device.
using System;
using System.Collections;
using System.IO;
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
	}

	public void Dispose() {
		Console.SetOut(console);
		Directory.Delete(dataPath, true);
		Assert.DoesNotContain("Exception", Log);
	}
}
