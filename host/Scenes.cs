// The scene setups the Unity editor would hold: the splash, menu and game objects with their inspector values; blank sprites with a size stand for the art.
using System;
using UnityEngine;
using Holoville.HOTween.Path;

/// <summary>
/// Each public method builds one whole scene and is registered by name in Program.Start. Every
/// scene calls begin() first, and the helpers below rely on that for the prefabs holder and the
/// main camera.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Program.Start sets this to the --user argument, or to empty when none is given; menu()
	/// passes it to GameJoltAPIManager.userName.
	/// </summary>
	public static string user = string.Empty;
	/// <summary>
	/// The current scene's inactive holder for templates. begin() replaces it, so prefab() and any
	/// use of prefabs as a parent must run after begin().
	/// </summary>
	static GameObject prefabs;
	/// <summary>
	/// One font object shared by every text the helpers make.
	/// </summary>
	static Font font = new Font();

	/// <summary>
	/// Creates a named object under parent, or at the root when parent is null. The parent is set
	/// before the position, so x and y are local to the parent.
	/// </summary>
	static GameObject obj(string name, float x, float y, GameObject parent) {
		GameObject g = new GameObject(name);
		g.transform.parent = parent ? parent.transform : null;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	/// <summary>
	/// Adds a component and runs set on it straight away, so each call can fill in the inspector
	/// values inline and still return the component for later wiring.
	/// </summary>
	static T add<T>(GameObject g, Action<T> set) where T : Component, new() {
		T c = g.AddComponent<T>();
		set(c);
		return c;
	}

	/// <summary>
	/// A square blank sprite whose size is both width and height, so 32 gives 32 by 32.
	/// </summary>
	static GameObject sprite(string name, float x, float y, float size, GameObject parent) {
		GameObject g = obj(name, x, y, parent);
		add<SpriteRenderer>(g, s => { s.sprite = new Sprite(); s.size = new Vector2(size, size); });
		return g;
	}

	/// <summary>
	/// Returns the object it was given so calls can nest, as in collider(sprite(...), 12).
	/// </summary>
	static GameObject collider(GameObject g, float radius) {
		g.AddComponent<Collider2D>().radius = radius;
		return g;
	}

	/// <summary>
	/// A template outside the scene: a child of the inactive prefab holder.
	/// </summary>
	static GameObject prefab(string name, float size) {
		// Always placed at local (0, 0); callers that need another spot, such as the warning, move
		// it afterwards.
		return sprite(name, 0, 0, size, prefabs);
	}

	static TextMesh text(string name, string t, float x, float y, GameObject parent) {
		TextMesh m = add<TextMesh>(obj(name, x, y, parent), k => { k.text = t; k.font = font; k.anchor = TextAnchor.MiddleCenter; k.alignment = TextAlignment.Center; });
		// Width grows by 12 per character with a floor of 80, and height is fixed at 30: "high
		// scores" has 11 characters and gets 132 by 30, while "OK" gets 80 by 30.
		m.renderer.size = new Vector2(Math.Max(80, t.Length * 12), 30);
		return m;
	}

	/// <summary>
	/// The label is both the object's name and its text, so Program's show command lists the button
	/// by its label; the Signal carries the target object and the method name for tombol.
	/// </summary>
	static GameObject button(string label, float x, float y, GameObject parent, GameObject target, string method) {
		GameObject g = text(label, label, x, y, parent).gameObject;
		add<tombol>(g, b => b.onpress = new Signal { target = target, method = method });
		return g;
	}

	static void begin() {
		prefabs = new GameObject("prefabs");
		// Inactive, which also leaves every template parented under it inactive, so Program's
		// show, which checks activeIn, never lists them.
		prefabs.SetActive(false);
		GameObject cam = obj("Main Camera", 0, 0, null);
		// Camera.main finds the camera by this tag, and menu() reads Camera.main right after
		// begin().
		cam.tag = "MainCamera";
		// With the 320 by 480 screen set in Program.Start, an orthographic size of 240 makes one
		// world unit one pixel with the origin at the centre, so x runs from -160 to 160 and y
		// from -240 to 240.
		cam.AddComponent<Camera>().orthographicSize = 240;
	}

	public static void splash() {
		begin();
		text("title", "SHOOT-'EM-UP", 0, 40, null);
		// namalevel names the menu scene that Program.Start registers.
		add<mwaitngo>(obj("splash", 0, 0, null), w => { w.delay = 2; w.namalevel = "menu"; });
	}

	/// <summary>
	/// The menu root holds its panels a screen apart: main, high scores to the right, credits to the
	/// left, options above.
	/// </summary>
	public static void menu() {
		begin();
		// 320 by 480 and 2 to 3 match the screen set in Program.Start, since 320/480 reduces to
		// 2/3.
		add<camerafix>(Camera.main.gameObject, c => { c.rwidth = 320; c.rheight = 480; c.ratiow = 2; c.ratioh = 3; });
		GameObject root = obj("menu", 0, 0, null);
		root.AddComponent<AudioSource>();
		root.AddComponent<sound_s>();
		menumanager mm = root.AddComponent<menumanager>();
		GameObject main = obj("main panel", 0, 0, root);
		text("title", "SHOOT-'EM-UP", 0, 160, main);
		// Every menu button targets root, the object that holds menumanager, sound_s and the
		// AudioSource.
		button("play", 0, 80, main, root, "goplay");
		button("high scores", 0, 40, main, root, "gohiscore");
		button("options", 0, 0, main, root, "gooptions");
		button("credits", 0, -40, main, root, "gocredit");
		button("exit", 0, -80, main, root, "exit");
		// Only the two store buttons are also kept in menumanager's fields; the other main-panel
		// buttons are not.
		mm.plastore = button("play store", -80, -180, main, root, "gotplaystore");
		mm.ichio = button("web store", 80, -180, main, root, "gotoichio");

		GameObject hs = obj("high score panel", 320, 0, root);
		// The four column headings share y 200 and step across the panel at x -120, -45, 30 and
		// 100; they are the texts showhiscore is given.
		showhiscore sh = add<showhiscore>(hs, s => {
			s.zname = text("names", "name", -120, 200, hs);
			s.score = text("scores", "score", -45, 200, hs);
			s.lvl = text("levels", "lvl", 30, 200, hs);
			s.time = text("times", "time", 100, 200, hs);
		});
		// This one back button object is shared by menumanager and, below, by the keyboard.
		mm.backbutton = button("back", 0, -210, hs, root, "gomenu");
		// The key templates live under prefabs with 12-unit colliders. The plain key has empty
		// text, and the IsOkButton and erase flags set the OK and DEL keys apart.
		GameObject key = collider(text("key", "", 0, 0, prefabs).gameObject, 12);
		key.AddComponent<KeyButton>();
		GameObject ok = collider(text("OK", "OK", 0, 0, prefabs).gameObject, 12);
		ok.AddComponent<KeyButton>().IsOkButton = true;
		GameObject del = collider(text("DEL", "DEL", 0, 0, prefabs).gameObject, 12);
		del.AddComponent<KeyButton>().erase = true;
		// The keyboard hangs in the high score panel at (-135, -60), so its name field at local
		// (135, 40) lands on the panel's centre line, at world x 320 and y -20.
		mm.insertname = obj("keyboard", -135, -60, hs);
		add<keyboard>(mm.insertname, k => {
			k.keyprefab = key;
			k.okbutton = ok;
			k.erasebtn = del;
			// Ties the keyboard to the showhiscore component made above.
			k.list = sh;
			k.outputstring = text("your name", "", 135, 40, mm.insertname);
			k.backbutton = mm.backbutton;
			k.offset = new Vector2(30, 32);
		});

		GameObject cr = obj("credits panel", -320, 0, root);
		text("credits text", "thanks for playing", 0, 60, cr);
		button("back", 0, -210, cr, root, "gomenu");

		GameObject op = obj("options panel", 0, 480, root);
		text("speed", "speed", 0, 80, op);
		// The slider gets a 14-unit collider on a 20-unit sprite, with its travel bounded at -100
		// and 100.
		add<slider>(collider(sprite("slider", 0, 40, 20, op), 14), s => { s.minx = -100; s.maxx = 100; });
		// The sound button carries sounftex in addition to its tombol.
		button("sound", 0, -40, op, root, "mutetoogle").AddComponent<sounftex>();
		button("back", 0, -210, op, root, "gomenu");

		// Table 1 is the one the leaderboard reads back through GJAPI.Scores.Get.
		add<GameJoltAPIManager>(obj("gamejolt", 0, 0, null), g => { g.userName = user; g.hiscoretable = 1; });
		obj("high score manager", 0, 0, null).AddComponent<HighScoreManager>();
		// LoadingScreen hides this text in Awake until its static show() is called.
		text("loading", "loading...", 0, 0, null).gameObject.AddComponent<LoadingScreen>();
	}

	/// <summary>
	/// Tags split the two sides: the player's bullets use "bull" and enemy shots use "enbull". set
	/// runs after the shared speed, lifetime and spark are filled in, so a bullet's own values
	/// override them.
	/// </summary>
	static GameObject bullet(string name, string tag, float speed, float life, GameObject spark, Action<b1> set) {
		GameObject g = collider(prefab(name, 8), 4);
		g.tag = tag;
		add<b1>(g, b => { b.speed = speed; b.lifetime = life; b.explod = spark; set(b); });
		return g;
	}

	/// <summary>
	/// Every gun starts at shotdelay 1 and jml 1 before set runs, and at the root; enemy() later
	/// moves it under its owner.
	/// </summary>
	static GameObject gun(float x, float y, GameObject bull, Action<enGun1> set) {
		GameObject g = obj("gun", x, y, null);
		add<enGun1>(g, e => { e.bull = bull; e.shotdelay = 1; e.jml = 1; set(e); });
		return g;
	}

	/// <summary>
	/// An enemy with its script; its guns become children, in the order the script's "g" counts them.
	/// </summary>
	static GameObject enemy(string name, float size, int lives, int score, GameObject boom, GameObject parent, string seq, params GameObject[] guns) {
		// The collider radius is 0.4 of the sprite size: 11.2 for a 28-unit diver and 32 for the
		// 80-unit boss. The seq string is split on spaces, one entry per step, so "g,0,-1,0
		// m,0,-560,t,5,5 end" gives three entries.
		GameObject g = collider(sprite(name, 0, 0, size, parent), size * 0.4f);
		g.tag = "en";
		add<enHP>(g, h => { h.lives = lives; h.score = score; h.explod = boom; });
		add<enemyai_z>(g, e => { e.cango = true; e.seq.AddRange(seq.Split(' ')); e.Guns = guns; });
		// Only guns without a parent are moved, so the formation's row gun, already under its
		// group, stays there while still listed in the first wing's Guns.
		foreach (GameObject k in guns) {
			if (k.transform.parent == null) {
				k.transform.parent = g.transform;
			}
		}
		return g;
	}

	static GameObject wave(GameObject enn, Action<spawner> set) {
		// The spawner template sits under prefabs and holds the enemy template in enn; set runs
		// after that, so each wave adds its own layout.
		return add<spawner>(obj("wave", 0, 0, prefabs), s => { s.enn = enn; set(s); }).gameObject;
	}

	/// <summary>
	/// PlugVector3Path, built from these waypoints by HOPath, puts the object's start position
	/// first, so the points given here are only the places it moves to after that.
	/// </summary>
	static void path(GameObject g, float speed, int loops, params Vector3[] points) {
		enemyai_z e = g.GetComponent<enemyai_z>();
		e.PathComponent = add<HOPath>(g, p => p.waypoints = points);
		e.speed = speed;
		e.loopath = loops;
	}

	static GameObject cloud(string name) {
		GameObject g = sprite(name, 0, 0, 80, prefabs);
		// awan_s scrolls the cloud down and wraps it back above the top, because dest is left
		// false.
		g.AddComponent<awan_s>();
		add<shadow2d>(g, s => { s.isawan = true; s.xoff = 20; s.yoff = -20; });
		return g;
	}

	/// <summary>
	/// The game: the HUD and its buttons, the player, the clouds and the seq of levels, waves and the
	/// boss that spawn_mgr runs.
	/// </summary>
	public static void zzz() {
		begin();
		GameObject spark = prefab("spark", 10), boom = prefab("explosion", 32), ring = prefab("ring", 40);
		add<destroyafter>(spark, d => d.delay = 0.2f);
		add<destroyafter>(boom, d => d.delay = 0.5f);
		add<ringexpand>(ring, r => { r.delay = 0.5f; r.size = 4; });
		GameObject trail = prefab("trail", 6);
		// The trail piece used by the missile's customtrail below.
		add<destroyafter>(trail, d => { d.delay = 0.3f; d.istrail = true; d.mycolor = new Color(1, 0.5f, 0); d.gradtime = 0.15f; });
		GameObject coin = collider(prefab("coin", 10), 6);
		coin.tag = "coin";
		add<coin_s>(coin, c => c.speed = 300);
		GameObject icon = prefab("bomb icon", 12);
		GameObject plus = prefab("+bomb", 12);
		plus.AddComponent<plusbm>();
		text("+bomb text", "+bomb", 0, 0, plus);

		GameObject bull = bullet("bullet", "bull", 500, 2, spark, b => { });
		// The missile also sets damage 2 and killother, which the plain bullet does not set.
		GameObject misil = bullet("missile", "bull", 300, 3, spark, b => { b.homing = 1; b.homdelay = 0.2f; b.turnsped = 0.3f; b.damage = 2; b.killother = true; });
		misil.AddComponent<TrailRenderer>();
		misil.GetComponent<b1>().exposition = obj("tip", 6, 0, misil).transform;
		add<customtrail>(misil, c => { c.Otrm = trail; c.jrktrail = 0.05f; c.posz = misil.transform; });
		GameObject shot = bullet("shot", "enbull", 160, 6, spark, b => { });
		GameObject fast = bullet("fast shot", "enbull", 60, 6, spark, b => b.accel = "60,240,1.5");
		GameObject big = bullet("big shot", "enbull", 120, 6, spark, b => { b.sizes = "2,1"; b.turnwait = 0.6f; b.turndelay = 0.5f; b.angturn = 45; });
		GameObject homer = bullet("homing shot", "enbull", 140, 5, spark, b => { b.homing = 2; b.homdelay = 0.5f; b.turnsped = 0.3f; });
		GameObject spin = bullet("spinning shot", "enbull", 130, 6, spark, b => { b.sprs = new Sprite[] { new Sprite(), new Sprite() }; b.fps = 8; b.muterspeed = 6; });
		// The spinning shot gets two blank frames above and, here, a 6-unit child sprite as
		// muterT.
		spin.GetComponent<b1>().muterT = sprite("spinner", 0, 0, 6, spin).transform;

		// The player starts at (0, -180), 60 units above the bottom edge, with a 12-unit collider
		// and the Player tag.
		GameObject pl = collider(sprite("player", 0, -180, 32, null), 12);
		pl.tag = "Player";
		GameObject mg = obj("manager", 0, 0, null);
		mg.AddComponent<AudioSource>();
		mg.AddComponent<sound_s>();
		manager m = mg.AddComponent<manager>();
		// playershoot gets its bullet, missile, coin, bomb icon and ring templates here; the bomb
		// icons are laid out from (-150, 200) with jarak 16.
		add<playershoot>(pl, s => {
			s.delay = 0.15f; s.delaymisil = 1; s.bull = bull; s.misil = misil; s.coin = coin; s.bicon = icon; s.bombring = ring;
			s.jml = 3; s.angle = 14; s.anglemisil = 60; s.jmlbomb = 3; s.canshot = true; s.curangle = 90; s.autotarget = true;
			s.poss = obj("bomb icons", -150, 200, null).transform; s.jarak = 16;
		});
		// The shield readout starts at "100%" in the top right, at (130, 225), matching maxshield
		// 100.
		add<playershield>(pl, s => { s.maxshield = 100; s.ringexplod = ring; s.tex = text("shield", "100%", 130, 225, null); s.delay = 1.5f; s.explod = boom; });
		pl.AddComponent<MoveShip>();
		add<shadow2d>(pl, s => { s.xoff = 8; s.yoff = -8; });

		TextMesh score = text("score", "000000", 0, 225, null);
		add<shadow2d>(score.gameObject, s => { s.istex = true; s.xoff = 2; s.yoff = -2; s.texshadowcolor = new Color(0, 0, 0, 0.5f); });
		add<tex3d>(score.gameObject, t => t.layername = "ui");
		GameObject pz = obj("pause", 0, 0, null);
		text("paused", "paused", 0, 80, pz);
		button("resume", 0, 30, pz, mg, "resume");
		button("restart", 0, -10, pz, mg, "reset");
		button("menu", 0, -50, pz, mg, "tomenu");
		// Parented at the root, unlike the resume, restart and menu buttons grouped under the
		// pause object.
		button("II", 135, -220, null, mg, "pause");
		button("sound", 40, -220, null, mg, "mutetoogle").AddComponent<sounftex>();
		// The game over and clear objects are templates under prefabs, and both run the same
		// one-step enemyai_z sequence.
		GameObject over = text("game over", "game over", 0, 0, prefabs).gameObject;
		add<enemyai_z>(over, e => { e.cango = true; e.seq.Add("m,0,60,f,1,0"); });
		GameObject clear = prefab("clear", 120);
		add<TextMesh>(clear, k => k.text = "clear");
		add<flashing>(clear, f => { f.delay = 0.2f; f.dedtimer = 2; });
		add<enemyai_z>(clear, e => { e.cango = true; e.seq.Add("m,0,60,f,1,0"); });

		// Each enemy passes its lives, score and explosion to enHP, and its gun settings override
		// the shotdelay 1 and jml 1 that gun() starts with.
		GameObject diver = enemy("diver", 28, 3, 100, boom, prefabs, "g,0,-1,0 m,0,-560,t,5,5 end",
			gun(0, 0, shot, g => { g.homing = true; g.delayawal = 0.8f; g.shotdelay = 1.5f; }));
		GameObject swooper = enemy("swooper", 28, 4, 150, boom, prefabs, "ma,c,150,1.5,1.5 r,p,0.5,0.5 g,0,-1,0 ma,c,450,3,3 end",
			gun(0, 0, shot, g => { g.useownangle2 = true; g.wideangle = 30; g.jml = 3; }));
		GameObject zigzag = enemy("zigzag", 24, 3, 120, boom, prefabs, "g,0,-1,0 m,0,-40,t,0.5,0.5 m,60,-40,t,0.8,0.8 m,-60,-40,t,0.8,0.8 if,6,>,y,-250 rp,2,0 end",
			gun(0, 0, fast, g => { g.prandom = true; g.sizerandom = 12; g.jml = 2; g.middelay = 0.15f; g.shotangle = 270; }));
		GameObject sider = enemy("sider", 24, 3, 120, boom, prefabs, "g,0,-1,0 m,40,-10,t,0.5,0.5 if,4,<,x,180 rp,1,0 end",
			gun(0, 0, shot, g => { g.delayawal = 0.5f; g.jml1 = 3; g.delay1 = 0.2f; g.shotangle = 270; g.shotdelay = 1.5f; }));
		GameObject shielded = enemy("shielded", 32, 8, 300, boom, prefabs, "hp,f,0,0 m,0,-150,t,2,2 hp,t,1,0 g,0.1,-1,0 w,4 g,-1,0.1,0 r,-90,1,1 ma,c,400,3,3 end",
			gun(0, 0, shot, g => { g.wideangle = 360; g.jml = 8; g.shotdelay = 1.2f; }),
			gun(0, 0, shot, g => { g.jml2 = 4; g.delay2 = 0.1f; g.shotangle = 270; g.angturn = "60;1,-120;2,60;1"; }));
		GameObject looper = enemy("looper", 28, 5, 200, boom, prefabs, "w,1 ptwn,0.5,0.5 r,pa,0.3,0 g,0,-1,2 r,px,0.3,0 g,-1,0,0",
			gun(0, 0, shot, g => g.useownangle = true));
		path(looper, 120, 2, new Vector3(80, -120, 0), new Vector3(0, -240, 0), new Vector3(-80, -120, 0));
		GameObject glider = enemy("glider", 28, 5, 200, boom, prefabs, "g,0,-1,0 w,1 rev,0.5 rev,0.5 w,0.5 stoptwn,0,0.5 ma,-90,400,2,2 end",
			gun(0, 0, shot, g => { g.useownangle = true; g.wideangle = -40; g.jml = 3; }));
		path(glider, 100, 1, new Vector3(0, -150, 0), new Vector3(100, -150, 0));
		glider.GetComponent<enemyai_z>().orientopath = true;

		// The formation is a group under prefabs: three wings 40 units apart at local y 40. Only
		// the first wing is given a gun, the row that the group itself owns.
		GameObject group = obj("formation", 0, 0, prefabs);
		group.AddComponent<engrup>();
		GameObject row = gun(0, 0, big, g => { g.jmlpos = 3; g.jrkpos = new Vector2(30, 0); g.shotangle = 270; g.shotdelay = 1.2f; });
		row.transform.parent = group.transform;
		enemy("wing", 24, 2, 100, boom, group, "g,0,-1,0 m,0,-520,t,6,6 end", row).transform.localPosition = new Vector3(-40, 40, 0);
		enemy("wing", 24, 2, 100, boom, group, "m,0,-520,t,6,6 end").transform.localPosition = new Vector3(0, 40, 0);
		enemy("wing", 24, 2, 100, boom, group, "m,0,-520,t,6,6 end").transform.localPosition = new Vector3(40, 40, 0);

		// The boss gets six guns, 60 lives, 5000 points and a collider of 32 from its 80-unit
		// size.
		GameObject boss = enemy("boss", 80, 60, 5000, boom, prefabs, "m,0,130,f,2,2.5 g,0.1,-1,3 g,2,0.1,3 g,-1,2,0 rpb,0.5,1,0 g,3.4,-1,4 g,5,3.4,3 g,-1,5,0 rp,5,0",
			gun(0, 0, fast, g => { g.wideangle = 360; g.jml = 12; }),
			gun(0, 0, shot, g => { g.homing = true; g.jml = 3; g.middelay = 0.1f; g.jml1 = 2; g.delay1 = 0.3f; }),
			gun(0, -20, homer, g => { g.wideangle = 60; g.jml = 3; g.shotangle = 270; }),
			gun(-30, -20, big, g => { g.jmlpos = 4; g.jrkpos = new Vector2(20, 0); g.shotangle = 270; }),
			gun(0, -20, spin, g => { g.prandom = true; g.sizerandom = 25; g.jml = 4; g.middelay = 0.1f; g.shotangle = 270; }),
			gun(30, 0, shot, g => { g.useownangle = true; g.jml2 = 8; g.delay2 = 0.06f; }));
		// Guns keeps the order the guns were passed in, so index 5 is the last one, at (30, 0),
		// turned here to 250 degrees.
		boss.GetComponent<enemyai_z>().Guns[5].transform.eulerAngles = new Vector3(0, 0, 250);
		boss.GetComponent<enHP>().bosses = true;
		path(boss, 40, -1, new Vector3(60, 0, 0), new Vector3(-60, 0, 0));
		boss.GetComponent<enemyai_z>().pathdelay = 2.5f;
		boss.GetComponent<enHP>().jmlexplod = 8;
		// sprs holds the renderer of the boss wing, a 40-unit child at (0, 20).
		boss.GetComponent<enHP>().sprs = new SpriteRenderer[] { sprite("boss wing", 0, 20, 40, boss).GetComponent<SpriteRenderer>() };

		GameObject warning = prefab("warning", 160);
		// prefab() places objects at (0, 0), so the warning is moved to local (0, 60) here.
		warning.transform.localPosition = new Vector3(0, 60, 0);
		add<TextMesh>(warning, k => k.text = "WARNING");
		add<flashing>(warning, f => { f.delay = 0.25f; f.dedtimer = 2.5f; });
		GameObject[] levels = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			string l = "L-" + (i + 1);
			// l is declared inside the loop, so each lambda captures its own value: the four
			// templates are L-1 to L-4, each with a matching levl.
			levels[i] = add<setlevel>(obj(l, 0, 0, prefabs), s => s.levl = l).gameObject;
		}
		spawn_mgr sm = add<spawn_mgr>(obj("spawn_mgr", 0, 0, null), s => {
			s.delay = 1;
			s.mgr = m;
			// spwnr positions: 0-3 are the levels, 4-10 the single-enemy waves, 11 the formation,
			// 12 the warning and 13 the boss. The first numbers in seq below use each of 0 to 13
			// once.
			s.spwnr = new GameObject[] { levels[0], levels[1], levels[2], levels[3],
				wave(diver, w => { w.xpos = new Vector2(-140, 0); w.randx = true; w.ypos = new Vector2(270, 270); w.jml = 4; w.jarak = new Vector3(40, 0, 0); w.delay = 0.6f; w.counter = 2; w.counterdelay = 1.5f; }),
				wave(swooper, w => { w.xpos = new Vector2(-100, 0); w.ypos = new Vector2(270, 270); w.jml = 3; w.jarak = new Vector3(100, 0, 0); w.angle = -90; w.angle_plus = 0; w.delay = 0.3f; w.counter = 2; w.counterdelay = 1; }),
				wave(zigzag, w => { w.xpos = new Vector2(-100, 100); w.randx = true; w.ypos = new Vector2(260, 260); w.jml = 3; w.jarak = new Vector3(0, 40, 0); w.delay = 0.8f; }),
				wave(sider, w => { w.xpos = new Vector2(-180, -180); w.ypos = new Vector2(120, 200); w.randy = true; w.jml = 3; w.jarak = new Vector3(0, -30, 0); w.delay = 0.5f; w.angle = 0; w.angle_plus = 10; }),
				wave(shielded, w => { w.xpos = new Vector2(-80, 0); w.ypos = new Vector2(270, 270); w.jml = 2; w.jarak = new Vector3(160, 0, 0); }),
				wave(looper, w => { w.xpos = new Vector2(-40, 0); w.ypos = new Vector2(250, 250); w.jml = 3; w.delay = 1.2f; }),
				wave(glider, w => { w.xpos = new Vector2(-60, 0); w.ypos = new Vector2(260, 260); w.jml = 2; w.jarak = new Vector3(60, 0, 0); w.delay = 0.5f; }),
				wave(group, w => { w.ypos = new Vector2(200, 200); w.donpool = true; }),
				warning,
				wave(boss, w => { w.ypos = new Vector2(300, 300); }) };
			// Fourteen space-separated entries, added to seq in order.
			s.seq.AddRange("0,1 4,4 5,5 1,1 6,5 7,4 8,6 2,1 9,6 10,6 11,8 3,1 12,3 13,0".Split(' '));
		});
		// The manager is wired last, once the HUD texts, pause object and spawn_mgr it points to
		// all exist.
		m.scoretex = score;
		m.timer = text("timer", "00:00", -120, 225, null);
		m.texcombo = text("combo", "", -120, 180, null);
		m.texcomboscore = text("combo score", "", -120, 165, null);
		m.pauseobj = pz;
		m.gmovertex = over;
		m.ClearObject = clear;
		m.plaid = pl;
		// Unlike the other HUD buttons, the bomb button targets the player rather than the
		// manager.
		m.tmbl_bomb = button("bomb", -120, -220, null, pl, "bomb");
		m.plusbomprefab = plus;
		// Two cloud templates, both under prefabs.
		m.awans = new GameObject[] { cloud("cloud"), cloud("cloud 2") };
		m.posscombo = obj("combo place", -120, 150, null).transform;
		m.spawnmgr = sm;
	}
}
