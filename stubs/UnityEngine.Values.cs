// Stand-in for the Unity engine's value types, transforms and static services (UnityEngine):
// only the members the scripts and their host call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 back => new Vector3(0, 0, -1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 down => new Vector3(0, -1, 0);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
		public static Vector3 operator *(float k, Vector3 a) => a * k;

		public override string ToString() => "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ", " + z.ToString("0.##") + ")";
	}

	/// <summary>
	/// Carries euler angles; turning a vector applies z, then x, then y, as Unity does.
	/// </summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			double r = Math.PI / 180, x = q.eulerAngles.x * r, y = q.eulerAngles.y * r, z = q.eulerAngles.z * r;
			double x1 = v.x * Math.Cos(z) - v.y * Math.Sin(z), y1 = v.x * Math.Sin(z) + v.y * Math.Cos(z);
			double y2 = y1 * Math.Cos(x) - v.z * Math.Sin(x), z2 = y1 * Math.Sin(x) + v.z * Math.Cos(x);
			return new Vector3((float)(x1 * Math.Cos(y) + z2 * Math.Sin(y)), (float)y2, (float)(z2 * Math.Cos(y) - x1 * Math.Sin(y)));
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		Vector3 angles;

		public Transform parent => parentTransform;

		/// <summary>
		/// Unlike Unity's SetParent, which keeps the world position, this stub keeps localPosition,
		/// so the world position shifts by the new parent's position.
		/// </summary>
		public void SetParent(Transform p)
		{
			parentTransform?.children.Remove(this);
			parentTransform = p;
			p?.children.Add(this);
		}

		public Vector3 position
		{
			// Unlike Unity, which also applies the parents' rotation and scale, this stub only
			// adds the parent's position.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// A pitch past 90 degrees reads back as Unity gives it: folded below 90, yaw and roll turned
		/// half round.
		/// </summary>
		public Vector3 eulerAngles
		{
			get { return angles.x > 90f && angles.x < 270f ? new Vector3(Wrap(180f - angles.x), Wrap(angles.y + 180f), Wrap(angles.z + 180f)) : angles; }
			set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		static float Wrap(float a)
		{
			a %= 360f;
			return a < 0 ? a + 360f : a;
		}

		public Quaternion rotation
		{
			get { return new Quaternion { eulerAngles = angles }; }
			set { eulerAngles = value.eulerAngles; }
		}

		public int childCount => children.Count;

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void Translate(Vector3 v)
		{
			position += rotation * v;
		}

		public void Rotate(float x, float y, float z)
		{
			eulerAngles = angles + new Vector3(x, y, z);
		}

		public void Rotate(Vector3 e)
		{
			Rotate(e.x, e.y, e.z);
		}

		public void LookAt(Transform target)
		{
			var d = target.position - position;
			double deg = 180 / Math.PI;
			eulerAngles = new Vector3((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * deg), (float)(Math.Atan2(d.x, d.z) * deg), 0);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the process, unlike Unity, which keeps PlayerPrefs across
		/// runs.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) ? v as string ?? "" : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.pressed.Contains(key);
	}

	public static class Application
	{
		public static string loadedLevelName;

		public static void LoadLevel(string name) => Engine.RequestScene(name);
		public static void LoadLevelAsync(int index) => Engine.RequestScene(Engine.SceneName(index));
		public static void OpenURL(string url) => Debug.Log("[open] " + url);
	}

	public static class SystemInfo
	{
		public static int graphicsMemorySize = 1024;
	}

	public static class Handheld
	{
		public static void Vibrate() => Debug.Log("[vibrate]");
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Mathf
	{
		public static float Floor(float f) => (float)Math.Floor(f);
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static Color ambientSkyColor, ambientEquatorColor, ambientGroundColor;
	}

	public class HideInInspector : Attribute
	{
	}

	public class SerializeField : Attribute
	{
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int index) => Engine.RequestScene(Engine.SceneName(index));
		public static void LoadSceneAsync(string name) => Engine.RequestScene(name);
	}
}
