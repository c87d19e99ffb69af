// Stand-in for the Unity engine, which is not rebuilt here: only the members that the game's scripts
// and the example start call. It draws nothing and plays no sound: an AudioSource only keeps whether
// it plays. Engine is the host's side of it, the scene's objects and a frame loop that the host drives.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		// Makes the objects of the scene with the given build index.
		public static Action<int> SceneBuilder;
		static bool inFrame;
		static int pending = -1;

		public static void Load(int index)
		{
			pending = index;
			if (!inFrame)
			{
				objects.Clear();
				Time.timeSinceLevelLoad = 0;
				Application.loadedLevel = index;
				pending = -1;
				SceneBuilder(index);
			}
		}

		public static void Frame(float seconds)
		{
			inFrame = true;
			foreach (MonoBehaviour b in Live().Where(b => !b.started).ToList())
			{
				b.started = true;
				b.Call("OnEnable");
				b.Call("Start");
			}
			foreach (MonoBehaviour b in Live().Where(b => b.started).ToList())
			{
				b.Call("Update");
			}
			Time.timeSinceLevelLoad += seconds;
			inFrame = false;
			if (pending >= 0)
			{
				Load(pending);
			}
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(b => b.enabled);
		}
	}

	public class Object
	{
		/// <summary>
		/// Unlike Unity, which destroys at the end of the frame, this removes the object from the
		/// scene list at once; anything that is not a GameObject, such as a component, is left in
		/// place.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Engine.objects.Remove(obj as GameObject);
		}
	}

	public class GameObject : Object
	{
		public string name, tag;
		public bool activeSelf = true;
		public Transform transform;
		List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Unlike Unity, setting this flag here calls no OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T>()
		{
			return GetComponents<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		/// <summary>
		/// A tag no object carries gives an empty array here, where Unity throws for a tag that is
		/// not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public string name => gameObject.name;
		public Transform transform => gameObject.transform;
		public AudioSource audio => GetComponent<AudioSource>();

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>()
		{
			return gameObject.GetComponents<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// The engine calls its messages by name, private ones too.
		internal void Call(string message)
		{
			GetType().GetMethod(message, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)?.Invoke(this, null);
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 position;
		List<Transform> children = new List<Transform>();

		/// <summary>
		/// Unlike Unity, the old parent keeps this transform in its child list, and a null parent
		/// throws here.
		/// </summary>
		public void SetParent(Transform value)
		{
			parent = value;
			value.children.Add(this);
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}

	public struct Vector3
	{
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class Sprite : Object
	{
	}

	public enum AudioRolloffMode
	{
		Linear
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume;
		public AudioRolloffMode rolloffMode;
		// How many one-shots were started on this source.
		public int oneShots;
		bool playing;
		float oneShotEnd;
		public bool isPlaying => playing || Time.timeSinceLevelLoad < oneShotEnd;

		public void Play()
		{
			playing = true;
		}

		public void Stop()
		{
			playing = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			oneShots++;
			oneShotEnd = Time.timeSinceLevelLoad + clip.length;
		}

		/// <summary>
		/// The body is empty, where Unity plays the clip on a temporary source.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
		}
	}

	/// <summary>
	/// Values stay only in memory for the run, where Unity saves them to disk.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out object v) ? (int)v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return values.TryGetValue(key, out object v) ? (string)v : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android
	}

	public static class Application
	{
		public static int loadedLevel;
		// Set by the host: the platform that the game runs on.
		public static RuntimePlatform platform;

		// Takes effect between frames.
		public static void LoadLevel(int index)
		{
			Engine.Load(index);
		}
	}

	public static class Time
	{
		public static float timeSinceLevelLoad;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Button : Component
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			Action calls;

			public void AddListener(Action call)
			{
				calls += call;
			}

			public void Invoke()
			{
				calls?.Invoke();
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
}
