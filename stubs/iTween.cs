// Stand-in for the iTween animation plug-in and its iTweenPath, written from how the game calls them.
// Each tween is an iTween component on the tweened object: it starts after its delay, runs for its time
// (or its distance over its speed), eases, goes back and forth for ever (pingPong) or ends and sends its
// oncomplete message to its oncompletetarget. A new tween replaces a running one of the same method.
// MoveAdd moves along the object's own axes.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring, easeInOutSine, easeOutSine, easeInOutElastic }
	public enum LoopType { none, pingPong }

	string _method;
	Hashtable _args;
	float _delay, _time, _elapsed, _fromAlpha, _toAlpha;
	bool _running, _forward = true, _local, _realTime, _pingPong;
	EaseType _ease;
	Vector3 _from, _to;
	Quaternion _fromRotation, _toRotation;
	List<Vector3> _path;

	/// Keys are read whatever their case.
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "MoveTo", args); }
	public static void MoveAdd(GameObject target, Hashtable args) { Launch(target, "MoveAdd", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "RotateTo", args); }
	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, "RotateAdd", args); }
	public static void LookTo(GameObject target, Hashtable args) { Launch(target, "LookTo", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "ScaleTo", args); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "FadeTo", args); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "ShakePosition", args); }
	public static void ShakeRotation(GameObject target, Hashtable args) { Launch(target, "ShakeRotation", args); }

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) Destroy(tween);
	}

	static void Launch(GameObject target, string method, Hashtable args)
	{
		foreach (iTween running in target.GetComponents<iTween>()) if (running._method == method) Destroy(running);
		iTween tween = target.AddComponent<iTween>();
		tween._method = method;
		tween._args = args;
		tween._delay = tween.Number("delay", 0);
		tween._local = args["islocal"] is bool local && local;
		tween._realTime = args["ignoretimescale"] is bool real && real;
		tween._pingPong = args["looptype"] is LoopType loop && loop == LoopType.pingPong;
		object ease = args["easetype"];
		// With no easetype the tween runs linearly here, whereas iTween's default ease is
		// easeOutExpo.
		tween._ease = ease is EaseType type ? type : ease is string name ? (EaseType)Enum.Parse(typeof(EaseType), name, true) : EaseType.linear;
	}

	float Number(string key, float fallback) { return _args.ContainsKey(key) ? Convert.ToSingle(_args[key]) : fallback; }
	Vector3 Amount() { return new Vector3(Number("x", 0), Number("y", 0), Number("z", 0)); }
	Vector3 Target(Vector3 from) { return new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z)); }

	Vector3 Position
	{
		get { return _local ? transform.localPosition : transform.position; }
		set { if (_local) transform.localPosition = value; else transform.position = value; }
	}

	Vector3 Angles
	{
		get { return _local ? transform.localEulerAngles : transform.eulerAngles; }
		set { if (_local) transform.localEulerAngles = value; else transform.eulerAngles = value; }
	}

	/// <summary>
	/// Only GUITexture and GUIText alpha is faded here, whereas iTween's FadeTo also fades renderer
	/// materials.
	/// </summary>
	float Alpha
	{
		get
		{
			GUITexture texture = GetComponent<GUITexture>();
			GUIText text = GetComponent<GUIText>();
			return texture != null ? texture.color.a : text != null ? text.color.a : 1;
		}
		set
		{
			GUITexture texture = GetComponent<GUITexture>();
			GUIText text = GetComponent<GUIText>();
			if (texture != null) texture.color = new Color(texture.color.r, texture.color.g, texture.color.b, value);
			if (text != null) text.color = new Color(text.color.r, text.color.g, text.color.b, value);
		}
	}

	void Begin()
	{
		_time = Number("time", 1);
		switch (_method)
		{
			case "MoveTo":
			case "MoveAdd":
			case "ShakePosition":
				_from = Position;
				_to = _method == "MoveTo" ? Target(_from) : _method == "MoveAdd" ? _from + (_local ? transform.localRotation : transform.rotation) * Amount() : Amount();
				if (_method == "MoveTo" && _args["path"] is Vector3[] nodes)
				{
					// The path is followed as straight segments between nodes, while iTween moves
					// along a smooth curve through them.
					_path = new List<Vector3> { _from };
					_path.AddRange(nodes);
				}
				if (_args.ContainsKey("speed")) _time = Length() / Number("speed", 1);
				break;
			case "RotateTo":
				_from = Angles;
				Vector3 target = Target(_from);
				_to = _from + new Vector3(Turn(_from.x, target.x), Turn(_from.y, target.y), Turn(_from.z, target.z));
				break;
			case "RotateAdd":
			case "ShakeRotation":
				_from = Angles;
				_to = _method == "RotateAdd" ? _from + Amount() : Amount();
				break;
			case "LookTo":
				_fromRotation = transform.rotation;
				// Only a Vector3 looktarget is accepted here, whereas iTween also takes a
				// Transform.
				_toRotation = Quaternion.LookRotation((Vector3)_args["looktarget"] - transform.position);
				break;
			case "ScaleTo":
				_from = transform.localScale;
				_to = Target(_from);
				break;
			case "FadeTo":
				_fromAlpha = Alpha;
				_toAlpha = Number("alpha", 0);
				break;
		}
	}

	static float Turn(float from, float to)
	{
		float d = (to - from) % 360f;
		return d > 180 ? d - 360 : d < -180 ? d + 360 : d;
	}

	float Length()
	{
		if (_path == null) return (_to - _from).magnitude;
		float length = 0;
		for (int i = 1; i < _path.Count; i++) length += (_path[i] - _path[i - 1]).magnitude;
		return length;
	}

	Vector3 AlongPath(float e)
	{
		float left = Mathf.Clamp01(e) * Length();
		for (int i = 1; i < _path.Count; i++)
		{
			float segment = (_path[i] - _path[i - 1]).magnitude;
			if (left <= segment && segment > 0) return _path[i - 1] + (_path[i] - _path[i - 1]) * (left / segment);
			left -= segment;
		}
		return _path[_path.Count - 1];
	}

	static Vector3 Shake(Vector3 amount, float fade)
	{
		return new Vector3(amount.x * UnityEngine.Random.Range(-1f, 1f), amount.y * UnityEngine.Random.Range(-1f, 1f), amount.z * UnityEngine.Random.Range(-1f, 1f)) * fade;
	}

	static float Ease(EaseType type, float t)
	{
		switch (type)
		{
			case EaseType.spring: return 1 - (float)(Math.Cos(t * Math.PI * 2.5) * Math.Exp(-6 * t));
			case EaseType.easeInOutSine: return (float)(1 - Math.Cos(t * Math.PI)) / 2;
			case EaseType.easeOutSine: return (float)Math.Sin(t * Math.PI / 2);
			// easeInOutElastic falls through to linear here, unlike iTween, which has its own
			// elastic curve.
			default: return t;
		}
	}

	void Apply(float e, float p)
	{
		switch (_method)
		{
			case "MoveTo":
			case "MoveAdd":
				Position = _path != null ? AlongPath(e) : _from + (_to - _from) * e;
				break;
			case "ShakePosition":
				Position = p < 1 ? _from + Shake(_to, 1 - p) : _from;
				break;
			case "RotateTo":
			case "RotateAdd":
				Angles = _from + (_to - _from) * e;
				break;
			case "ShakeRotation":
				Angles = p < 1 ? _from + Shake(_to, 1 - p) : _from;
				break;
			case "LookTo":
				transform.rotation = Quaternion.Slerp(_fromRotation, _toRotation, e);
				break;
			case "ScaleTo":
				transform.localScale = _from + (_to - _from) * e;
				break;
			case "FadeTo":
				Alpha = _fromAlpha + (_toAlpha - _fromAlpha) * e;
				break;
		}
	}

	void Update()
	{
		float dt = _realTime ? Time.unscaledDeltaTime : Time.deltaTime;
		if (!_running)
		{
			_delay -= dt;
			if (_delay > 0) return;
			_running = true;
			Begin();
		}
		else
		{
			_elapsed += dt;
		}
		float p = _time > 0 ? Mathf.Clamp01(_elapsed / _time) : 1;
		Apply(Ease(_ease, _forward ? p : 1 - p), p);
		if (p < 1) return;
		if (_pingPong)
		{
			_elapsed = 0;
			_forward = !_forward;
			return;
		}
		Destroy(this);
		// Only oncomplete and oncompletetarget are read here: oncompleteparams, onstart and
		// onupdate are ignored, unlike iTween.
		if (_args["oncomplete"] is string message)
			(_args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(message, SendMessageOptions.DontRequireReceiver);
	}
}

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public Vector3[] nodes = new Vector3[0];

	public static Vector3[] GetPath(string requestedName)
	{
		foreach (iTweenPath path in Engine.All<iTweenPath>())
			if (string.Equals(path.pathName, requestedName, StringComparison.OrdinalIgnoreCase)) return path.nodes;
		Debug.Log("No path with the name " + requestedName);
		return null;
	}
}
