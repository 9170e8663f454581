// Test helper: loads a scene of the host with fresh settings and drives it through the host's commands.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class H {
	/// <summary>
	/// Starts the host afresh (settings, scores, statics) and loads the scene.
	/// </summary>
	public static void Load(string scene, string user = null) {
		PlayerPrefs.Use(Path.GetTempFileName());
		GJAPI.Scores = new GJScores();
		Time.timeScale = 1;
		manager.infreeze = false;
		menumanager.inhiscore = false;
		Player.errors = 0;
		Application.quit = Input.held = false;
		Application.next = null;
		Program.Start(user);
		if (scene != "splash") {
			Player.Load(scene);
		}
	}

	public static void Do(params string[] commands) {
		foreach (string c in commands) {
			Program.Run(c);
		}
		Assert.Equal(0, Player.errors);
	}

	/// <summary>
	/// What the commands print.
	/// </summary>
	public static string Out(params string[] commands) {
		StringWriter w = new StringWriter();
		TextWriter o = System.Console.Out;
		System.Console.SetOut(w);
		try {
			Do(commands);
		} finally {
			System.Console.SetOut(o);
		}
		return w.ToString();
	}

	/// <summary>
	/// The game scene with its own seq for spawn_mgr.
	/// </summary>
	public static void Game(params string[] seq) {
		Load("zzz");
		Find<spawn_mgr>().seq = new List<string>(seq);
	}

	/// <summary>
	/// Keeps the ship from firing and from being hurt.
	/// </summary>
	public static void Still() {
		Find<playershoot>().canshot = false;
		Find<playershield>().cantouch = false;
	}

	/// <summary>
	/// A diver running the given script, its commands separated by spaces.
	/// </summary>
	public static GameObject Run(string seq, float x, float y) {
		GameObject e = Enemy(4).Spawn(new Vector3(x, y, 0));
		e.GetComponent<enemyai_z>().seq = new List<string>(seq.Split(' '));
		return e;
	}

	public static GameObject Shot() { return Enemy(4).GetComponent<enemyai_z>().Guns[0].GetComponent<enGun1>().bull; }
	public static void Hit() { Shot().Spawn(Obj("player").transform.position); }
	public static GameObject Spawner(int i) { return Find<spawn_mgr>().spwnr[i]; }
	public static GameObject Enemy(int i) { return Spawner(i).GetComponent<spawner>().enn; }
	public static string Text(string name) { return Obj(name).GetComponent<TextMesh>().text; }
	public static void Press(string name) { Obj(name).GetComponent<tombol>().onpress.Invoke(); }
	public static T Find<T>() where T : Component { return Object.FindObjectOfType<T>(); }
	public static GameObject Obj(string name) { return Player.objs.Find(g => g.name == name && g.activeIn); }
	public static List<GameObject> All(string name) { return Player.objs.FindAll(g => g.name == name && g.activeIn); }
	public static int Count(string name) { return Player.objs.Count(g => g.name == name && g.activeIn); }
}
