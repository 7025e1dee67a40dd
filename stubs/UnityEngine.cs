// Stand-in for the Unity engine: only the members the game calls. The host (example/) builds the
// objects and sends Awake, Start and Update itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public class Object {
		private static readonly List<Object> live = new List<Object>();

		public Object() {
			live.Add(this);
		}

		/// <summary>
		/// The first live object of that type, or null.
		/// </summary>
		public static Object FindObjectOfType(Type type) {
			return live.Find(type.IsInstanceOfType);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		/// <summary>
		/// Looks on its own object first, then through the children.
		/// </summary>
		public T GetComponentInChildren<T>() where T : Component {
			return gameObject.FindInChildren<T>();
		}
	}

	public class MonoBehaviour : Component {
	}

	public class GameObject : Object {
		private readonly List<Component> components = new List<Component>();
		private readonly List<GameObject> children = new List<GameObject>();
		private readonly GameObject parent;

		/// <summary>
		/// The host links a child to its parent as the scene is built.
		/// </summary>
		public GameObject(GameObject parent = null) {
			this.parent = parent;
			if (parent != null) {
				parent.children.Add(this);
			}
		}

		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (parent == null || parent.activeInHierarchy); } }
		public GameObject gameObject { get { return this; } }

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		internal T FindInChildren<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault() ?? children.Select(c => c.FindInChildren<T>()).FirstOrDefault(c => c != null);
		}
	}

	public class TextAsset : Object {
		public byte[] bytes;
	}

	public static class Resources {
		/// <summary>
		/// Reads Resources/&lt;path&gt;.* beside the running program into a TextAsset; null when there is none.
		/// </summary>
		public static Object Load(string path) {
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*") : new string[0];
			return files.Length == 0 ? null : new TextAsset { bytes = File.ReadAllBytes(files[0]) };
		}
	}

	public static class Application {
		/// <summary>
		/// Set by the host to a folder of its own.
		/// </summary>
		public static string persistentDataPath = ".";
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogError(object message) {
			Console.Error.WriteLine(message);
		}
	}
}
