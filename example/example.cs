// Does the engine's part: builds each scene as the editor would, turns typed lines into touches, runs frames.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

public static class example {
	/// <summary>
	/// One empty event object is passed to every pointer call, since the stub event carries no
	/// data.
	/// </summary>
	static PointerEventData touch = new PointerEventData ();

	static void Main () {
		start ();
		for (string line; (line = Console.ReadLine ()) != null;)
			Console.WriteLine (type (line));
	}

	public static void start () {
		// engine.objects is static and load keeps objects marked DontDestroyOnLoad, so clearing
		// here drops whatever an earlier run left behind.
		engine.objects.Clear ();
		// Scene names run lvl, 1 lvl, 2 lvl up to 10 lvl: index 0 is the menu and each index i
		// above 0 is named "i lvl".
		engine.levels = Enumerable.Range (0, 11).Select (i => i > 0 ? i + " lvl" : "lvl").ToArray ();
		engine.build = build;
		engine.load ("lvl");
	}

	public static string type (string line) {
		var p = engine.find<player> ();
		// The first word picks the command. The player is looked up before it and again
		// afterwards, because a load or a frame may replace it.
		switch (line.Split (' ') [0]) {
		case "left": p?.button_L.OnPointerDown (touch); break;
		case "right": p?.button_R.OnPointerDown (touch); break;
		case "stop": p?.button_L.OnPointerUp (touch); p?.button_R.OnPointerUp (touch); break;
		case "jump": engine.find<jump_button> ()?.OnPointerDown (touch); break;
		case "music": engine.find<camera> ()?.Start_music (); break;
		case "quiet": engine.find<camera> ()?.Stop_music (); break;
		case "load": engine.load (line.Substring (5)); break;
		default:
			// Any other line is a frame count: "16" runs 16 frames. "0", a negative number or
			// plain text leaves n at 0 or below, yet one frame still runs because the do-while
			// tests after the frame.
			int.TryParse (line, out int n);
			do engine.frame (); while (--n > 0);
			break;
		}
		p = engine.find<player> ();
		var state = Application.loadedLevelName;
		if (p != null)
			state += $" x={p.transform.position.x:0.00} y={p.transform.position.y:0.00} {p.GetComponent<Animator> ().state} cake={p.cake} life={p.life}";
		return state;
	}

	/// <summary>
	/// A box centred on x,y with its collider sized width by height. With inScene false, the object
	/// stays out of engine.objects, so it gets no frames or hits.
	/// </summary>
	static GameObject box (string tag, float x, float y, float width, float height, bool trigger = false, bool inScene = true) {
		var o = new GameObject (inScene) { tag = tag };
		o.transform.position = new Vector3 (x, y);
		var c = o.AddComponent<Collider2D> ();
		c.size = new Vector2 (width, height);
		c.isTrigger = trigger;
		return o;
	}

	static void build (string name) {
		if (name == "lvl") {
			var menu = new GameObject ();
			menu.AddComponent<AudioSource> ().clip = new AudioClip { name = "music" };
			menu.AddComponent<camera> ();
			return;
		}
		// Ground from x -6 to 31, top at 0; the hazard and the trampoline lie flush in it.
		box ("platform", 12.5f, -.5f, 37, 1);
		box ("dead", -5, -.25f, 1, .5f);
		box ("batut", 5, -.25f, 1, .5f);
		box ("cake", 2, .5f, 1, 1, true).AddComponent<destroy> ();
		var hero = box ("player", 0, .5f, 1, 1);
		hero.AddComponent<Rigidbody2D> ();
		hero.AddComponent<Animator> ();
		hero.AddComponent<AudioSource> ();
		var p = hero.AddComponent<player> ();
		p.run = new AudioClip { name = "run" };
		p.juump = new AudioClip { name = "juump" };
		p.dead = new AudioClip { name = "dead" };
		p.button_L = new GameObject ().AddComponent<button_move> ();
		p.button_R = new GameObject ().AddComponent<button_move> ();
		new GameObject ().AddComponent<jump_button> ().player = p;
		var exit = box ("Untagged", -2, .5f, 1, 1, true).AddComponent<door> ();
		exit.playerr = p;
		exit.ads = true;
		int level = Array.IndexOf (engine.levels, name);
		// The door leads to the next scene: "1 lvl" (index 1) leads to "2 lvl" and "10 lvl" leads
		// back to the menu. A name not in levels gives -1, which also leads to the menu.
		exit.lvl = level < 10 ? engine.levels [level + 1] : "lvl";
		// The missile flies left at the height of a bounce.
		var missile = box ("enemy", 0, 0, .5f, .5f, false, false).AddComponent<Rigidbody2D> ();
		missile.gravityScale = 0;
		missile.velocity = new Vector2 (-3, 0);
		var turret = new GameObject ().AddComponent<turr> ();
		turret.transform.position = new Vector3 (20, 3);
		turret.position = turret.transform;
		turret.missle = missile;
	}
}
