/*
 * Runs menu scenes end to end through Game.Play, which takes a starting scene and a
 * newline-separated script of commands (click x y, frames n, wait s, find, screen, prefs, touch
 * and lift), plus an optional setup delegate, and returns the printed log. Assertions search that
 * log for lines such as "level <scene>" for scene loads, "url <address>" from OpenURL, and
 * PlayerPrefs entries in the key, type and value tab format that PlayerPrefs.Lines writes. Setup
 * delegates seed PlayerPrefs keys or reset the static NewMenuScript.Mute. Some tests also read
 * state left after the run: AudioListener.volume and Player.Objects().
 */
using System;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Builds a setup delegate that sets every named key to 1, so a test can unlock content by key
	/// name alone; with no names it does nothing.
	/// </summary>
	static Action Prefs(params string[] keys)
	{
		return delegate { foreach (string k in keys) PlayerPrefs.SetInt(k, 1); };
	}

	[Fact]
	public void SplashLoadsTheMainMenuAfterThreeSeconds()
	{
		// The find line must come before the main_menu load in the log, so after three seconds of
		// waiting the splash is still there and the load only follows.
		string output = Game.Play("splash", "wait 3\nfind Splash\nframes 1");
		Assert.Contains("Splash at", output);
		Assert.True(output.IndexOf("Splash at") < output.IndexOf("level main_menu"));
	}

	[Fact]
	public void MainMenuLanguageFlagShowsInTheGarage()
	{
		// Order matters: prefs is dumped after the flag click but before the garage button, so the
		// flag click alone must save Lingua as Italiano; the garage then has to show Attuale.
		string output = Game.Play("main_menu", "click 186 650\nprefs\nclick 420 450\nframes 1\nscreen");
		Assert.Contains("Lingua\tstring\tItaliano", output);
		Assert.Contains("level Garage", output);
		Assert.Contains("Attuale", output);
	}

	[Theory]
	[InlineData("click 1190 80", 0)]
	[InlineData("click 1190 80\nclick 1190 80", 1)]
	public void MuteHoldsAcrossLoadsWithOneMusicObject(string presses, float volume)
	{
		// One press leaves the volume at 0 and a second restores 1; the setup clears Mute first so
		// a mute left by another test cannot flip the expected value. After ClassicChoose and the
		// click at 1100 60, exactly one Musica object may exist.
		string output = Game.Play("main_menu", presses + "\nclick 420 230\nfind Musica\nclick 1100 60\nframes 2", () => NewMenuScript.Mute = false);
		// Removing carriage returns lets the level line and the find result match as two adjacent
		// lines whatever line ending the output uses, so Musica must be found right after the
		// load.
		Assert.Contains("level ClassicChoose\nMusica at", output.Replace("\r", ""));
		Assert.Equal(volume, AudioListener.volume);
		Assert.Single(Player.Objects().FindAll(g => g.name == "Musica"));
	}

	// Muted in the main menu, a race stays silent, also after its pause menu's Resume sets the volume back to 1.
	[Fact]
	public void MuteHoldsThroughARacePauseAndResume()
	{
		string output = Game.Play("main_menu", "click 1190 80\nclick 420 230\nclick 640 360\nclick 300 400\ntouch 1000 100\nwait 5\n" +
			"touch 1200 620\nframes 1\nlift\nwait 1\nclick 500 300\ntouch 1000 100\nwait 4", () => NewMenuScript.Mute = false);
		Assert.Contains("level Scene3", output);
		// Searching only from the Scene3 load onward ignores any sound printed in the menus before
		// the race.
		Assert.DoesNotContain("sound ", output.Substring(output.IndexOf("level Scene3")));
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void ArcadeButtonOpensTheWorldPicker()
	{
		string output = Game.Play("ClassicChoose", "click 300 100");
		Assert.Contains("level LevelChose", output);
	}

	[Theory]
	[InlineData(420, 120, "Philsroom")]
	[InlineData(640, 360, "Footballstadium")]
	[InlineData(850, 600, "TheSpaceStation")]
	[InlineData(1100, 60, "ClassicChoose")]
	public void WorldPickerButtonsLoadTheirScene(int x, int y, string scene)
	{
		Assert.Contains("level " + scene, Game.Play("LevelChose", "click " + x + " " + y));
	}

	[Fact]
	public void FirstRoomTrackIsOpenFromTheStart()
	{
		Assert.Contains("level Track1AI", Game.Play("Philsroom", "click 220 270"));
	}

	[Theory]
	[InlineData("Philsroom", 512)]
	[InlineData("Footballstadium", 128)]
	[InlineData("TheSpaceStation", 128)]
	public void LockedSlotLoadsNothingAndBackReturns(string scene, int x)
	{
		// The click lands inside the locked slot: for Philsroom x 512 gives 602, 270, within the
		// 192-pixel square from 512, 180. The click at 1100 60 must still reach LevelChose
		// afterwards.
		string output = Game.Play(scene, "frames 1\nscreen\nclick " + (x + 90) + " 270\nclick 1100 60");
		Assert.Contains("button (" + x + ", 180, 192, 192) [locked]", output);
		Assert.DoesNotContain("level Track", output);
		Assert.Contains("level LevelChose", output);
	}

	// Stars on the first two tracks: each shows only its star button and the third slot opens.
	[Theory]
	[InlineData("Philsroom", 1)]
	[InlineData("Footballstadium", 7)]
	[InlineData("TheSpaceStation", 13)]
	public void StarKeysShowStarsAndOpenTheNextSlot(string scene, int n)
	{
		// Keys also cover the track before the world (Track0 for Philsroom, Track6 for the
		// stadium), so stars from outside it must not add a second slot-2 button. With n 1, the
		// click at 990 270 must load Track3AI.
		string output = Game.Play(scene, "frames 1\nscreen\nclick 990 270", Prefs("Track" + (n - 1) + "Stars", "Track" + n + "Stars", "Track" + (n + 1) + "Stars"));
		Assert.Contains("button (128, 180, 192, 192) 1 [oneStar]", output);
		Assert.Single(output.Split('\n'), l => l.StartsWith("button (512, 180, 192, 192)"));
		Assert.Contains("button (512, 180, 192, 192) 2 [oneStar]", output);
		Assert.Contains("level Track" + (n + 2) + "AI", output);
	}

	[Fact]
	public void BeachCrossLoadsScene3()
	{
		Assert.Contains("level Scene3", Game.Play("Norm_submenu", "click 300 400"));
	}

	// Fastest 0: no lap saved; Midnight Race needs one under 54 s, a leaderboard button any lap.
	[Theory]
	[InlineData(950, 400, 53999, "level Night_track")]
	[InlineData(950, 400, 54000, "Complete a lap in less than 00:54:000")]
	[InlineData(950, 400, 0, "Complete a lap in less than 00:54:000")]
	[InlineData(300, 200, 0, "Complete at least one lap")]
	[InlineData(300, 200, 60000, "level Online_leaderboard\n")]
	[InlineData(950, 200, 60000, "level Online_leaderboardN\n")]
	public void TimedTracksNeedASavedLap(int x, int y, int fastest, string shown)
	{
		// 53999 and 54000 ms straddle the 54-second limit, which is strict. The trailing newline
		// keeps "level Online_leaderboard" from matching Online_leaderboardN.
		string output = Game.Play("Norm_submenu", "click " + x + " " + y + "\nframes 1\nscreen", delegate
		{
			if (fastest == 0) return;
			PlayerPrefs.SetInt("Fastest", fastest);
			PlayerPrefs.SetInt("Best min", 0);
			PlayerPrefs.SetInt("Best minN", 0);
		});
		Assert.Contains(shown, output.Replace("\r", ""));
		// Splitting on "level " gives one piece more than there are level lines: 3 where the
		// target loaded and 2 where the click was refused, so a refused click adds no load.
		Assert.Equal(shown.StartsWith("level") ? 3 : 2, output.Split("level ").Length);
	}

	[Fact]
	public void GarageArrowsMoveOneCar()
	{
		// Only presence is asserted, not order: across the three finds the camera must report x
		// -1, 0 and -10, while y 1 and z -10 stay fixed.
		string output = Game.Play("Garage", "click 1150 360\nframes 9\nfind Main Camera\nframes 5\nfind Main Camera\nclick 100 360\nframes 10\nfind Main Camera");
		Assert.Contains("Main Camera at (-1.0, 1.0, -10.0)", output);
		Assert.Contains("Main Camera at (0.0, 1.0, -10.0)", output);
		Assert.Contains("Main Camera at (-10.0, 1.0, -10.0)", output);
	}

	[Theory]
	[InlineData(3, "Elija", true)]
	[InlineData(2, "Conquista 18 estrellas en Phil's bedroom", false)]
	public void GarageSelectsOnlyAnUnlockedCar(int stars, string shown, bool chosen)
	{
		// Six tracks at 3 stars total 18, the count the locked message asks for; at 2 stars they
		// total 12, so ChosenCar 2 must not be saved. Spagnolo selects the Spanish texts.
		string output = Game.Play("Garage", "click 1150 360\nframes 11\nscreen\nclick 640 216\nprefs", delegate
		{
			PlayerPrefs.SetString("Lingua", "Spagnolo");
			for (int i = 1; i <= 6; i++) PlayerPrefs.SetInt("Track" + i + "Stars", stars);
		});
		Assert.Contains(shown, output);
		Assert.Equal(chosen, output.Contains("ChosenCar\tint\t2"));
	}

	[Fact]
	public void ArHelpCoversTheMenuUntilTapped()
	{
		// Portoghese selects the SpiegazionePr help texture, which covers the full 1280 by 720
		// screen. The tap at 100 700 in the left zone stores Spiegazione as 1, and the later
		// clicks then reach the video link and AR_submenu.
		string output = Game.Play("ARChoose", "frames 1\nscreen\nclick 100 700\nframes 1\nclick 850 600\nclick 420 120\nprefs",
			() => PlayerPrefs.SetString("Lingua", "Portoghese"));
		Assert.Contains("guitexture SpiegazionePr (0, 0, 1280, 720)", output);
		Assert.Contains("url https://www.youtube.com/watch?v=Y40D3jgsoRo", output);
		Assert.Contains("level AR_submenu", output);
		Assert.Contains("Spiegazione\tint\t1", output);
	}

	// The right zone hides the help for this visit only; a saved key keeps it away.
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void OnlyTheLeftHelpZoneIsRemembered(bool saved)
	{
		// The prefs dump holds Spiegazione only when the setup wrote it, so the right-zone tap
		// saves nothing.
		string output = Game.Play("ARChoose", (saved ? "" : "click 1000 700\n") + "frames 1\nscreen\nprefs",
			() => { if (saved) PlayerPrefs.SetInt("Spiegazione", 1); });
		Assert.Contains("[Arcade]", output);
		Assert.DoesNotContain("guitexture", output);
		Assert.Equal(saved, output.Contains("Spiegazione"));
	}

	[Theory]
	[InlineData(640, 600, "Best min AR5", "ARRace5")]
	[InlineData(1000, 190, "Best min AR3", "LeadAR3")]
	[InlineData(1000, 190, "Best min AR2", null)]
	public void ArTrackAndLeaderboardButtons(int x, int y, string best, string scene)
	{
		// Prefs sets the named best-time key to 1: the AR3 key opens LeadAR3, while the AR2 key
		// must open no leaderboard from that button.
		string output = Game.Play("AR_submenu", "click " + x + " " + y, Prefs(best));
		if (scene == null) Assert.DoesNotContain("level Lead", output);
		else Assert.Contains("level " + scene, output);
	}
}
