// Loads the example's scenes and runs frames, as the host does; each test reads what was logged.
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
	protected readonly StringWriter log = new StringWriter();

	static Play()
	{
		Environment.SetEnvironmentVariable("HTTPS_PROXY", "http://127.0.0.1:9");
		Scenes.Register();
	}
	protected Play()
	{
		a.a.B.Fail = false;
		Console.SetOut(log);
	}

	protected static void Load(string scene)
	{
		Host.Load(scene);
		Host.Frame(0.02f);
	}
	protected static T Get<T>(string name) => Scenes.Find(name).GetComponent<T>();
	protected int Count(string text) => Regex.Matches(log.ToString(), Regex.Escape(text)).Count;
	protected static void RunUntil(Func<bool> done, float seconds = 15)
	{
		for (float t = 0; t < seconds && !done(); t += 0.02f) Host.Frame(0.02f);
	}

	// What the ad SDK still owes reaches the scene of this test, not the next one.
	public void Dispose() => Host.Run(1);
}
