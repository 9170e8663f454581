/*
 * xUnit tests that play the game scene through H. Each test starts a fresh game with its own spawn
 * seq, moves simulated time on with wait commands, sets component fields directly, and asserts on
 * texts, counts of active clones, positions and angles. Angles are compared after Mathf.Floor(z +
 * 0.5), which rounds them to whole degrees. H.Load resets shared statics such as Time.timeScale
 * and manager.infreeze, and parallel runs are turned off because every test reads the same
 * Player.objs and statics.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests {
	[Fact]
	public void J7_kills_score_times_combo_and_combo_points_give_bombs() {
		H.Game("100");
		H.Do("wait 0.1");
		// Calling mati directly takes the enemy out without any bullet. The score is read 0.3 s
		// later, not at once.
		H.Enemy(4).Spawn(new Vector3(100, 100, 0)).GetComponent<enHP>().mati();
		H.Do("wait 0.3");
		Assert.Equal("000100", H.Text("score"));
		H.Enemy(4).Spawn(new Vector3(100, 100, 0)).GetComponent<enHP>().mati();
		H.Do("wait 0.3");
		// The second kill inside the combo counts double: 100 × 2 = 200. So the score goes from
		// 100 to 300, and the combo score shown is 100 + 200.
		Assert.Equal(("000300", "2x", "+300"), (H.Text("score"), H.Text("combo"), H.Text("combo score")));
		H.Do("wait 2");
		// An empty combo text after two quiet seconds means the combo has run out.
		Assert.Equal("", H.Text("combo"));
		H.Enemy(13).Spawn(new Vector3(100, 100, 0)).GetComponent<enHP>().mati();
		H.Do("wait 0.5");
		// With the combo back at one, this kill adds 5000: 300 + 5000 = 5300.
		Assert.Equal("005300", H.Text("score"));
		// 5000 combo points give one bomb, taking the count from the starting three to four with
		// one +bomb effect; RuleTests traces the same 5000 step.
		Assert.Equal(4, H.Find<playershoot>().jmlbomb);
		Assert.Equal(1, H.Count("+bomb(Clone)"));
		// The timer shows whole seconds: 0.1 + 0.3 + 0.3 + 2 + 0.5 = 3.2 s reads 00:03.
		Assert.Equal("00:03", H.Text("timer"));
	}

	[Fact]
	public void J8_escape_pauses_and_the_panel_resumes_restarts_or_leaves() {
		H.Game("100");
		H.Still();
		// The scripted diver's y proves that nothing moves while the game is paused.
		GameObject e = H.Run("m,0,-300,t,5,0", 0, 200);
		H.Do("wait 1.5", "key Escape");
		Assert.Equal(0, Time.timeScale);
		float y = e.transform.position.y;
		H.Do("wait 2");
		// Only 1.5 s of play has passed, since the 2 s waited after Escape neither advance the
		// timer nor move the diver.
		Assert.Equal(("00:01", y), (H.Text("timer"), e.transform.position.y));
		Assert.NotNull(H.Obj("pause"));
		// A click at 160 270 on the pause panel resumes, with normal time and no panel.
		H.Do("click 160 270");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(H.Obj("pause"));
		manager first = H.Find<manager>();
		// The click at 295 20 followed by one at 160 230 restarts the scene, which shows as a new
		// manager object with time running normally.
		H.Do("click 295 20", "click 160 230");
		Assert.Equal(1, Time.timeScale);
		Assert.NotSame(first, H.Find<manager>());
		// Escape, then a click at 160 190, leaves for the menu scene.
		H.Do("key Escape", "click 160 190");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void J9_ship_fires_its_spread_at_the_nearest_enemy_and_missiles_home() {
		H.Game("100");
		GameObject e = H.Run("w,10", 100, -80);
		e.GetComponent<enHP>().lives = 1000;
		H.Do("wait 0.5");
		// The ship starts at (0, -180), as J10's rise to -120 in one second at 60 units a second
		// shows. The offset to (100, -80) is (100, 100), so the middle bullet points at 45° and
		// the other two sit 7° to each side.
		float[] angles = H.All("bullet(Clone)").Select(b => Mathf.Floor(b.transform.eulerAngles.z + 0.5f)).ToArray();
		Assert.Contains(38, angles);
		Assert.Contains(45, angles);
		Assert.Contains(52, angles);
		H.Do("wait 3");
		// Player.objs also holds inactive objects. A total that does not grow over three more
		// seconds therefore means fired bullets are reused, not made anew.
		int made = Player.objs.Count(g => g.name == "bullet(Clone)");
		H.Do("wait 3");
		Assert.Equal(made, Player.objs.Count(g => g.name == "bullet(Clone)"));
		Object.Instantiate(H.Spawner(2));
		H.Do("wait 1.1");
		Assert.Equal(2, H.Count("missile(Clone)"));
		// Each missile's _target must be the very diver object e.
		Assert.All(H.All("missile(Clone)"), m => Assert.Same(e, m.GetComponent<b1>()._target));
	}

	[Fact]
	public void J10_ship_moves_toward_the_held_pointer_at_mov_units_a_second() {
		H.Game("100");
		PlayerPrefs.SetFloat("mov", 60);
		// Held for the one second of the drag at mov = 60, the ship rises 60 units, from -180 to
		// -120.
		H.Do("drag 160 60 160 400 1");
		Transform p = H.Obj("player").transform;
		Assert.Equal(-120, p.position.y, 2);
		// With spoin at 10 the next hit is the last, as in J12. The second drag must then not move
		// the ship at all.
		H.Find<playershield>().spoin = 10;
		H.Hit();
		H.Do("drag 160 120 160 400 1");
		Assert.Equal(-120, p.position.y, 2);
	}

	[Fact]
	public void J11_bomb_turns_enemy_bullets_into_coins_that_fly_to_the_ship() {
		H.Game("100");
		H.Do("wait 0.1");
		for (int i = 0; i < 3; i++) {
			// Three enemy shots 100 apart at y 100, 280 units above the ship.
			H.Shot().Spawn(new Vector3(-100 + 100 * i, 100, 0));
		}
		// Z fires a bomb at once: every shot turns into a coin, one ring appears, and the bomb
		// icons drop from three to two.
		H.Do("key Z");
		Assert.Equal((0, 3, 1, 2), (H.Count("shot(Clone)"), H.Count("coin(Clone)"), H.Count("ring(Clone)"), H.Count("bomb icon(Clone)")));
		H.Do("wait 1.5");
		// Within 1.5 s the coins have reached the ship and added 30 points.
		Assert.Equal("000030", H.Text("score"));
		// Clicking at 40 20 also spends a bomb, so the count goes from two to one.
		H.Do("click 40 20");
		Assert.Equal(1, H.Find<playershoot>().jmlbomb);
	}

	[Fact]
	public void J12_hits_cost_ten_and_the_last_one_ends_the_game() {
		H.Game("100");
		H.Do("wait 0.1");
		manager m = H.Find<manager>();
		// The combo is set by hand so that the hit can be seen to clear it.
		m.combo = 3;
		H.Hit();
		H.Do("wait 0.05");
		// After one hit the shield drops by ten to 90%, the ship can't be touched for a while,
		// time slows to 0.2, and the combo is reset.
		Assert.Equal(("90%", false, 0.2f, 0), (H.Text("shield"), H.Find<playershield>().cantouch, Time.timeScale, m.combo));
		// This second hit comes while cantouch is false, so the shield still reads 90%. By 1.6 s
		// the ship can be hit again.
		H.Hit();
		H.Do("wait 1.6");
		Assert.Equal(("90%", true), (H.Text("shield"), H.Find<playershield>().cantouch));
		// With spoin at 10, the next hit is the last one.
		H.Find<playershield>().spoin = 10;
		H.Hit();
		H.Do("wait 0.05");
		Assert.False(H.Obj("player").renderer.enabled);
		Assert.False(H.Find<playershoot>().canshot);
		// Five explosion clones, a hidden ship sprite and a stopped gun mark the end of the game.
		Assert.Equal(5, H.Count("explosion(Clone)"));
		Assert.NotNull(H.Obj("game over(Clone)"));
		H.Do("wait 2.8");
		Assert.Equal("menu", Application.loadedLevelName);
		// 2.8 s after the last hit the menu is open with its root at x -320, the same panel J13
		// reaches after a clear.
		Assert.Equal(new Vector3(-320, 0, 0), H.Find<menumanager>().transform.position);
	}

	[Fact]
	public void J13_seq_sets_levels_spawns_in_turn_and_ends_in_clear() {
		H.Game("0,0.5", "12,0.5", "1,0.5");
		H.Still();
		H.Do("wait 1.2");
		// By 1.2 s the first entry has set level L-1. This gives the ship's playershoot jml 3 and
		// angle 14, the 38° to 52° spread seen in J9, and sets awan_s.speed to 600.
		Assert.Equal(("L-1", 3, 14f, 600f), (manager.level, H.Find<playershoot>().jml, H.Find<playershoot>().angle, awan_s.speed));
		H.Do("wait 0.5");
		// The second entry brings the warning, the same object that Spawner(12) gives in J19.
		Assert.NotNull(H.Obj("warning(Clone)"));
		H.Do("wait 0.5");
		// The third entry moves the game to L-2, widening the ship's fire to four bullets with
		// angle 24.
		Assert.Equal(("L-2", 4, 24f), (manager.level, H.Find<playershoot>().jml, H.Find<playershoot>().angle));
		H.Do("wait 0.6");
		// With the seq used up a clear clone appears, and 2.8 s later the menu root is at x -320.
		Assert.NotNull(H.Obj("clear(Clone)"));
		H.Do("wait 2.8");
		Assert.Equal(new Vector3(-320, 0, 0), H.Find<menumanager>().transform.position);
	}

	[Fact]
	public void J14_spawner_places_jml_enemies_jarak_apart_counter_times_then_goes() {
		H.Game("100");
		H.Still();
		Object.Instantiate(H.Spawner(4));
		H.Do("wait 2");
		float[] x = H.All("diver(Clone)").Select(d => d.transform.position.x).ToArray();
		// The four divers stand in a row 40 units apart, so the last one is 120 from the first.
		Assert.Equal(new[] { x[0], x[0] + 40, x[0] + 80, x[0] + 120 }, x);
		// The start x is only checked to lie between -140 and 0.
		Assert.InRange(x[0], -140, 0);
		H.Do("wait 2.6");
		Assert.Equal(6, H.Count("diver(Clone)"));
		H.Do("wait 2");
		Assert.Null(H.Obj("wave(Clone)"));
		Object.Instantiate(H.Spawner(7));
		H.Do("wait 1.1");
		// Spawner 7's siders are turned 0°, 10° and 20°, each 10° on from the one before.
		Assert.Equal(new float[] { 0, 10, 20 }, H.All("sider(Clone)").Select(d => Mathf.Floor(d.transform.eulerAngles.z + 0.5f)));
	}

	[Fact]
	public void J15_script_moves_the_enemy_in_any_locale_its_tweens_end_when_recycled_and_a_path_goes_out_back_and_recycles() {
		H.Game("100");
		H.Still();
		CultureInfo c = CultureInfo.CurrentCulture;
		// The German number format writes 0.5 as 0,5. Running the scripts under de-DE shows that
		// their numbers are read without the current culture.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		GameObject e = H.Run("m,0,100,f,0.5,0", 0, 200), k = H.Run("m,0,100,f,1,0", 50, 200);
		try {
			H.Do("wait 0.6");
		} finally {
			// The culture is restored even if a wait fails, so later tests run in the original
			// one.
			CultureInfo.CurrentCulture = c;
		}
		// After goded, k's tween must end: k stays at y 150 instead of going on to 100 as e does.
		k.GetComponent<enemyai_z>().goded();
		H.Do("wait 0.6");
		Assert.Equal(100, e.transform.position.y, 2);
		Assert.Equal(150, k.transform.position.y, 0);
		// With a pool for the diver prefab, a recycled diver is handed back by the next Spawn.
		H.Enemy(4).CreatePool();
		GameObject r = H.Run("m,0,-100,t,1,0 end", -50, 200);
		H.Do("wait 0.2");
		// The script's end has recycled r by 0.2 s, and the next H.Run gets the same object back.
		// Its old tween toward y -100 must not carry on, so r stays at y 200.
		Assert.Same(r, H.Run("w,10", -50, 200));
		H.Do("wait 0.5");
		Assert.Equal(200, r.transform.position.y, 0);
		GameObject l = H.Enemy(9).Spawn(new Vector3(0, 200, 0));
		// Clearing seq leaves Enemy(9) to its path. It goes out to within 3 of (-80, 80) by 3.7 s,
		// comes back within 5 of its start by 7.3 s, and is recycled 0.2 s later.
		l.GetComponent<enemyai_z>().seq.Clear();
		H.Do("wait 3.7");
		Assert.InRange(Vector3.Distance(l.transform.position, new Vector3(-80, 80, 0)), 0, 3);
		H.Do("wait 3.6");
		Assert.InRange(Vector3.Distance(l.transform.position, new Vector3(0, 200, 0)), 0, 5);
		Assert.True(l.activeSelf);
		H.Do("wait 0.2");
		// A destroyed object converts to false, and && skips activeSelf then, so this holds
		// whether l was destroyed or only deactivated.
		Assert.False(l && l.activeSelf);
	}

	[Fact]
	public void J16_g_starts_and_stops_a_gun_and_a_full_circle_spreads_evenly() {
		H.Game("100");
		H.Still();
		GameObject e = H.Run("g,0,-1,0.5 g,-1,0,5", 0, 100);
		enGun1 g = e.GetComponent<enemyai_z>().Guns[0].GetComponent<enGun1>();
		g.homing = false;
		g.wideangle = 360;
		g.jml = 4;
		// The gun is made plain for the test: no homing, 360° across, four bullets and no start
		// delay.
		g.delayawal = 0;
		H.Do("wait 0.2");
		var shots = H.All("shot(Clone)");
		// A full circle spaces four shots 360 / 4 = 90° apart. A fan uses wideangle / (jml - 1),
		// as 30 / 2 = 15 in RuleTests, which here would give 120° and put two shots on both 0 and
		// 360.
		Assert.Equal(new float[] { 0, 90, 180, 270 }, shots.Select(b => Mathf.Floor(b.transform.eulerAngles.z + 0.5f)).OrderBy(a => a));
		H.Do("wait 1.5");
		// 1.5 s later only shots from the first burst are active, so the second g command has
		// stopped the gun.
		Assert.All(H.All("shot(Clone)"), b => Assert.Contains(b, shots));
	}

	[Fact]
	public void J17_bullets_hurt_and_flash_an_enemy_and_at_zero_it_explodes_and_scores() {
		H.Game("100");
		H.Still();
		GameObject e = H.Run("w,10", 0, 100);
		enHP hp = e.GetComponent<enHP>();
		GameObject bull = H.Find<playershoot>().bull;
		H.Do("wait 0.1");
		bull.Spawn(new Vector3(0, 100, 0));
		H.Do("wait 0.05");
		// One bullet takes hp from 3 to 2 and is used up; two more later bring it to 0.
		Assert.Equal((2, 0), (hp.hp, H.Count("bullet(Clone)")));
		// The hit tints the sprite (1, 0.65, 0.65), and it is white again by 0.45 s.
		Assert.Equal(new Color(1, 0.65f, 0.65f), e.GetComponent<SpriteRenderer>().color);
		H.Do("wait 0.4");
		Assert.Equal(Color.white, e.GetComponent<SpriteRenderer>().color);
		hp.canhurt = false;
		bull.Spawn(new Vector3(0, 100, 0));
		H.Do("wait 0.05");
		// With canhurt off the bullet is still used up, but hp stays at 2.
		Assert.Equal((2, 0), (hp.hp, H.Count("bullet(Clone)")));
		hp.canhurt = true;
		bull.Spawn(new Vector3(0, 100, 0));
		bull.Spawn(new Vector3(0, 100, 0));
		H.Do("wait 0.1");
		// At 0 the enemy explodes at once, but its 100 points arrive only after a short delay,
		// seen at 0.3 s.
		Assert.Equal((0, 1, 0), (hp.hp, H.Count("explosion(Clone)"), manager.score));
		H.Do("wait 0.2");
		Assert.Equal(100, manager.score);
		GameObject grp = H.Enemy(11).Spawn(new Vector3(0, 100, 0));
		H.Do("wait 0.1");
		// Children 1 to 3 are killed from the last one down, so if a killed child leaves its
		// parent, the indices still to be used don't shift. Child 0 is the gun that RuleTests
		// takes from this prefab. Once all three are gone the group object itself is destroyed.
		for (int i = 2; i >= 0; i--) {
			grp.transform.GetChild(1 + i).GetComponent<enHP>().mati();
		}
		H.Do("wait 0.3");
		Assert.False(grp);
	}

	[Fact]
	public void J18_bullet_speeds_up_by_its_accel_and_goes_after_its_lifetime() {
		H.Game("100");
		H.Still();
		GameObject fast = H.Enemy(6).GetComponent<enemyai_z>().Guns[0].GetComponent<enGun1>().bull;
		b1 b = fast.Spawn(new Vector3(-150, 0, 0)).GetComponent<b1>();
		H.Do("wait 0.75");
		// The fast bullet's speed climbs with time, from about 150 at 0.75 s to 240 by 1.55 s.
		Assert.Equal(150, b.speed, 0);
		H.Do("wait 0.8");
		Assert.Equal(240, b.speed);
		// A shot with speed 0 never leaves the screen, so only its lifetime can remove it. It is
		// still there at 5.9 s and gone by 6.1 s.
		b1 still = H.Shot().Spawn(Vector3.zero).GetComponent<b1>();
		still.speed = 0;
		H.Do("wait 5.9");
		Assert.True(still);
		H.Do("wait 0.2");
		Assert.False(still);
	}

	[Fact]
	public void J19_effects_shadows_and_clouds_follow_their_rules() {
		H.Game("100");
		H.Do("wait 0.05");
		float[] y = H.All("cloud(Clone)").Concat(H.All("cloud 2(Clone)")).Select(c => c.transform.position.y).OrderBy(v => -v).ToArray();
		// The five clouds start 96 apart, from y 230 down to -154.
		Assert.Equal(new float[] { 230, 134, 38, -58, -154 }, y.Select(v => Mathf.Floor(v + 0.5f)));
		H.Find<manager>().banyakawan();
		H.Do("wait 5");
		// After banyakawan and 5 s there are still five clouds, and awan_s.speed is 300.
		Assert.Equal((5, 300f), (H.Count("cloud(Clone)") + H.Count("cloud 2(Clone)"), awan_s.speed));
		GameObject ring = H.Find<playershoot>().bombring.Spawn(Vector3.zero);
		GameObject plus = H.Find<manager>().plusbomprefab.Spawn(Vector3.zero);
		GameObject warn = (GameObject)Object.Instantiate(H.Spawner(12));
		GameObject trail = H.Find<playershoot>().misil.GetComponent<customtrail>().Otrm.Spawn(Vector3.zero);
		Assert.Equal(new Color(1, 0.5f, 0), trail.GetComponent<SpriteRenderer>().color);
		Assert.Equal(0.5f, warn.GetComponent<SpriteRenderer>().color.a);
		H.Do("wait 0.25");
		// In 0.25 s the ring has grown to about 2.05 times its size, and the +bomb effect has sunk
		// 12.5, which is 50 units a second.
		Assert.Equal(2.05f, ring.transform.localScale.x, 1);
		Assert.Equal(-12.5f, plus.transform.position.y, 1);
		H.Do("wait 0.04");
		// The trail piece starts orange and is white by 0.29 s. The ring is gone by 0.59 s, and
		// the warning fades from half to no alpha by 2.59 s.
		Assert.Equal(Color.white, trail.GetComponent<SpriteRenderer>().color);
		H.Do("wait 0.3");
		Assert.False(ring.activeSelf);
		H.Do("wait 2");
		Assert.Equal(0, warn.GetComponent<SpriteRenderer>().color.a);
		Transform p = H.Obj("player").transform;
		// The ship's shadow sits 8 to the right of it and 8 below it. The score's shadow text
		// copies the score, and the score draws on the ui layer.
		Assert.Equal(p.position + new Vector3(8, -8, 0), p.GetComponent<shadow2d>().myshadow.transform.position);
		Assert.Equal(H.Text("score"), H.Text("text shadow"));
		Assert.Equal("ui", H.Obj("score").renderer.sortingLayerName);
		Transform c = H.Obj("cloud(Clone)") ? H.Obj("cloud(Clone)").transform : H.Obj("cloud 2(Clone)").transform;
		c.position = new Vector3(0, -290, 0);
		H.Do("wait 0.05");
		// At awan_s.speed 300, a cloud falls 300 × 0.05 = 15 units, from -290 to -305.
		Assert.Equal(-305, c.position.y, 0);
		H.Do("wait 0.02");
		// 0.02 s later it has passed the lower edge and is put back at the top, at y 306.
		Assert.Equal(306, c.position.y);
	}

	[Fact]
	public void J23_bombicon_lays_one_icon_per_bomb_jarak_apart() {
		H.Game("100");
		playershoot ps = H.Find<playershoot>();
		GameObject g = new GameObject("icons");
		bombicon b = g.AddComponent<bombicon>();
		b.ply = ps;
		b.bicon = ps.bicon;
		b.poss = g.transform;
		b.jarak = 20;
		g.transform.position = new Vector3(0, 100, 0);
		H.Do("wait 0.05");
		// Only icons at y 100 belong to this hand-made bombicon. With three bombs they lie at x 0,
		// 20 and 40, jarak apart, starting from poss.
		Assert.Equal(new float[] { 0, 20, 40 }, H.All("bomb icon(Clone)").Where(i => i.transform.position.y == 100).Select(i => i.transform.position.x));
	}
}
