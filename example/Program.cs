// The start: plays the Unity engine's part for the scripts in src/, and no more. It builds the scene that
// Application.LoadLevel names, as that scene would hold it (art is blank), sends Start, then turns each typed
// line (see README) into a click, a contact or passing time, and prints a status line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Objects in building order; clicks and the shown and unlocked lists follow this order, and
	/// the tests read it directly.
	/// </summary>
	public static List<GameObject> scene = new List<GameObject>();
	static string loaded;
	/// <summary>
	/// The receiver of hit and enter lines: a new object with a Rigidbody in control, the
	/// playscreen's bus field otherwise.
	/// </summary>
	static GameObject bus;
	static Text damage;
	static Material paint;

	static void Main() { Play(Console.In); }

	public static void Play(TextReader input)
	{
		Application.LoadLevel("Main");
		// The first pass runs an empty line, which only loads Main and prints the first status;
		// reading stops at end of input.
		for (var line = ""; line != null; line = input.ReadLine()) Line(line);
	}

	public static void Line(string line)
	{
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// A failing handler is reported in one line and play goes on; reflection wraps the
		// script's exception, so its InnerException is printed.
		try { if (w.Length > 0) Do(w); }
		catch (Exception e) { e = e.InnerException ?? e; Console.WriteLine(e.GetType().Name + ": " + e.Message); }
		// A scene asked for during this line replaces the current one only here, before the status
		// is printed.
		if (Application.levelToLoad != null) Load();
		Console.WriteLine($"{loaded} | shown: {string.Join(" ", scene.Where(o => o.activeSelf).Select(o => o.name))}"
			+ $" | unlocked: {string.Join(" ", scene.Where(o => o.GetComponent<Button>()?.interactable == true).Select(o => o.name))}"
			+ $" | damage: {damage?.text} | texture: {paint?.GetTexture("_MainTex").name}"
			+ $" | level_number {PlayerPrefs.GetInt("level_number")} | lvl_no {PlayerPrefs.GetInt("lvl_no")}"
			+ $" | time {Time.timeScale} | volume {AudioListener.volume} | bus {bus.GetComponent<Rigidbody>()?.constraints}");
	}

	static void Do(string[] w)
	{
		if (w[0] == "wait") MonoBehaviour.pass(float.Parse(w[1]));
		else if (w[0] == "hit") bus.SendMessage("OnCollisionEnter", new Collision { gameObject = thing(w[1]) });
		else if (w[0] == "enter") bus.SendMessage("OnTriggerEnter", thing(w[1]).AddComponent<Collider>());
		else
		{
			int number = 0;
			// One word, or a word and a number, is a click: level_select 3 calls level_select(3);
			// bus text1 calls text1 only on objects named bus.
			bool click = w.Length == 1 || int.TryParse(w[1], out number);
			// Any stops at the first object that answers, so a click reaches only the earliest
			// handler in scene order.
			if (!scene.Where(o => click || o.name == w[0]).Any(o => o.SendMessage(click ? w[0] : w[1], w.Length > 1 && click ? number : null)))
				Console.WriteLine("nothing answers " + string.Join(" ", w));
		}
	}

	/// <summary>
	/// An absent tag gets a new object that is never added to the scene, so hit barrier needs no
	/// barrier there.
	/// </summary>
	static GameObject thing(string tag) { return scene.Find(o => o.tag == tag) ?? new GameObject(tag) { tag = tag }; }

	static GameObject add(string name, bool shown = true)
	{
		var o = new GameObject(name);
		o.SetActive(shown);
		scene.Add(o);
		return o;
	}

	// Gives each GameObject field of a script an object of the field's name, hidden where the scene hides it.
	static void fill(Component script, params string[] hidden)
	{
		foreach (var f in script.GetType().GetFields())
			if (f.FieldType == typeof(GameObject)) f.SetValue(script, add(f.Name, !hidden.Contains(f.Name)));
	}

	static void Load()
	{
		loaded = Application.levelToLoad;
		Application.levelToLoad = null;
		// Otherwise coroutines of the old scene would keep running on its objects.
		MonoBehaviour.coroutines.Clear();
		scene.Clear();
		paint = null;
		damage = null;
		var canvas = add("canvas");
		// Only control builds the driving scene; any other name, such as Main or Loading, builds
		// the menu.
		if (loaded == "control")
		{
			var pause = canvas.AddComponent<pausesetting>();
			fill(pause, "pausepanel");
			pause.manage = canvas.AddComponent<LevelManager>();
			pause.manage.level = Enumerable.Range(1, 10).Select(n => add("level" + n)).ToArray();
			bus = add("bus");
			bus.AddComponent<Rigidbody>();
			var drive = bus.AddComponent<main_menu>();
			fill(drive, "lvlfailpanel", "lvlcmpltpanel");
			damage = drive.message = add("damage").AddComponent<Text>();
			add("stop").tag = "stop";
		}
		else
		{
			var menu = canvas.AddComponent<playscreen>();
			fill(menu, "levelpanel", "loadingpanel", "quitepanel", "bus_selection", "btn2", "txt_btn2", "lvl_hndl2", "pre");
			menu.texture = Enumerable.Range(1, 5).Select(n => new Texture { name = "skin" + n }).ToArray();
			paint = menu.txt1 = new Material();
			paint.SetTexture("_MainTex", menu.texture[0]);
			bus = menu.bus;
			var swap = bus.AddComponent<texture_swaping>();
			swap.txt1 = paint;
			swap.texture1 = menu.texture[0];
			swap.texture2 = menu.texture[1];
			var unlock = canvas.AddComponent<LevelUnlock>();
			// Range(2, 9) yields 2 through 10: nine buttons and nine locks, none for level 1.
			unlock.unlock = Enumerable.Range(2, 9).Select(n => add("button" + n).AddComponent<Button>().gameObject).ToArray();
			unlock.lvl = Enumerable.Range(2, 9).Select(n => add("lock" + n)).ToArray();
		}
		// Start goes to a copy of the list, after every field is set.
		foreach (var o in scene.ToArray()) o.SendMessage("Start");
	}
}
