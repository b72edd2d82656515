// Stand-in for the Unity engine (namespace UnityEngine): only the classes and members that the game
// code calls, and a loader that builds the objects of the blank scene placeholder src/Scene.txt.
// Nothing is drawn; the sound art is a blank placeholder, and playing a clip prints its path.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class GameObject : Object
	{
		public Transform transform;
		private List<Component> components = new List<Component> ();
		private bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			active = value;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component component in components) {
				if (component is T) {
					return (T)component;
				}
			}
			return null;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type type)
		{
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		/// <summary>
		/// Calls the method of that name, without arguments, on every component that has one.
		/// </summary>
		public void SendMessage (string methodName)
		{
			foreach (Component component in components.ToArray ()) {
				MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if (method != null) {
					method.Invoke (component, BindingFlags.DoNotWrapExceptions, null, null, null);
				}
			}
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		private Transform parentTransform;
		private List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
			}
		}

		/// <summary>
		/// Finds a descendant by its path of names, e.g. "hintCoinRest/restCoin/number1"; null when
		/// there is none.
		/// </summary>
		public Transform Find (string path)
		{
			Transform found = this;
			foreach (string part in path.Split ('/')) {
				found = found.children.Find (child => child.gameObject.name == part);
				if (found == null) {
					return null;
				}
			}
			return found;
		}

		public IEnumerator GetEnumerator ()
		{
			return children.ToArray ().GetEnumerator ();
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

	public class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("ERROR " + message);
		}
	}

	public class Time
	{
		/// <summary>
		/// The host runs its frames at 1/60 s.
		/// </summary>
		public static float deltaTime = 1f / 60f;
	}

	/// <summary>
	/// Kept in a file: the environment setting PLAYERPREFS names it, else PlayerPrefs.json beside the
	/// program.
	/// </summary>
	public class PlayerPrefs
	{
		private static Dictionary<string, string> prefs;

		private static string FilePath {
			get { return Environment.GetEnvironmentVariable ("PLAYERPREFS") ?? Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.json"); }
		}

		private static Dictionary<string, string> Prefs {
			get {
				if (prefs == null) {
					prefs = File.Exists (FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>> (File.ReadAllText (FilePath)) : new Dictionary<string, string> ();
				}
				return prefs;
			}
		}

		public static string GetString (string key, string defaultValue)
		{
			string value;
			return Prefs.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetString (string key, string value)
		{
			Prefs [key] = value;
		}

		public static void Save ()
		{
			File.WriteAllText (FilePath, JsonSerializer.Serialize (Prefs));
		}
	}

	public class SystemInfo
	{
		public static string deviceUniqueIdentifier {
			get { return Environment.MachineName; }
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;

		public void Play ()
		{
			Console.WriteLine ("[sound] " + clip.name + (loop ? " (loop)" : string.Empty));
		}
	}

	public class Resources
	{
		/// <summary>
		/// The art is a blank placeholder: the asset is only its path.
		/// </summary>
		public static T Load<T> (string path) where T : Object, new()
		{
			T asset = new T ();
			asset.name = path;
			return asset;
		}
	}

	/// <summary>
	/// Builds the scene from the placeholder src/Scene.txt: one line per object, its path from the
	/// scene root and the components it needs. Parents are made as needed; all start active at
	/// (0, 0, 0).
	/// </summary>
	public class SceneLoader
	{
		public static GameObject Load ()
		{
			GameObject root = new GameObject ("Scene");
			using (StreamReader reader = new StreamReader (typeof(SceneLoader).Assembly.GetManifestResourceStream ("Scene.txt"))) {
				string line;
				while ((line = reader.ReadLine ()) != null) {
					string[] words = line.Split (new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
					if (words.Length == 0 || words [0].StartsWith ("#")) {
						continue;
					}
					Transform parent = root.transform;
					foreach (string part in words [0].Split ('/')) {
						Transform child = parent.Find (part);
						if (child == null) {
							child = new GameObject (part).transform;
							child.parent = parent;
						}
						parent = child;
					}
					for (int i = 1; i < words.Length; i++) {
						parent.gameObject.AddComponent (typeof(SceneLoader).Assembly.GetType (words [i], true));
					}
				}
			}
			return root;
		}
	}
}
