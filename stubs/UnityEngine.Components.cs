// Stand-in for the Unity engine's built-in components (UnityEngine, UnityEngine.UI): they hold
// state only; nothing is simulated, drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
	}

	public class WheelCollider : Collider
	{
		public float rpm;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool isPlaying;

		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
		public void Stop() => isPlaying = false;
	}

	public class AudioListener : Behaviour
	{
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float farClipPlane = 1000f;
	}

	public class Material : Object
	{
	}

	public class Renderer : Component
	{
		Material[] shared = new Material[0];

		public Material[] materials
		{
			// Unlike Unity, whose materials getter gives back instanced copies of the materials,
			// this stub copies only the array, so its entries are the same Material objects that
			// were set.
			get { return (Material[])shared.Clone(); }
			set { shared = (Material[])value.Clone(); }
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		float fill = 1f;

		public float fillAmount
		{
			get { return fill; }
			set { fill = Math.Clamp(value, 0f, 1f); }
		}
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Slider : Behaviour
	{
		public float value;
	}
}
