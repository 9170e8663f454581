// The start: does the Unity player's part, running the scenes on commands read from standard input.
using System;
using System.Globalization;
using UnityEngine;

public static class Program {
	public static int Main(string[] args) {
		int u = Array.IndexOf(args, "--user");
		Start(u >= 0 && u + 1 < args.Length ? args[u + 1] : null);
		string line;
		while ((line = Console.ReadLine()) != null && Run(line)) {
		}
		return 0;
	}

	/// <summary>
	/// Sets the screen and the Game Jolt user, registers the scenes and loads the splash.
	/// </summary>
	public static void Start(string user) {
		Screen.width = 320;
		Screen.height = 480;
		GJAPI.user = user;
		Scenes.user = user ?? string.Empty;
		Application.scenes["splash"] = Scenes.splash;
		Application.scenes["menu"] = Scenes.menu;
		Application.scenes["zzz"] = Scenes.zzz;
		Player.Load("splash");
	}

	/// <summary>
	/// Runs one command; false once the program ends.
	/// </summary>
	public static bool Run(string line) {
		string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		Func<int, float> n = i => float.Parse(a[i], CultureInfo.InvariantCulture);
		try {
			switch (a.Length == 0 ? "" : a[0]) {
			case "":
				break;
			case "show":
				show();
				break;
			case "click":
				frames(1, n(1), n(2), true);
				frames(1, n(1), n(2), false);
				break;
			case "drag":
				float x1 = n(1), y1 = n(2), x2 = n(3), y2 = n(4);
				int steps = Math.Max(1, (int)Math.Round((a.Length > 5 ? n(5) : 0.5f) * 60));
				frames(1, x1, y1, true);
				for (int i = 1; i <= steps; i++) {
					frames(1, x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps, true);
				}
				frames(1, x2, y2, false);
				break;
			case "key":
				Input.keys.Add(Enum.IsDefined(typeof(KeyCode), a[1]) ? Enum.Parse<KeyCode>(a[1]) : throw new ArgumentException(a[1]));
				frames(1, Input.mousePosition.x, Input.mousePosition.y, false);
				break;
			case "wait":
				frames((int)Math.Round(n(1) * 60), Input.mousePosition.x, Input.mousePosition.y, false);
				break;
			case "quit":
				return false;
			default:
				usage();
				break;
			}
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
			usage();
		}
		return !Application.quit;
	}

	static void usage() {
		Console.WriteLine("commands: show, click X Y, drag X1 Y1 X2 Y2 [S], key NAME, wait S, quit");
	}

	static void frames(int count, float x, float y, bool held) {
		Input.mousePosition = new Vector3(x, y, 0);
		for (int i = 0; i < count && !Application.quit; i++) {
			Input.down = held && !Input.held;
			Input.held = held;
			Player.Frame();
		}
	}

	/// <summary>
	/// A line per renderer on screen and not hidden: the object's name, its screen position and a
	/// text's text.
	/// </summary>
	static void show() {
		foreach (GameObject g in Player.objs) {
			Renderer r = g.renderer;
			SpriteRenderer s = r as SpriteRenderer;
			Vector3 p = Camera.main.WorldToScreenPoint(g.transform.position);
			if (g.activeIn && r && r.enabled && (!s || s.color.a > 0) && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height) {
				TextMesh t = g.GetComponent<TextMesh>();
				Console.WriteLine(g.name + " " + Math.Round(p.x) + " " + Math.Round(p.y) + (t ? " " + t.text.Replace("\n", "|") : ""));
			}
		}
	}
}
