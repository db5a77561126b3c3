// Stand-in for Unity's engine (UnityEngine): GUI, render, sound, particle, animation and camera parts,
// kept as data: there is no renderer and no sound device here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material
	{
		public Texture mainTexture;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		/// The object's position times the screen size, plus the pixel inset.
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class AudioClip : Object { }

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop here, unlike Unity, where it turns false when the clip
		/// ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Debug.Log("PlayClipAtPoint " + (clip == null ? "null" : clip.name));
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class Animator : Behaviour
	{
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetTrigger(string name) { parameters[name] = true; }
	}

	public class AnimationState
	{
		public float speed = 1, normalizedTime, length = 1;
	}

	/// Clips by name; a placeholder clip lasts one second.
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> _states = new Dictionary<string, AnimationState>();
		string _playing;

		public AnimationState this[string name]
		{
			get
			{
				// An unknown name gets a new one-second state here, whereas Unity returns null for
				// a clip the Animation does not hold.
				if (!_states.TryGetValue(name, out AnimationState state)) _states[name] = state = new AnimationState();
				return state;
			}
		}

		/// <summary>
		/// fadeLength is ignored: the new clip takes over at once, where Unity blends over that
		/// time.
		/// </summary>
		public void CrossFade(string animation, float fadeLength)
		{
			if (_playing == animation) return;
			_playing = animation;
			this[animation].normalizedTime = 0;
		}

		public bool IsPlaying(string name) { return _playing == name; }

		void Update()
		{
			if (_playing == null) return;
			AnimationState state = this[_playing];
			state.normalizedTime += Time.deltaTime * state.speed / state.length;
			if (state.normalizedTime >= 1) _playing = null;
		}
	}

	/// A perspective camera with a vertical field of view of 60 degrees.
	public class Camera : Behaviour
	{
		const float FieldOfView = 60;

		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		float TanHalf { get { return (float)Math.Tan(FieldOfView * Mathf.Deg2Rad / 2); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 d = new Vector3((2 * position.x / Screen.width - 1) * TanHalf * Aspect, (2 * position.y / Screen.height - 1) * TanHalf, 1);
			return new Ray(transform.position, transform.rotation * d);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((l.x / (l.z * TanHalf * Aspect) + 1) / 2 * Screen.width, (l.y / (l.z * TanHalf) + 1) / 2 * Screen.height, l.z);
		}
	}
}
