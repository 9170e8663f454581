/*
 * Tests that each pin down one rule of the game or the menu. They cover camera fitting, enemy
 * script steps, gun patterns, bullet behaviour, combo and bomb arithmetic, boss holds and the
 * local score table. Most tests run H.Run scripts or set fields by hand, then check exact numbers.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests {
	/// <summary>
	/// Rounds an angle to the nearest whole degree, so 254.99 reads 255.
	/// </summary>
	static float z(GameObject g) { return Mathf.Floor(g.transform.eulerAngles.z + 0.5f); }

	[Fact]
	public void Camerafix_fills_a_2_3_screen_and_pillarboxes_a_wider_one() {
		H.Load("menu");
		H.Do("wait 0.05");
		Camera c = Camera.main;
		// On the default 2:3 screen the camera shows 240 units above and below its centre and
		// fills the whole screen.
		Assert.Equal((240f, 0f, 1f, 1f), (c.orthographicSize, c.rect.x, c.rect.width, c.rect.height));
		Screen.width = 640;
		H.Do("wait 0.05");
		// At 640 wide, a 2:3 view of the same height needs half the width. An x of 0.25 centres
		// it, leaving a quarter on each side.
		Assert.Equal((0.5f, 0.25f, 1f), (c.rect.width, c.rect.x, c.rect.height));
	}

	[Fact]
	public void Enemy_if_jumps_when_the_test_fails_and_rp_loops() {
		H.Game("100");
		H.Still();
		GameObject[] e = {
			H.Run("if,2,<,x,50 w,10 end", 60, 100), H.Run("if,2,<,x,50 w,10 end", 40, 100),
			H.Run("if,2,>,y,50 w,10 end", 0, 40), H.Run("if,2,>,y,50 w,10 end", 0, 60),
			H.Run("m,10,0,t,0.2,0.2 rp,0,0", 0, 0) };
		H.Do("wait 1.1");
		// The diver at x 60 fails 60 < 50 and jumps to its end, so it is gone, while the one at x
		// 40 passes and waits; the y pair works the same way with >. The rp diver ends at x 50, so
		// its move was repeated.
		Assert.Equal(new[] { false, true, false, true, true }, e.Select(g => (bool)g));
		Assert.Equal(50, e[4].transform.position.x, 0);
	}

	[Fact]
	public void Enemy_rpb_loops_above_its_fraction_and_hp_switches_canhurt() {
		H.Game("100");
		H.Still();
		GameObject a = H.Run("rpb,0.5,0,0.1 end", 0, 100), b = H.Run("hp,f,0,0 hp,t,0.5,0 w,10", 0, 0);
		H.Do("wait 0.5");
		// While hp stays above half, rpb keeps a looping. With hp set to 1 the loop ends, and the
		// end step removes a.
		Assert.True(a);
		Assert.False(b.GetComponent<enHP>().canhurt);
		a.GetComponent<enHP>().hp = 1;
		H.Do("wait 0.3");
		Assert.False(a);
		// b's hp steps turn canhurt off at once and on again at about 0.5 s.
		Assert.True(b.GetComponent<enHP>().canhurt);
	}

	[Fact]
	public void Enemy_r_p_turns_toward_the_player_the_short_way_and_pa_keeps_facing_it() {
		H.Game("100");
		H.Still();
		GameObject e = H.Run("r,p,1,5", 98.5f, -162.6f), a = H.Run("r,pa,0.3,0 w,10", 0, 0);
		// From (98.5, -162.6), the ship at (0, -180) lies at about 190°. From 170 the short way is
		// +20°, half of it done by 0.6 s, rather than a 340° turn the other way.
		e.transform.eulerAngles = new Vector3(0, 0, 170);
		H.Do("wait 0.6");
		Assert.Equal(180, z(e), 0);
		H.Do("wait 0.6");
		Assert.Equal(190, z(e), 0);
		H.Do("wait 1");
		// pa keeps a, straight above the ship, facing 270°, which is straight down.
		Assert.Equal(270, z(a), 0);
	}

	[Fact]
	public void Guns_fire_fans_streams_and_rows() {
		H.Game("100");
		H.Still();
		GameObject[] e = { H.Run("g,0,-1,5", -100, 100), H.Run("g,0,-1,5", 0, 100), H.Run("g,0,-1,5", 100, 100) };
		enGun1[] g = e.Select(x => x.GetComponent<enemyai_z>().Guns[0].GetComponent<enGun1>()).ToArray();
		foreach (enGun1 k in g) {
			k.homing = false;
			k.delayawal = 0;
			k.shotangle = 270;
		}
		g[0].wideangle = 30;
		g[0].jml = 3;
		g[1].jml2 = 4;
		g[1].delay2 = 0.1f;
		g[2].jmlpos = 3;
		g[2].jrkpos = new Vector2(10, 0);
		H.Do("wait 0.12");
		var s = H.All("shot(Clone)");
		// The fan gives 270° ± 15°, since 30° spread over three shots gives 30 / 2 = 15 between
		// them.
		Assert.Equal(new float[] { 255, 270, 285 }, s.Where(b => b.transform.position.x < -50).Select(z));
		// The row gives three shots 10 apart in x, starting at 100. They fly straight down, so
		// their x stays the same.
		Assert.Equal(new float[] { 100, 110, 120 }, s.Where(b => b.transform.position.x > 50).Select(b => Mathf.Floor(b.transform.position.x)));
		Assert.Single(s, b => Mathf.Abs(b.transform.position.x) < 1);
		H.Do("wait 0.3");
		// The stream gives one shot at first and four after 0.42 s, with 0.1 s between them.
		Assert.Equal(4, H.All("shot(Clone)").Count(b => Mathf.Abs(b.transform.position.x) < 1));
	}

	[Fact]
	public void Bullets_grow_turn_home_on_the_player_and_leave_the_screen_unless_homing() {
		H.Game("100");
		H.Still();
		GameObject bp = H.Enemy(11).transform.GetChild(0).GetComponent<enGun1>().bull;
		// A pool lets Recycle take big back, after which it must be at scale 1 again.
		bp.CreatePool();
		b1 big = bp.Spawn(new Vector3(0, 200, 0)).GetComponent<b1>();
		big.speed = 0;
		GameObject hom = H.Enemy(13).GetComponent<enemyai_z>().Guns[2].GetComponent<enGun1>().bull.Spawn(new Vector3(100, 200, 0));
		GameObject plain = H.Shot().Spawn(new Vector3(150, 0, 0));
		H.Do("wait 1.2");
		Assert.Equal(2, big.transform.localScale.x);
		// big does not move, yet it has grown to scale 2 and turned to 45° by 1.2 s.
		Assert.Equal(45, z(big.gameObject));
		Vector3 d = new Vector3(0, -180, 0) - hom.transform.position;
		// Atan2 gives a negative angle for the downward d, while z lies in 0 to 360, so 360 is
		// taken off before comparing.
		Assert.InRange(z(hom) - Mathf.Atan2(d.y, d.x) * Mathf.Rad2Deg - 360, -20, 20);
		// The plain shot has left the screen by now.
		Assert.False(plain.activeSelf && plain);
		H.Obj("player").transform.position = new Vector3(0, 1000, 0);
		hom.transform.position = new Vector3(0, 1000, 0);
		H.Do("wait 0.05");
		// Out at y 1000 next to the moved player, the homing bullet stays active, unlike a plain
		// shot off screen.
		Assert.True(hom.activeSelf);
		big.gameObject.Recycle();
		Assert.Equal(1, big.transform.localScale.x);
	}

	[Fact]
	public void Combo_caps_at_ten_and_each_call_gives_at_most_one_bomb_keeping_the_rest() {
		H.Game("100");
		H.Do("wait 0.05");
		manager m = H.Find<manager>();
		m.combo = 9;
		m.addscore(100);
		m.addscore(100);
		// The combo is capped at 10: it goes from 9 to 10, and both calls add 100 × 10, 2000 in
		// all.
		Assert.Equal((10, 2000), (m.combo, m.comboscore));
		m.addscore(700);
		// 700 × 10 = 7000 makes 9000. One bomb takes 5000, and 4000 stays.
		Assert.Equal((4000, 4), (m.comboscore, H.Find<playershoot>().jmlbomb));
		m.addscore(1000);
		// 1000 × 10 makes 14000, enough for two bombs, yet only one is given and 9000 stays.
		Assert.Equal((9000, 5), (m.comboscore, H.Find<playershoot>().jmlbomb));
		m.addscore(100);
		// The next call makes 10000, yet the bomb count stays at 5. The five icons lie 16 apart,
		// starting from -150.
		Assert.Equal(5, H.Find<playershoot>().jmlbomb);
		Assert.Equal(new float[] { -150, -134, -118, -102, -86 }, H.All("bomb icon(Clone)").Select(i => i.transform.position.x));
	}

	[Fact]
	public void Coins_count_while_the_ship_flashes() {
		H.Game("100");
		H.Do("wait 0.05");
		H.Hit();
		H.Do("wait 0.05");
		H.Find<playershoot>().coin.Spawn(H.Obj("player").transform.position);
		H.Do("wait 0.05");
		// A coin picked up while the ship flashes after a hit still adds its 5 points.
		Assert.Equal(("90%", 5), (H.Text("shield"), manager.score));
	}

	[Fact]
	public void Boss_holds_the_seq_until_dead_and_a_last_boss_ends_the_level() {
		H.Game("0.5", "13,0", "0,0.5", "13,0");
		H.Still();
		H.Do("wait 5");
		// While the first boss lives the seq doesn't go on, so no level has been set after 5 s.
		Assert.Equal("", manager.level);
		H.Obj("boss(Clone)").GetComponent<enHP>().mati();
		H.Do("wait 0.5");
		Assert.Equal("L-1", manager.level);
		H.Do("wait 4");
		H.Obj("boss(Clone)").GetComponent<enHP>().mati();
		H.Do("wait 0.5");
		// Killing the boss that ends the seq brings up clear.
		Assert.NotNull(H.Obj("clear(Clone)"));
	}

	[Fact]
	public void Keyboard_erase_on_an_empty_name_keeps_it_empty() {
		H.Load("menu");
		keyboard k = H.Find<menumanager>().insertname.GetComponent<keyboard>();
		// Erase on an empty name leaves the name empty.
		k.keyinput("erase");
		Assert.Equal("", k.outputstring.text);
	}

	[Fact]
	public void Local_table_keeps_the_ten_best_best_first() {
		H.Load("menu");
		H.Do("wait 0.05");
		for (int i = 1; i <= 12; i++) {
			// i × 37 mod 13 runs over 11, 9, 7, 5, 3, 1, 12, 10, 8, 6, 4 and 2, giving twelve
			// different scores from 10 to 120. The table keeps the ten highest and drops 20 and
			// 10.
			HighScoreManager._instance.SaveHighScore("P" + i, i * 37 % 13 * 10, "L-1", i);
		}
		Assert.Equal(new[] { 120, 110, 100, 90, 80, 70, 60, 50, 40, 30 }, HighScoreManager._instance.GetHighScore().Select(s => s.score));
	}
}
