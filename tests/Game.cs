using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// The game as the host starts it, unpaced, with PlayerPrefs in memory and the log captured.
public sealed class Game : IDisposable
{
	public readonly Host Host = new Host(false);
	readonly StringWriter _log = new StringWriter();
	readonly TextWriter _console = Console.Out;

	/// Every static field of the game as it was before the game first ran, lists with their items.
	static readonly List<(FieldInfo field, object value, object[] items)> _statics = Statics();

	/// <summary>
	/// Const and readonly fields are left out because they cannot be restored, and open generic
	/// types are left out because their statics cannot be read.
	/// </summary>
	static List<(FieldInfo, object, object[])> Statics()
	{
		List<(FieldInfo, object, object[])> statics = new List<(FieldInfo, object, object[])>();
		foreach (Type type in typeof(gameConfigs).Assembly.GetTypes())
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly && !type.IsGenericTypeDefinition)
				{
					object value = f.GetValue(null);
					// Arrays are IList too, but Add throws on them, so only resizable lists get a
					// copy of their items.
					statics.Add((f, value, value is IList list && !(value is Array) ? new ArrayList(list).ToArray() : null));
				}
		return statics;
	}

	public Game()
	{
		// The log is swapped in before anything runs, so start-up messages are captured too.
		Console.SetOut(_log);
		Engine.Reset();
		foreach ((FieldInfo field, object value, object[] items) in _statics)
		{
			// The field gets back its first object, and a list is then refilled, because a run may
			// have changed that same list in place.
			field.SetValue(null, value);
			if (items == null) continue;
			((IList)value).Clear();
			foreach (object item in items) ((IList)value).Add(item);
		}
		// The host starts only after the engine and every static are back at first-run state, so
		// no test sees another's leftovers.
		Host.Start(null);
	}

	public string Log { get { return _log.ToString(); } }

	public void Run(params string[] commands)
	{
		foreach (string command in commands) Host.Run(command);
	}

	/// Runs frames until the log holds the text, for what waits on the network.
	public bool WaitFor(string text)
	{
		// Up to 400 tries of 20 ms sleep and 0.1 s of game time: about 8 s real time and 40 s game
		// time before it gives up.
		for (int i = 0; i < 400 && !Log.Contains(text); i++)
		{
			System.Threading.Thread.Sleep(20);
			Run("wait 0.1");
		}
		return Log.Contains(text);
	}

	public static GameObject Find(string name) { return Engine.Objects.Find(g => g.name == name); }
	public static T Get<T>(string name) where T : class { return Find(name).GetComponent<T>(); }
	public static string Text(string name) { return Get<GUIText>(name).text; }

	public void Dispose() { Console.SetOut(_console); }
}
