using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts share their state through statics, as in the engine: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example host's commands from a new start: the scripts' statics as they were
/// before any scene ran, no saved data, the same random seed.</summary>
static class Play
{
	static readonly Dictionary<FieldInfo, object> initial = typeof(MainMenu).Assembly.GetTypes()
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));

	public static void Fresh()
	{
		foreach (var (field, value) in initial) field.SetValue(null, value);
		PlayerPrefs.DeleteAll();
		Host.played.Clear();
		Host.quit = false;
		Random.InitState(1);
		Game.Start();
	}

	public static string Run(params string[] commands)
	{
		var output = new StringWriter();
		foreach (var command in commands) Game.Run(command, output);
		return output.ToString();
	}

	/// <summary>From the title through map 0 into the game in the mode given, with the commands
	/// given on the weapon screen.</summary>
	public static void ToGame(int mode, params string[] weaponScreen)
	{
		Run("tap 500 300", "tap 100 250", mode == 0 ? "tap 100 350" : "tap 100 470", "tap 900 50");
		Run(weaponScreen);
		Run("tap 900 50");
	}

	public static bool Drew(string what) => Host.drawn.Any(d => d.what == what);
	public static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
}
