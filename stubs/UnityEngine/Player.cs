// Stand-in for Unity's engine (UnityEngine): Input, Screen, Application, Debug, PlayerPrefs, Resources and WWW.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum KeyCode { Space, Escape, UpArrow, DownArrow, LeftArrow, RightArrow }
	public enum TouchPhase { Began, Stationary, Ended }
	public enum ScreenOrientation { LandscapeLeft }
	public enum RuntimePlatform { Android }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static Vector3 _mousePosition;
		internal static bool _mouse, _prevMouse;
		internal static HashSet<KeyCode> _keys = new HashSet<KeyCode>(), _prevKeys = new HashSet<KeyCode>();
		public static bool multiTouchEnabled;

		public static Vector3 mousePosition { get { return _mousePosition; } }
		public static bool GetMouseButton(int button) { return button == 0 && _mouse; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && _mouse && !_prevMouse; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !_mouse && _prevMouse; }
		public static bool GetKey(KeyCode key) { return _keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return _keys.Contains(key) && !_prevKeys.Contains(key); }
		public static bool anyKey { get { return _keys.Count > 0 || _mouse; } }

		/// Unity's default input settings: the arrow keys drive "Horizontal" and "Vertical".
		public static float GetAxis(string axisName)
		{
			// Values are raw -1, 0 or 1 from the arrow keys only, whereas Unity's default axes
			// also read the A, D, W and S keys and smooth the value over time.
			if (axisName == "Horizontal") return (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
			if (axisName == "Vertical") return (GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.DownArrow) ? 1 : 0);
			return 0;
		}

		public static int touchCount { get { return _mouse || _prevMouse ? 1 : 0; } }

		public static Touch GetTouch(int index)
		{
			// One touch mirrors the left mouse button and the index is ignored; a held press
			// reports Stationary even when it moves, since there is no Moved phase here.
			TouchPhase phase = !_prevMouse ? TouchPhase.Began : _mouse ? TouchPhase.Stationary : TouchPhase.Ended;
			return new Touch { position = _mousePosition, phase = phase };
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is a fixed 1280 by 800 here, whereas Unity reports the real display size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 800; } }
		public static bool fullScreen = true;
		public static ScreenOrientation orientation;
	}

	public static class Application
	{
		public static string loadedLevelName { get { return Engine._levelName; } }
		/// <summary>
		/// Always Android here, whatever the machine.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isPlaying { get { return true; } }
		public static void LoadLevel(string name) { Engine.LoadLevel(name, null); }

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			AsyncOperation op = new AsyncOperation();
			Engine.LoadLevel(levelName, op);
			return op;
		}

		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		public static float GetStreamProgressForLevel(int levelIndex) { return 1; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		/// <summary>
		/// Draws nothing here, whereas Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
	}

	public static class PlayerPrefs
	{
		static string _file = "PlayerPrefs.txt";
		static Dictionary<string, object> _data;

		internal static void Use(string path)
		{
			_file = path;
			_data = null;
		}

		public static Dictionary<string, object> All
		{
			get
			{
				if (_data != null) return _data;
				_data = new Dictionary<string, object>();
				if (_file != null && File.Exists(_file))
				{
					foreach (string line in File.ReadAllLines(_file))
					{
						string[] parts = line.Split('\t', 3);
						if (parts.Length == 3) _data[parts[0]] = parts[1] == "int" ? int.Parse(parts[2]) : parts[2];
					}
				}
				return _data;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { return All.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return All.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return All.ContainsKey(key); }
		/// <summary>
		/// Each set writes the whole file at once, whereas Unity keeps changes in memory until
		/// PlayerPrefs.Save or quit.
		/// </summary>
		public static void SetInt(string key, int value) { All[key] = value; Save(); }
		public static void SetString(string key, string value) { All[key] = value; Save(); }

		static void Save()
		{
			if (_file == null) return;
			StringBuilder text = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in All)
				text.Append(kv.Key).Append('\t').Append(kv.Value is int ? "int" : "string").Append('\t').Append(kv.Value).Append('\n');
			File.WriteAllText(_file, text.ToString());
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		/// A file name.* in Resources/ beside the program: .xml and .txt give a TextAsset, .wav an AudioClip.
		public static Object Load(string path)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			if (!Directory.Exists(dir)) return null;
			foreach (string file in Directory.GetFiles(dir, path + ".*"))
			{
				string ext = Path.GetExtension(file).ToLowerInvariant();
				if (ext == ".xml" || ext == ".txt") return new TextAsset { name = path, text = File.ReadAllText(file) };
				if (ext == ".wav") return new AudioClip { name = path };
			}
			return null;
		}
	}

	public class WWW
	{
		static readonly HttpClient _http = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
		volatile bool _done;
		byte[] _bytes = new byte[0];

		readonly string url;
		public string error { get; private set; }
		public bool isDone { get { return _done; } }
		public string text { get { return Encoding.UTF8.GetString(_bytes); } }

		/// file:// reads the file, http:// and https:// make a real GET; anything else is an error.
		public WWW(string url)
		{
			this.url = url;
			if (url.StartsWith("file://"))
			{
				try { _bytes = File.ReadAllBytes(url.Substring(7)); }
				catch (Exception e) { error = e.Message; }
				_done = true;
			}
			else if (url.StartsWith("http://") || url.StartsWith("https://"))
			{
				Task.Run(Get);
			}
			else
			{
				error = "<url> malformed";
				_done = true;
			}
		}

		async Task Get()
		{
			try
			{
				using (HttpResponseMessage response = await _http.GetAsync(url))
				{
					_bytes = await response.Content.ReadAsByteArrayAsync();
					if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
			_done = true;
		}

		/// A texture the size that the PNG header gives.
		public Texture2D texture
		{
			get
			{
				bool png = _bytes.Length >= 24 && _bytes[1] == 'P' && _bytes[2] == 'N' && _bytes[3] == 'G';
				// Only the size and name are set; no pixels are decoded.
				return png ? new Texture2D(BigEndian(16), BigEndian(20)) { name = url } : new Texture2D(8, 8) { name = url };
			}
		}

		int BigEndian(int at) { return _bytes[at] << 24 | _bytes[at + 1] << 16 | _bytes[at + 2] << 8 | _bytes[at + 3]; }
	}
}
