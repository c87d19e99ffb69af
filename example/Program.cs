// The start: does the engine's part and no more. It builds a level scene's objects, runs frames and
// passes on the player's commands, so that the game's own scripts run on the engine stand-in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	// Coroutines started by an ads command, stepped once each frame until they end.
	public static List<IEnumerator> coroutines = new List<IEnumerator>();

	public static void Main(string[] args)
	{
		Begin(args);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				Run(line);
				Console.WriteLine(State());
			}
			catch (Exception e)
			{
				Console.WriteLine((e.InnerException ?? e).Message);
			}
		}
	}

	// Arguments: LEVEL GUN [Android].
	public static void Begin(params string[] args)
	{
		PlayerPrefs.SetString("GunName", args.Length > 1 ? args[1] : "");
		Application.platform = args.Contains("Android") ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		coroutines.Clear();
		Engine.SceneBuilder = Build;
		Application.LoadLevel(args.Length > 0 ? int.Parse(args[0]) : 3);
	}

	public static void Run(string command)
	{
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault())
		{
			case "wait":
				Frames(Math.Round(float.Parse(words[1]) * 10));
				break;
			case "kill":
				// The shot lands in a frame, so the game sees it in that frame.
				GameObject.Destroy(GameObject.FindGameObjectsWithTag("Enemies").FirstOrDefault() ?? throw new ArgumentException("no enemy left"));
				Frames(1);
				break;
			case "click":
				Button button = typeof(GameManager).GetField(words[1])?.GetValue(Manager()) as Button;
				(button ?? throw new ArgumentException("no button " + words[1])).onClick.Invoke();
				break;
			case "ads":
				MethodInfo call = typeof(AdsTest).GetMethod(words[1]) ?? throw new ArgumentException("no ad call " + words[1]);
				object result = call.Invoke(null, call.GetParameters().Select((p, i) => Convert.ChangeType(words[2 + i], p.ParameterType)).ToArray());
				if (result is IEnumerator coroutine)
				{
					coroutines.Add(coroutine);
				}
				break;
			default:
				throw new ArgumentException("unknown command: " + command);
		}
	}

	// Frames of 0.1 s of game time.
	static void Frames(double count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Frame(0.1f);
			coroutines.RemoveAll(c => !c.MoveNext());
		}
	}

	public static GameManager Manager()
	{
		return GameObject.Find("Main Camera")?.GetComponent<GameManager>();
	}

	public static string State()
	{
		GameManager gm = Manager();
		if (gm == null)
		{
			return "level " + Application.loadedLevel;
		}
		Transform over = gm.game_over_dialog.transform;
		return string.Join(" | ", "level " + Application.loadedLevel,
			"gun " + gm.weapons.FirstOrDefault(w => w.gameObject.activeSelf)?.name,
			"time " + GameObject.Find("TimerText").GetComponent<Text>().text,
			"kills " + gm.text_kill.text,
			"paused " + gm.game_pause_dialog.activeSelf,
			"over " + gm.game_over_dialog.activeSelf,
			over.GetChild(0).GetChild(0).GetComponent<Text>().text + " " + over.GetChild(0).GetChild(1).GetComponent<Text>().text,
			"next " + over.GetChild(1).GetChild(0).gameObject.activeSelf,
			"levels " + PlayerPrefs.GetInt("levels", 1));
	}

	// What a level scene (build indexes 3 to 7) holds; other scenes are menus, not in this code.
	public static void Build(int level)
	{
		if (level < 3 || level > 7)
		{
			return;
		}
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<AudioSource>();
		GameManager gm = camera.AddComponent<GameManager>();
		foreach (FieldInfo field in typeof(GameManager).GetFields())
		{
			if (typeof(Component).IsAssignableFrom(field.FieldType))
			{
				field.SetValue(gm, new GameObject(field.Name).AddComponent(field.FieldType));
			}
			else if (field.FieldType == typeof(AudioClip) || field.FieldType == typeof(Sprite))
			{
				field.SetValue(gm, Activator.CreateInstance(field.FieldType));
			}
		}
		gm.weapons = new[] { "Pistol", "Rifle", "Sniper" }.Select(name => Child(camera, name, false).transform).ToArray();
		gm.game_pause_dialog = new GameObject("game_pause_dialog");
		gm.game_pause_dialog.SetActive(false);
		GameObject over = gm.game_over_dialog = new GameObject("game_over_dialog");
		over.AddComponent<Image>();
		over.SetActive(false);
		GameObject texts = Child(over, "texts", true);
		Child(texts, "time", true).AddComponent<Text>();
		Child(texts, "kills", true).AddComponent<Text>();
		gm.Next_button.transform.SetParent(Child(over, "next", true).transform);
		new GameObject("TimerText").AddComponent<Text>();
		for (int i = 0; i < new[] { 4, 3, 4, 4, 4 }[level - 3]; i++)
		{
			GameObject enemy = new GameObject("Enemy");
			enemy.tag = "Enemies";
			// Stands in for the enemy's own scripts.
			enemy.AddComponent<MonoBehaviour>();
		}
	}

	static GameObject Child(GameObject parent, string name, bool active)
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent.transform);
		child.SetActive(active);
		return child;
	}
}
