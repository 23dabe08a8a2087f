// Stand-in for the Unity engine, not a rebuilt engine: the members that src/ calls, and a frame
// loop (Engine) for the host, the example and the tests. It renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		/// <summary>
		/// Only this conversion treats a destroyed object as false; == and != still compare
		/// references, whereas Unity makes a destroyed object equal null.
		/// </summary>
		public static implicit operator bool (Object o)
		{
			return o != null && !o.destroyed;
		}

		public static void Destroy (Object o, float delay = 0)
		{
			if (delay > 0)
			{
				Engine.StartRoutine (null, DestroyLater (o, delay));
				return;
			}
			// With no delay, this removes the component, or marks the whole tree destroyed, at
			// once. Unity waits until after the current frame's Update loop.
			Component c = o as Component;
			if (c != null)
			{
				c.gameObject.components.Remove (c);
				c.destroyed = true;
				return;
			}
			GameObject g = (GameObject)o;
			g.transform.SetParent (null);
			Engine.roots.Remove (g);
			foreach (GameObject d in Engine.Tree (g))
			{
				d.destroyed = true;
				d.components.ForEach (x => x.destroyed = true);
			}
		}

		static IEnumerator DestroyLater (Object o, float delay)
		{
			yield return new WaitForSeconds (delay);
			Destroy (o);
		}

		public static GameObject Instantiate (GameObject o)
		{
			GameObject g = new GameObject (o.name + "(Clone)");
			g.tag = o.tag;
			g.SetActive (o.activeSelf);
			g.transform.localPosition = o.transform.localPosition;
			foreach (Component c in o.components.Skip (1))
			{
				// Each component is a shallow copy, so fields that point into the source's
				// hierarchy still point there. Unity remaps them to the matching clones.
				Component copy = (Component)c.MemberwiseClone ();
				copy.gameObject = g;
				g.components.Add (copy);
			}
			foreach (Transform t in o.transform.children)
			{
				Instantiate (t.gameObject).transform.SetParent (g.transform);
			}
			return g;
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return (T)FindObjectOfType (typeof (T));
		}

		public static Object FindObjectOfType (Type type)
		{
			return Engine.Objects ().Where (g => g.activeInHierarchy).SelectMany (g => g.components).FirstOrDefault (type.IsInstanceOfType);
		}

		/// <summary>
		/// The cast accepts only a GameObject, so passing a component throws here. Unity accepts a
		/// component and keeps its GameObject.
		/// </summary>
		public static void DontDestroyOnLoad (Object o)
		{
			((GameObject)o).persistent = true;
		}
	}

	public class GameObject : Object
	{
		public string name;
		public string tag;
		public Transform transform;
		public bool activeSelf { get; private set; }
		internal bool persistent;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform> ();
			Engine.roots.Add (this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only the flag changes here; Unity also calls OnEnable or OnDisable.
		/// </summary>
		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component
		{
			T c = Activator.CreateInstance<T> ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// A method that no component has is skipped silently here. With its default options, Unity
		/// logs an error when nothing receives the message.
		/// </summary>
		public void SendMessage (string method)
		{
			foreach (Component c in components.ToArray ())
			{
				Engine.Call (c, method);
			}
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.Objects ().FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition, eulerAngles;
		public Transform parent { get; private set; }
		internal List<Transform> children = new List<Transform> ();

		/// <summary>
		/// worldPositionStays is ignored and localPosition is left as it is. By default, Unity
		/// changes localPosition to keep the world position.
		/// </summary>
		public void SetParent (Transform p, bool worldPositionStays = true)
		{
			if (parent != null)
			{
				parent.children.Remove (this);
			}
			Engine.roots.Remove (gameObject);
			parent = p;
			if (p != null)
			{
				p.children.Add (this);
			}
			else
			{
				Engine.roots.Add (gameObject);
			}
		}

		public Transform Find (string name)
		{
			return children.FirstOrDefault (c => c.gameObject.name == name);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.StartRoutine (this, routine);
		}

		public void Invoke (string method, float delay)
		{
			Engine.StartRoutine (this, InvokeLater (method, delay));
		}

		IEnumerator InvokeLater (string method, float delay)
		{
			yield return new WaitForSeconds (delay);
			Engine.Call (this, method);
		}

		public static void print (object message)
		{
			Console.WriteLine (message);
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AsyncOperation
	{
		public float progress;
	}

	public enum KeyCode
	{
		Escape, F, G
	}

	public static class Time
	{
		public static float timeScale = 1, time, deltaTime;
	}

	public static class Input
	{
		public static bool GetKey (KeyCode key)
		{
			return Engine.held.Contains (key);
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return Engine.held.Contains (key) && !Engine.last.Contains (key);
		}

		public static bool GetKeyUp (KeyCode key)
		{
			return !Engine.held.Contains (key) && Engine.last.Contains (key);
		}
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> data = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			return data.ContainsKey (key) ? (int)data[key] : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			data[key] = value;
		}

		public static string GetString (string key)
		{
			return data.ContainsKey (key) ? (string)data[key] : "";
		}

		public static void SetString (string key, string value)
		{
			data[key] = value;
		}
	}

	public static class Application
	{
		public static string bundleIdentifier;
		public static int loadedLevel;

		public static void LoadLevel (string name)
		{
			Engine.pending = name;
		}

		public static void LoadLevel (int index)
		{
			Engine.pending = Engine.order[index];
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("Open URL " + url);
		}
	}

	public static class Resources
	{
		/// <summary>
		/// The body is empty and returns nothing, whereas Unity's version starts an unload and
		/// returns an AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets ()
		{
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
			Console.WriteLine ("Sound " + gameObject.name + " plays");
		}

		public void Stop ()
		{
			if (isPlaying)
			{
				Console.WriteLine ("Sound " + gameObject.name + " stops");
			}
			isPlaying = false;
		}
	}

	// The renderer: GUI draws nothing.
	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect
	{
		/// <summary>
		/// The arguments are dropped, so a Rect here holds no position or size, unlike Unity's.
		/// </summary>
		public Rect (float x, float y, float width, float height)
		{
		}
	}

	public class Texture2D
	{
		public static Texture2D whiteTexture = new Texture2D ();
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public static class GUI
	{
		public static Color color;
		public static int depth;

		public static void DrawTexture (Rect position, Texture2D image)
		{
		}
	}

	public static class Mathf
	{
		public static float Clamp01 (float value)
		{
			return Math.Clamp (value, 0f, 1f);
		}
	}

	/// <summary>
	/// The host's side of the engine: scenes registered in a build order, a frame loop at 60
	/// frames a second, and the keys that the host holds.
	/// </summary>
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float wakeAt;
			public int frame;
		}

		internal static List<GameObject> roots = new List<GameObject> ();
		internal static HashSet<KeyCode> held = new HashSet<KeyCode> (), last = new HashSet<KeyCode> ();
		internal static List<string> order = new List<string> ();
		internal static string pending;
		internal static AsyncOperation loading;
		static Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		static List<Routine> routines = new List<Routine> ();
		static int frameCount;
		public static string scene;

		public static void Register (string name, Action builder)
		{
			order.Add (name);
			builders[name] = builder;
		}

		/// <summary>Keeps a GameObject and its children out of the scene, as a prefab.</summary>
		public static GameObject Prefab (GameObject g)
		{
			roots.Remove (g);
			return g;
		}

		/// <summary>Empties the scene, the keys, the PlayerPrefs and the clock.</summary>
		public static void Reset ()
		{
			roots.ToList ().ForEach (g => Object.Destroy (g));
			routines.Clear ();
			held.Clear ();
			last.Clear ();
			order.Clear ();
			PlayerPrefs.data.Clear ();
			Time.timeScale = 1;
			Time.time = 0;
			pending = scene = null;
		}

		public static IEnumerable<GameObject> Objects ()
		{
			return roots.ToArray ().SelectMany (Tree);
		}

		internal static IEnumerable<GameObject> Tree (GameObject g)
		{
			return new[] { g }.Concat (g.transform.children.ToArray ().SelectMany (t => Tree (t.gameObject)));
		}

		internal static void Call (object target, string method)
		{
			MethodInfo m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				m?.Invoke (target, null);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine ("Exception in " + target.GetType ().Name + "." + method + ": " + e.InnerException.Message);
			}
		}

		internal static void StartRoutine (MonoBehaviour owner, IEnumerator steps)
		{
			Routine r = new Routine { owner = owner, steps = steps };
			routines.Add (r);
			Step (r);
		}

		static void Step (Routine r)
		{
			r.frame = frameCount;
			if (!r.steps.MoveNext ())
			{
				routines.Remove (r);
				return;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.wakeAt = Time.time + (wait == null ? 0 : wait.seconds);
		}

		public static void Frame ()
		{
			frameCount++;
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			MonoBehaviour[] scripts = Objects ().Where (g => g.activeInHierarchy).SelectMany (g => g.components).OfType<MonoBehaviour> ().Where (m => m.enabled).ToArray ();
			foreach (MonoBehaviour m in scripts.Where (m => !m.started))
			{
				m.started = true;
				Call (m, "Start");
			}
			foreach (MonoBehaviour m in scripts.Where (m => m && m.gameObject))
			{
				Call (m, "Update");
			}
			foreach (Routine r in routines.ToArray ())
			{
				if (r.owner != null && !(r.owner && r.owner.gameObject))
				{
					routines.Remove (r);
				}
				else if (r.frame != frameCount && Time.time >= r.wakeAt)
				{
					Step (r);
				}
			}
			foreach (MonoBehaviour m in scripts.Where (m => m && m.gameObject && m.enabled))
			{
				Call (m, "OnGUI");
			}
			last = new HashSet<KeyCode> (held);
			if (pending != null)
			{
				Load ();
			}
		}

		static void Load ()
		{
			roots.Where (g => !g.persistent).ToList ().ForEach (g => Object.Destroy (g));
			scene = pending;
			pending = null;
			Application.loadedLevel = order.IndexOf (scene);
			if (builders.ContainsKey (scene))
			{
				builders[scene] ();
			}
			if (loading != null)
			{
				loading.progress = 1;
			}
			loading = null;
		}

		public static void Run (float seconds)
		{
			for (int i = 0; i < seconds * 60; i++)
			{
				Frame ();
			}
		}

		/// <summary>Holds a key for that long, then lets it go for one frame.</summary>
		public static void Hold (KeyCode key, float seconds)
		{
			held.Add (key);
			Run (seconds);
			held.Remove (key);
			Frame ();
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
		public float fillAmount;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Scrollbar : Behaviour
	{
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static AsyncOperation LoadSceneAsync (string name)
		{
			Engine.pending = name;
			return Engine.loading = new AsyncOperation ();
		}
	}
}
