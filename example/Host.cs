// The host: what Unity's player does for the game. It registers the scenes, loads Splash, runs frames of
// 1/30 s and passes on what the user types (see README.md for the commands).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the game from a text script as the player would. Main reads commands from the file named
/// by the first argument, or from standard input, and passes each one to Run. Before the first
/// command, Start sets up PlayerPrefs, the device answers and the scenes, and loads Splash.
/// Commands find objects by name through Named. Those that press, tap or wait advance time through
/// Frames, which steps Engine in fixed 1/30 s frames and, when paced, spaces them in real time
/// using the stopwatch and the next-frame deadline.
/// </summary>
public class Host
{
	const float FrameTime = 1f / 30;
	readonly bool _paced;
	readonly Stopwatch _clock = Stopwatch.StartNew();
	double _nextFrame;

	/// paced: each frame waits for its 1/30 s of real time, as the player does.
	public Host(bool paced) { _paced = paced; }

	public static int Main(string[] args)
	{
		TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
		Host host = new Host(true);
		host.Start("PlayerPrefs.txt");
		string line;
		while ((line = input.ReadLine()) != null) host.Run(line);
		return 0;
	}

	/// The player's start: the device state, the scenes, and the first scene.
	public void Start(string prefsFile)
	{
		Engine.UsePrefsFile(prefsFile);
		AndroidJavaClass.DeviceState.Clear();
		AndroidJavaClass.DeviceState["getVersionName"] = "1.0";
		Scenes.Register();
		Engine.Load("Splash");
	}

	public void Frames(float seconds)
	{
		// The frame count is seconds divided by 1/30, rounded, with at least one frame: 1 s gives
		// 30, 0.5 s gives 15, and 0.01 s (0.3) still gives 1.
		for (int i = Math.Max(1, (int)Math.Round(seconds / FrameTime)); i > 0; i--)
		{
			if (_paced)
			{
				// The deadline moves on by one frame but never stays behind the clock, so after a
				// slow stretch it restarts from now instead of running late frames back to back.
				_nextFrame = Math.Max(_nextFrame + FrameTime, _clock.Elapsed.TotalSeconds);
				double wait = _nextFrame - _clock.Elapsed.TotalSeconds;
				if (wait > 0) Thread.Sleep(TimeSpan.FromSeconds(wait));
			}
			Engine.Frame(FrameTime);
		}
	}

	public void Run(string line)
	{
		line = line.Trim();
		if (line.Length == 0 || line.StartsWith("#")) return;
		Console.WriteLine("> " + line);
		// The line splits into at most four pieces, so the value of a set command keeps its inner
		// spaces.
		string[] words = line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
		// A numeric third word is how long click and key hold their input, otherwise one frame;
		// parsing uses the invariant culture set when Start first touched Engine.
		float seconds = words.Length > 2 && float.TryParse(words[2], out float s) ? s : FrameTime;
		switch (words[0])
		{
			case "load":
				Application.LoadLevel(words[1]);
				Frames(FrameTime);
				break;
			case "wait":
				Frames(float.Parse(words[1]));
				break;
			case "click":
				Click(words[1], seconds);
				break;
			case "key":
				KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1], true);
				Engine.SetKey(key, true);
				Frames(seconds);
				Engine.SetKey(key, false);
				break;
			case "set":
				Set(words[1], words[2], words.Length > 3 ? words[3] : "");
				break;
			case "show":
				Show(words[1]);
				break;
			case "prefs":
				foreach (KeyValuePair<string, object> kv in PlayerPrefs.All) Console.WriteLine(kv.Key + " = " + kv.Value);
				break;
			case "level":
				Console.WriteLine(Application.loadedLevelName);
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
		}
	}

	/// <summary>
	/// Returns the first active object with the name, or else, when activeOnly is false, the first
	/// inactive one; the message is printed exactly when null comes back.
	/// </summary>
	static GameObject Named(string name, bool activeOnly)
	{
		GameObject inactive = null;
		foreach (GameObject go in Engine.Objects)
		{
			if (go.name != name) continue;
			if (go.activeInHierarchy) return go;
			inactive = inactive ?? go;
		}
		if (activeOnly || inactive == null) Console.WriteLine("no " + (activeOnly ? "active " : "") + "object named " + name);
		return activeOnly ? null : inactive;
	}

	/// A Button gets its onClick; anything else is tapped: a GUITexture at the centre of its screen rect,
	/// another object at its point on the main camera's screen.
	void Click(string name, float seconds)
	{
		GameObject go = Named(name, true);
		if (go == null) return;
		Button button = go.GetComponent<Button>();
		if (button != null && button.enabled)
		{
			button.onClick.Invoke();
			Frames(FrameTime);
			return;
		}
		GUITexture texture = go.GetComponent<GUITexture>();
		Vector3 point;
		if (texture != null)
		{
			Rect r = texture.GetScreenRect();
			// A rect at (100, 50) of 200 by 80 gives (200, 90).
			point = new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
		}
		else
		{
			point = Camera.main.WorldToScreenPoint(go.transform.position);
		}
		// The mouse is held for the frames of the given time, then one frame runs with the button
		// up so the release is seen.
		Engine.SetMouse(point, true);
		Frames(seconds);
		Engine.SetMouse(point, false);
		Frames(FrameTime);
	}

	static void Set(string name, string field, string value)
	{
		GameObject go = Named(name, false);
		if (go == null) return;
		foreach (Component c in go.GetComponents<Component>())
		{
			// The first component with a public instance or static field of that name takes the
			// value, converted from text by Convert.ChangeType, so "5" sets a float field to 5.
			FieldInfo f = c.GetType().GetField(field, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
			if (f == null) continue;
			f.SetValue(f.IsStatic ? null : c, Convert.ChangeType(value, f.FieldType));
			Console.WriteLine(name + "." + field + " = " + value);
			return;
		}
		Console.WriteLine("no field " + field + " on " + name);
	}

	static void Show(string name)
	{
		GameObject go = Named(name, false);
		if (go == null) return;
		List<string> parts = new List<string> { go.name + (go.activeInHierarchy ? " active" : " inactive") + " at " + go.transform.position };
		foreach (Component c in go.GetComponents<Component>())
		{
			string state = c.GetType().Name;
			// The first matching branch wins, so the specific types come before Behaviour; a
			// component matching none shows only its type name, and Transform is left out.
			if (c is GUITexture g) state += (g.enabled ? " enabled" : " disabled") + " inset " + g.pixelInset + " alpha " + g.color.a.ToString("F2") + (g.texture == null ? "" : " texture " + g.texture.name);
			else if (c is GUIText t) state += " \"" + t.text + "\"";
			else if (c is AudioSource a) state += a.isPlaying ? " playing" : " stopped";
			else if (c is Renderer r) state += (r.enabled ? " enabled" : " disabled") + (r.material.mainTexture == null ? "" : " texture " + r.material.mainTexture.name);
			else if (c is ParticleSystem p) state += p.isPlaying ? " playing" : " stopped";
			else if (c is ParticleEmitter e) state += e.emit ? " emitting" : " idle";
			else if (c is Behaviour b) state += b.enabled ? " enabled" : " disabled";
			else if (c is Transform) continue;
			parts.Add(state);
		}
		Console.WriteLine(string.Join(" | ", parts));
	}
}
