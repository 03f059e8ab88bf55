using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using CnControls;
using Crosspiration;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: registers the two scenes, runs the frames and routes a player's typed input.
/// </summary>
public static class Game
{
	/// <summary>
	/// The dialogs and panels of the loaded scene, reported after each line while on screen.
	/// </summary>
	public static List<GameObject> screens = new List<GameObject>();

	/// <summary>
	/// What a scene's buttons do beside calling their handler, as their click lists would hold it.
	/// </summary>
	public static Dictionary<string, Action> bindings = new Dictionary<string, Action>();

	/// <summary>
	/// The scene's buttons by the tap that reaches them ("Class.method", with the argument where the
	/// button passes one): a handler that has them is reached only through one on screen.
	/// </summary>
	public static Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();

	static Game()
	{
		Engine.AddScene("Main_Menu", () => Build(MainMenuScene.Build));
		Engine.AddScene("Level1", () => Build(Level1Scene.Build));
	}

	/// <summary>
	/// A scene is built with none of the last scene's dialogs, bindings and buttons.
	/// </summary>
	static void Build(Action scene)
	{
		screens.Clear();
		bindings.Clear();
		buttons.Clear();
		scene();
	}

	public static void Start()
	{
		Engine.LoadScene("Main_Menu");
		Engine.Frame();
		Show();
	}

	public static void Do(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words[0])
		{
			case "wait":
				Wait(Number(words[1]));
				break;
			case "enter":
				Report(words, "OnTriggerEnter");
				break;
			case "exit":
				Report(words, "OnTriggerExit");
				break;
			case "stay":
				Stay(words);
				break;
			case "key":
				Engine.Press(Enum.Parse<KeyCode>(words[1]));
				break;
			case "stick":
				var stick = Find<SimpleJoystick>();
				stick.horizontalJoyStick_Movement = Number(words[1]);
				stick.VerticleJoyStick_Movement = Number(words[2]);
				break;
			default:
				Tap(words);
				break;
		}
		Engine.Frame();
		Show();
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds * 60); i++) Engine.Frame();
	}

	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	public static T Find<T>() => Engine.FindAll<T>().FirstOrDefault();

	static Collider Reporter(string[] words, int at)
	{
		var by = words.Length > at ? GameObject.Find(words[at]) : GameObject.FindWithTag("Player");
		return by.GetComponent<Collider>();
	}

	static void Report(string[] words, string message)
	{
		GameObject.Find(words[1]).SendMessage(message, Reporter(words, 2));
	}

	/// <summary>
	/// The player stays in the trigger for the given seconds: reported at each physics step.
	/// </summary>
	static void Stay(string[] words)
	{
		var trigger = GameObject.Find(words[1]);
		var by = Reporter(words, 3);
		for (int i = 0; i < Math.Round(Number(words[2]) * 60); i++)
		{
			for (int steps = Engine.Frame(); steps > 0; steps--) trigger.SendMessage("OnTriggerStay", by);
		}
	}

	/// <summary>
	/// Taps the button bound to Class.method on the active component of that class. The store's
	/// answers are not buttons.
	/// </summary>
	static void Tap(string[] words)
	{
		var name = words[0].Split('.');
		var target = Engine.FindAll<MonoBehaviour>().FirstOrDefault(b => b.GetType().Name == name[0] && b.enabled);
		var method = target?.GetType().GetMethod(name[1]);
		if (method == null || target is IGSSInAppPurchases && typeof(IGSSInAppPurchases).GetMethod(name[1]) != null)
		{
			Console.WriteLine("no button for " + words[0]);
			return;
		}
		var tap = string.Join(" ", words);
		if (buttons.Keys.Any(k => k.Split(' ')[0] == words[0]) && !(buttons.TryGetValue(tap, out var button) && CanTap(button)))
		{
			Console.WriteLine("nothing happens: no button for " + tap + " is on screen and interactable");
			return;
		}
		var args = method.GetParameters().Select(p => Argument(p.ParameterType, words[1])).ToArray();
		try
		{
			method.Invoke(target, args);
		}
		catch (TargetInvocationException e)
		{
			Console.WriteLine(e.InnerException.GetType().Name + " in " + words[0] + ": " + e.InnerException.Message);
		}
		if (bindings.TryGetValue(words[0], out var bound)) bound();
	}

	static bool CanTap(GameObject button)
	{
		var ui = button.GetComponent<Button>();
		return button.activeInHierarchy && (ui == null || ui.interactable);
	}

	static object Argument(Type type, string word)
	{
		if (type == typeof(GameObject)) return GameObject.Find(word);
		return Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
	}

	public static void Show()
	{
		Console.WriteLine("screen: " + string.Join(", ", screens.Where(s => s.activeInHierarchy).Select(s => s.name)));
		foreach (var text in Engine.FindAll<Text>())
		{
			if (text.text != "") Console.WriteLine("  " + text.name + ": " + text.text);
		}
	}

	/// <summary>
	/// Builders' helpers: an object under a parent, a component on a new object, a dialog or panel.
	/// </summary>
	public static GameObject New(string name, GameObject parent = null, bool active = true)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform);
		g.SetActive(active);
		return g;
	}

	public static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return New(name, parent, active).AddComponent<T>();
	}

	public static GameObject Panel(string name, GameObject parent, bool active = false)
	{
		var g = New(name, parent, active);
		screens.Add(g);
		return g;
	}
}
