using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as a new app would and plays commands, as the example does.</summary>
public static class Play
{
	static readonly List<KeyValuePair<FieldInfo, object>> initial = Snapshot();

	/// <summary>The game's static fields as they are when the app starts.</summary>
	static List<KeyValuePair<FieldInfo, object>> Snapshot()
	{
		List<KeyValuePair<FieldInfo, object>> fields = new List<KeyValuePair<FieldInfo, object>>();
		foreach (Type type in typeof(Game).Assembly.GetTypes())
			if (type.Namespace == null || !type.Namespace.StartsWith("UnityEngine"))
				foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly && !type.ContainsGenericParameters)
						fields.Add(new KeyValuePair<FieldInfo, object>(f, Copy(f.GetValue(null))));
		return fields;
	}

	static object Copy(object value) { return value is Array a ? a.Clone() : value; }

	/// <summary>A new app start: saved settings are kept only when asked.</summary>
	public static string Boot(Action beforeStart = null, bool keepPrefs = false)
	{
		Dictionary<string, string> saved = keepPrefs ? SavedPrefs() : null;
		Engine.Reset();
		foreach (KeyValuePair<FieldInfo, object> field in initial) field.Key.SetValue(null, Copy(field.Value));
		if (saved != null) foreach (KeyValuePair<string, string> p in saved) PlayerPrefs.SetString(p.Key, p.Value);
		if (beforeStart != null) beforeStart();
		return Capture(Host.Boot);
	}

	static Dictionary<string, string> SavedPrefs()
	{
		FieldInfo values = typeof(PlayerPrefs).GetField("values", BindingFlags.Static | BindingFlags.NonPublic);
		return new Dictionary<string, string>((Dictionary<string, string>)values.GetValue(null));
	}

	/// <summary>Runs commands and returns what the game printed; fails on any script error.</summary>
	public static string Run(params string[] commands)
	{
		return Capture(() => { foreach (string command in commands) Host.Command(command); });
	}

	static string Capture(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { action(); }
		finally { Console.SetOut(console); }
		Assert.Empty(Engine.errors);
		return output.ToString();
	}

	/// <summary>Picks the first dancer and the stage, then the program, from the main menu.</summary>
	public static string StartAct(int stage, string program = "Program30")
	{
		return Run("click Play", "wait 0.1", "click 0", "wait 0.6", "click " + stage, "click Proceed", "click " + program, "wait 0.2");
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }
	public static bool Shown(string name) { return GameObject.Find(name) != null; }
	public static string Text(string label) { return GameObject.Find(label).GetComponent<UILabel>().text; }
	public static bool Locked(string panel, string button) { return GameObject.Find(panel).transform.Find(button + "/Lock").gameObject.activeSelf; }
}
