// A plain stand-in for the Unity engine, not Unity itself: only the members that the scripts in src/ call,
// and the few that the start in example/ uses to play the engine's part (scene loading, passing time).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		public string name, tag;
		public bool activeSelf = true;
		List<Component> components = new List<Component>();

		public GameObject(string name) { this.name = name; }
		public void SetActive(bool value) => activeSelf = value;
		public bool CompareTag(string t) => tag == t;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }

		// Calls the named method, private ones too, on each script here, as Unity calls Start or a button's
		// target; false when none has it.
		public bool SendMessage(string method, object value = null)
		{
			var found = false;
			foreach (var c in components)
			{
				var m = c.GetType().GetMethod(method, Component.all);
				if (m == null) continue;
				found = true;
				m.Invoke(c, value == null ? null : new[] { value });
			}
			return found;
		}
	}

	public class Component
	{
		internal const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		public GameObject gameObject { get; set; }
		public Transform transform => new Transform { gameObject = gameObject };
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component { }
	public class Collider : Component { }
	public class Rigidbody : Component { public RigidbodyConstraints constraints; }
	public enum RigidbodyConstraints { None, FreezePosition = 14 }
	public class Collision { public GameObject gameObject; }
	public class Texture { public string name; }
	public class WaitForSeconds(float seconds) { public float seconds = seconds; }

	public class Material : Dictionary<string, Texture>
	{
		public void SetTexture(string name, Texture value) => this[name] = value;
		public Texture GetTexture(string name) => this[name];
	}

	public class MonoBehaviour : Component
	{
		// The running coroutines, each at a WaitForSeconds; loading a scene ends them.
		public static List<IEnumerator> coroutines = new List<IEnumerator>();

		public void StartCoroutine(IEnumerator routine) { if (routine.MoveNext()) coroutines.Add(routine); }
		public void StartCoroutine(string method) => StartCoroutine((IEnumerator)GetType().GetMethod(method, all).Invoke(this, null));

		// Lets seconds pass for every coroutine; a WaitForSeconds counts them times Time.timeScale.
		public static void pass(float seconds)
		{
			foreach (var c in coroutines.ToArray())
				if ((((WaitForSeconds)c.Current).seconds -= seconds * Time.timeScale) <= 0 && !c.MoveNext()) coroutines.Remove(c);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public static class Time { public static float timeScale = 1; }
	public static class AudioListener { public static float volume = 1; }
	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

	public static class Application
	{
		// The scene asked for; the start loads it once the current line is done.
		public static string levelToLoad;
		public static void LoadLevel(string name) => levelToLoad = name;
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
	}
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text; }
	public class Button : Component { public bool interactable; }
}
