/*
 * Tests of the host itself: what its show command and usage text print, and where the built
 * program, run as a child process, writes its settings.
 */
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

public class HostTests {
	[Fact]
	public void Warning_and_clear_words_hide_with_their_sprites() {
		H.Game("12,0", "13,0");
		H.Still();
		H.Do("wait 1.6");
		// Show lists the warning's word at 160 300 while its sprite is up and drops it once the
		// sprite hides.
		Assert.Contains(" 160 300 WARNING\n", H.Out("show"));
		H.Do("wait 2.6");
		Assert.DoesNotContain("WARNING", H.Out("show"));
		H.Obj("boss(Clone)").GetComponent<enHP>().mati();
		H.Do("wait 1");
		Assert.Matches(@"\nclear\(Clone\) 160 \d+ clear\n", H.Out("show"));
		H.Do("wait 1.5");
		Assert.Equal("zzz", Application.loadedLevelName);
		Assert.DoesNotContain(" clear\n", H.Out("show"));
	}

	[Fact]
	public void A_wrong_or_missing_argument_prints_the_commands_and_the_next_one_runs() {
		H.Load("menu");
		string usage = "commands: show, click X Y, drag X1 Y1 X2 Y2 [S], key NAME, wait S, quit\n";
		// Q and 1 are not taken as key names, and the other three commands lack or garble an
		// argument. Each one prints the usage once, and none of them stops the run.
		Assert.Equal(usage + usage + usage + usage + usage, H.Out("key Q", "key 1", "click 160", "wait x", "drag 160 240 160"));
		Assert.Equal(Vector3.zero, H.Find<menumanager>().transform.position);
		// Run gives true for a command that does not quit.
		Assert.True(Program.Run("click 160 240"));
		H.Do("wait 1.1");
		Assert.Equal(new Vector3(0, -480, 0), H.Find<menumanager>().transform.position);
	}

	/// <summary>
	/// The host run as a program, in a home without ~/.local/share.
	/// </summary>
	[Fact]
	public void Settings_go_to_local_share_even_in_a_new_home() {
		string home = Directory.CreateTempSubdirectory().FullName, cwd = Directory.CreateTempSubdirectory().FullName;
		ProcessStartInfo s = new ProcessStartInfo("dotnet", typeof(Program).Assembly.Location) { WorkingDirectory = cwd, RedirectStandardInput = true, RedirectStandardOutput = true };
		s.Environment["HOME"] = home;
		s.Environment.Remove("XDG_DATA_HOME");
		Process p = Process.Start(s);
		// The clicks of MenuTests J3 flip the sound, which stores vol 0. The file must appear
		// under HOME/.local/share/shmup even though that folder did not exist, and nothing may be
		// written into the working directory.
		p.StandardInput.Write("wait 2.5\nclick 160 240\nwait 1.1\nclick 160 200\nquit\n");
		p.StandardInput.Close();
		p.StandardOutput.ReadToEnd();
		p.WaitForExit();
		Assert.Equal("vol\ti\t0\n", File.ReadAllText(Path.Combine(home, ".local", "share", "shmup", "playerprefs.txt")));
		Assert.Empty(Directory.GetFileSystemEntries(cwd));
	}
}
