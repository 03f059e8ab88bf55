// Stand-in for the Unity engine (UnityEngine): objects, components, the MonoBehaviour life cycle,
// coroutines, Invoke and scene loading, run frame by frame by a host program through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o)
		{
			return o is not null && !o.destroyed;
		}

		/// <summary>
		/// Destruction here takes effect at once, unlike Unity, which defers Destroy to the end of
		/// the current frame. Only this GameObject and its own components are marked destroyed. Its
		/// children stay undestroyed and still test true, whereas Unity destroys the whole
		/// hierarchy.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (o is GameObject g)
			{
				g.SetActive(false);
				g.transform.SetParent(null);
				foreach (var c in g.components) c.destroyed = true;
				g.destroyed = true;
			}
			else if (o is Component c)
			{
				if (c is MonoBehaviour b) b.Sleep();
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value) return;
			if (!value && activeInHierarchy) Walk(false);
			active = value;
			if (value && activeInHierarchy && !Engine.loading) Walk(true);
		}

		internal void Walk(bool on)
		{
			if (!active) return;
			foreach (var c in components.ToArray())
			{
				if (c is MonoBehaviour b)
				{
					if (on) b.Wake();
					else b.Sleep();
				}
			}
			foreach (var t in transform.children.ToArray()) t.gameObject.Walk(on);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this, name = name };
			components.Add(c);
			if (c is MonoBehaviour b && !Engine.loading && activeInHierarchy) b.Wake();
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (var c in components)
			{
				if (c is T t) return t;
			}
			return default;
		}

		/// <summary>
		/// This matches the bare name only, unlike Unity's GameObject.Find, which also accepts a
		/// hierarchy path such as a parent and child name joined by a slash.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.Find(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindWithTag(string tag)
		{
			return Engine.objects.Find(g => g.tag == tag && g.activeInHierarchy);
		}

		/// <summary>
		/// A message that no component answers is silently dropped here, unlike Unity, whose
		/// default SendMessageOptions.RequireReceiver logs an error.
		/// </summary>
		public void SendMessage(string method, object value)
		{
			if (!activeInHierarchy) return;
			foreach (var c in components.ToArray())
			{
				(c as MonoBehaviour)?.Call(method, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				Toggled();
			}
		}

		internal virtual void Toggled()
		{
		}
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal int frame;
		internal double at;
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal bool awake, started, onEnabled;

		internal bool Live => !destroyed && enabled && awake && gameObject.activeInHierarchy;

		internal void Wake()
		{
			if (!awake)
			{
				awake = true;
				Engine.behaviours.Add(this);
				Call("Awake");
			}
			if (enabled && !onEnabled && gameObject.activeInHierarchy)
			{
				onEnabled = true;
				Call("OnEnable");
			}
		}

		internal void Sleep()
		{
			if (onEnabled)
			{
				onEnabled = false;
				Call("OnDisable");
			}
			Engine.coroutines.RemoveAll(c => c.owner == this);
		}

		internal override void Toggled()
		{
			if (!awake || !gameObject.activeInHierarchy) return;
			if (enabled && !onEnabled)
			{
				onEnabled = true;
				Call("OnEnable");
			}
			else if (!enabled && onEnabled)
			{
				onEnabled = false;
				Call("OnDisable");
			}
		}

		internal object Call(string method, params object[] args)
		{
			var key = (GetType(), method);
			if (!methods.TryGetValue(key, out var m))
			{
				methods[key] = m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			if (m == null) return null;
			try
			{
				var result = m.Invoke(this, m.GetParameters().Length == 0 ? null : args);
				if (result is IEnumerator routine) StartCoroutine(routine);
				return result;
			}
			catch (TargetInvocationException e)
			{
				Engine.Report(e.InnerException, GetType().Name + "." + method);
				return null;
			}
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { routine = routine, owner = this };
			Engine.coroutines.Add(c);
			Engine.Step(c);
			return c;
		}

		public Coroutine StartCoroutine(string method)
		{
			var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return StartCoroutine((IEnumerator)m.Invoke(this, null));
		}

		public void Invoke(string method, float time)
		{
			Engine.invokes.Add((this, method, Engine.now + time));
		}
	}

	/// <summary>
	/// The host's side of the engine: scene registration, frames, key presses.
	/// </summary>
	public static class Engine
	{
		public const float FrameTime = 1f / 60f;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<(MonoBehaviour, string, double)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		internal static bool loading;
		internal static double now, fixedTime;
		internal static int frameCount;
		static readonly List<(string, Action)> scenes = new List<(string, Action)>();
		static string pendingScene;

		/// <summary>
		/// Registers a scene builder; build indexes follow the order of registration, from 1.
		/// </summary>
		public static void AddScene(string name, Action build)
		{
			scenes.Add((name, build));
		}

		internal static string SceneName(int index)
		{
			return scenes[index - 1].Item1;
		}

		internal static void RequestScene(string name)
		{
			pendingScene = name;
		}

		public static void Press(KeyCode key)
		{
			pressed.Add(key);
		}

		public static IEnumerable<T> FindAll<T>()
		{
			foreach (var g in objects.ToArray())
			{
				foreach (var c in g.components.ToArray())
				{
					if (c is T t && g.activeInHierarchy) yield return t;
				}
			}
		}

		/// <summary>
		/// Loads a scene now: the current one is disabled and destroyed, then the new one is built
		/// and woken.
		/// </summary>
		public static void LoadScene(string name)
		{
			pendingScene = null;
			foreach (var g in objects.ToArray())
			{
				if (g.transform.parent == null) Object.Destroy(g);
			}
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			invokes.Clear();
			Application.loadedLevelName = name;
			loading = true;
			scenes.Find(s => s.Item1 == name).Item2();
			loading = false;
			foreach (var g in objects.ToArray())
			{
				if (g.transform.parent == null && g.activeInHierarchy) g.Walk(true);
			}
		}

		/// <summary>
		/// Plays one frame of 1/60 s; returns the number of physics steps it held.
		/// </summary>
		public static int Frame()
		{
			frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			now += Time.deltaTime;
			foreach (var b in behaviours.ToArray())
			{
				if (b.Live && !b.started)
				{
					b.started = true;
					b.Call("Start");
				}
			}
			int steps = 0;
			while (fixedTime + Time.fixedDeltaTime <= now + 1e-9)
			{
				fixedTime += Time.fixedDeltaTime;
				steps++;
				Each("FixedUpdate");
			}
			Each("Update");
			foreach (var c in coroutines.ToArray())
			{
				if (frameCount > c.frame && now >= c.at - 1e-9 && coroutines.Contains(c)) Step(c);
			}
			foreach (var i in invokes.ToArray())
			{
				if (now >= i.Item3 - 1e-9)
				{
					invokes.Remove(i);
					if (!i.Item1.destroyed) i.Item1.Call(i.Item2);
				}
			}
			pressed.Clear();
			if (pendingScene != null) LoadScene(pendingScene);
			return steps;
		}

		static void Each(string method)
		{
			foreach (var b in behaviours.ToArray())
			{
				if (b.Live && b.started) b.Call(method);
			}
		}

		internal static void Step(Coroutine c)
		{
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Report(e, c.owner.GetType().Name);
				more = false;
			}
			if (!more)
			{
				coroutines.Remove(c);
				return;
			}
			c.frame = frameCount;
			c.at = c.routine.Current is WaitForSeconds w ? now + w.seconds : now;
		}

		internal static void Report(Exception e, string where)
		{
			Console.WriteLine(e.GetType().Name + " in " + where + ": " + e.Message);
		}
	}
}
