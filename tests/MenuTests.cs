/*
 * Tests of the splash and menu scenes through H. They cover panel slides, sound and speed settings
 * that last across scene loads, and the play, exit and store buttons. They also cover name entry
 * and the high-score lists shown after a game, fed from the local table or from the Game Jolt
 * scores.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void J1_splash_shows_its_title_then_loads_the_menu() {
		H.Load("splash");
		Assert.Equal("SHOOT-'EM-UP", H.Text("title"));
		// The splash stays past 1.9 s and is replaced by the menu by 2.1 s.
		H.Do("wait 1.9");
		Assert.Equal("splash", Application.loadedLevelName);
		H.Do("wait 0.2");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void J2_panels_slide_in_a_second_and_a_press_during_a_slide_is_ignored() {
		H.Load("menu");
		Transform root = H.Find<menumanager>().transform;
		H.Do("click 160 240", "wait 0.5");
		// Halfway through the one-second slide, the root is near -240, half of -480.
		Assert.InRange(root.position.y, -260, -220);
		// Pressed mid-slide, the high scores button is ignored, and the slide still ends at y
		// -480.
		H.Press("high scores");
		H.Do("wait 0.6");
		Assert.Equal(new Vector3(0, -480, 0), root.position);
		H.Do("click 160 30", "wait 1.1", "click 160 280", "wait 1.1");
		Assert.Equal(new Vector3(-320, 0, 0), root.position);
		H.Do("click 160 30", "wait 1.1", "click 160 200", "wait 1.1");
		Assert.Equal(new Vector3(320, 0, 0), root.position);
	}

	[Fact]
	public void J3_sound_button_flips_mute_and_the_next_start_keeps_it() {
		H.Load("menu");
		H.Do("wait 0.1");
		// With fresh settings the menu starts muted, showing sound off.
		Assert.True(menumanager.ismute);
		Assert.Equal("sound off", H.Text("sound"));
		H.Do("click 160 240", "wait 1.1", "click 160 200");
		Assert.Equal("sound on", H.Text("sound"));
		Assert.False(H.Find<AudioSource>().mute);
		Assert.Equal(0, PlayerPrefs.GetInt("vol", 1));
		Player.Load("zzz");
		// The game scene's own sound button at 200 20 flips the setting back, and the menu loaded
		// next keeps it muted.
		H.Do("click 200 20");
		Assert.True(H.Obj("manager").GetComponent<AudioSource>().mute);
		Assert.Equal("sound off", H.Text("sound"));
		Player.Load("menu");
		H.Do("wait 0.1");
		Assert.True(H.Find<AudioSource>().mute);
	}

	[Fact]
	public void J4_slider_stays_in_range_saves_mov_and_sets_the_ship_speed() {
		H.Load("menu");
		H.Do("click 160 240", "wait 1.1");
		Assert.Equal(42, H.Find<slider>().transform.localPosition.x);
		// Dragging far left stops the slider at -100. The next drag of 150 units takes it to 50,
		// which saves mov as 150, and the next game's ship takes that as its speed.
		H.Do("drag 202 280 20 280");
		Assert.Equal(-100, H.Find<slider>().transform.localPosition.x);
		H.Do("drag 60 280 210 280");
		Assert.Equal(150, PlayerPrefs.GetFloat("mov", 0), 1);
		Player.Load("menu");
		H.Do("wait 0.1");
		Assert.Equal(50, H.Find<slider>().transform.localPosition.x, 1);
		Player.Load("zzz");
		H.Do("wait 0.1");
		Assert.Equal(150, H.Find<MoveShip>().speed, 1);
	}

	[Fact]
	public void J5_play_shows_the_loading_text_and_loads_the_game() {
		H.Load("menu");
		H.Do("wait 0.1");
		Assert.False(H.Obj("loading").renderer.enabled);
		H.Press("play");
		// The loading text shows as soon as play is pressed, before the game scene loads.
		Assert.True(H.Obj("loading").renderer.enabled);
		H.Do("wait 0.1");
		Assert.Equal("zzz", Application.loadedLevelName);
	}

	[Fact]
	public void J6_exit_ends_the_program_and_store_buttons_open_their_addresses() {
		H.Load("menu");
		// Each store button prints one OpenURL line here. The exit click makes Run return false,
		// so the host stops.
		Assert.Equal("OpenURL https://play.google.com/store/apps/details?id=com.example.game\nOpenURL http://games.example/game\n", H.Out("click 80 60", "click 240 60"));
		Assert.False(Program.Run("click 160 160"));
	}

	/// <summary>
	/// Fakes the return from a finished game: a fresh host with an optional signed-in user, the
	/// statics the menu reads, and then the menu scene.
	/// </summary>
	static void after(int score, string user) {
		H.Load("splash", user);
		manager.score = score;
		manager.level = "L-2";
		// 125.7 s is 2 min 5.7 s, which is listed as 02:05.
		manager.waktu = 125.7f;
		menumanager.inhiscore = true;
		Player.Load("menu");
	}

	[Fact]
	public void J20_guest_types_a_name_and_the_score_is_saved_and_listed() {
		after(1234, null);
		// Four clicks along the key row leave only QWE.
		H.Do("click 25 180", "click 55 180", "click 85 180", "click 115 180");
		Assert.Equal("QWE", H.Text("your name"));
		// A click at 275 116 takes off the last letter, and one at 25 148 adds A, giving QWA.
		H.Do("click 275 116", "click 25 148");
		Assert.Equal("QWA", H.Text("your name"));
		H.Do("click 225 116");
		Assert.Null(H.Obj("keyboard"));
		Assert.NotNull(H.Obj("back"));
		Scores s = HighScoreManager._instance.GetHighScore()[0];
		Assert.Equal(("QWA", 1234, "L-2"), (s.name, s.score, s.lev));
		GJScore g = GJAPI.Scores.Get(1)[0];
		// The Game Jolt entry keeps the level and the time together in ExtraData.
		Assert.Equal(("QWA", 1234u, "L-2,02:05"), (g.Name, g.Sort, g.ExtraData));
		H.Do("wait 1.2");
		Assert.Equal("name\nQWA\n", H.Text("names"));
		Assert.Equal("time\n02:05\n", H.Text("times"));
	}

	[Fact]
	public void J21_signed_in_player_posts_the_score_under_the_user_name() {
		after(4321, "ALICE");
		// A signed-in player gets no keyboard. The score goes up under the full user name, while
		// the list shows its first three letters and the score padded to five digits.
		Assert.Null(H.Obj("keyboard"));
		H.Do("wait 0.1");
		Assert.Equal("ALICE", GJAPI.Scores.Get(1)[0].Name);
		Assert.Equal("name\nALI\n", H.Text("names"));
		Assert.Equal("score\n04321\n", H.Text("scores"));
	}

	[Fact]
	public void J22_leaderboard_comes_from_game_jolt_or_else_the_local_table() {
		H.Load("menu");
		H.Find<HighScoreManager>().SaveHighScore("LOC", 50, "L-1", 61);
		H.Do("wait 1.1");
		Assert.Equal("name\nLOC\n", H.Text("names"));
		Assert.Equal("time\n01:01\n", H.Text("times"));
		// Once Game Jolt holds a score, the menu lists it instead of the local LOC entry.
		GJAPI.Scores.AddForGuest("70", 70, "BOBBY", 1, "L-3,00:30");
		Player.Load("menu");
		H.Do("wait 1.1");
		Assert.Equal("name\nBOB\n", H.Text("names"));
		Assert.Equal("lvl\nL-3\n", H.Text("levels"));
	}
}
