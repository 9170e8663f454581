// Test helper: loads a scene of the host with fresh settings and drives it through the host's commands.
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
		Player.errors.Clear();
		Program.Start(user);
		if (scene != "splash") {
			Player.Load(scene);
		}
	}

	public static void Do(params string[] commands) {
		foreach (string c in commands) {
			Program.Run(c);
		}
		Assert.Empty(Player.errors);
	}

	public static T Find<T>() where T : Component { return Object.FindObjectOfType<T>(); }
	public static GameObject Obj(string name) { return Player.objs.Find(g => g.name == name && g.activeIn); }
	public static int Count(string name) { return Player.objs.Count(g => g.name == name && g.activeIn); }
}
