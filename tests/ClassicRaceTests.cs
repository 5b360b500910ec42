using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class ClassicRaceTests
{
	const string Throttle = "touch 1000 100\n", Pause = "touch 1200 620\nframes 1\nlift\n";

	static string[] Labels(string output, string label)
	{
		MatchCollection m = Regex.Matches(output, label + " +(\\d\\d:\\d\\d:\\d\\d\\d)");
		string[] all = new string[m.Count];
		for (int i = 0; i < m.Count; i++) all[i] = m[i].Groups[1].Value;
		return all;
	}
	static string Last(string[] a) { return a[a.Length - 1]; }
	static int Pref(string output, string key) { return int.Parse(Regex.Match(output, key + "\tint\t(\\d+)").Groups[1].Value); }

	// Night race: a slide scored and banked fills a tenth of the boost bar, the boost drains it, and two crossings
	// later the best lap shown is the one saved.
	[Fact]
	public void NightRaceBanksDriftBoostsAndSavesTheBestLapShown()
	{
		string output = Game.Play("Night_track", Throttle + "wait 10.2\nscreen\nlift\nwait 1.2\nscreen\n" +
			"touch 1000 100 200 100\nwait 0.5\nscreen\nwait 130\nscreen\nprefs");
		Assert.Contains("uilabel uimultiplier x5", output);
		Assert.Matches("uilabel uiscore [1-9]\\d{3}", output);
		Assert.Matches("uibar energia 0.1\nuilabel uitotal Total [1-9]\\d{3}", output);
		Assert.Matches("uibar energia 0\nuilabel uitotal Total [1-9]\\d{3}", output);
		string best = Last(Labels(output, "Best"));
		Assert.Equal(Last(Labels(output, "Previous")), best);
		Assert.Equal(best, string.Format("{0:00}:{1:00}:{2:000}", Pref(output, "Best minN"), Pref(output, "best secN"), Pref(output, "best milN")));
	}

	// A second lap slower than the first leaves the best and its save alone; a faster one replaces them.
	[Theory]
	[InlineData("wait 5\nlift\nwait 15\n" + Throttle + "wait 76\nscreen\nwait 84", true)]
	[InlineData("wait 84\nscreen\nwait 1\nlift\nwait 15\n" + Throttle + "wait 80", false)]
	public void OnlyAFasterLapBecomesTheBest(string drive, bool secondLapFaster)
	{
		string output = Game.Play("Scene3", Throttle + drive + "\nscreen\nprefs");
		string[] best = Labels(output, "Best"), previous = Labels(output, "Previous");
		string first = best[0], second = Last(previous);
		Assert.Equal(first, previous[0]);
		Assert.Equal(secondLapFaster, string.CompareOrdinal(second.Substring(0, 5), first.Substring(0, 5)) < 0);
		Assert.Equal(secondLapFaster ? second : first, Last(best));
		Assert.Equal(Last(best), string.Format("{0:00}:{1:00}:{2:000}", Pref(output, "Best min"), Pref(output, "Best sec"), Pref(output, "best mil")));
	}

	// Sliding past 45 degrees throws the car off and drops the slide's score; 2 s later it is back on its slot and drives on.
	[Fact]
	public void ACarThrownOffIsPutBackAfterTwoSeconds()
	{
		string output = Game.Play("Scene3", Throttle + "wait 10.8\nfind Slotcar\nwait 1.3\nfind Slotcar\n" +
			"wait 0.5\nfind Slotcar\nfind Character\nwait 4\nfind Slotcar\nscreen");
		Assert.True(Game.Where(output, "Slotcar", 0)[1] > 5);
		Assert.True(Game.Where(output, "Slotcar", 1)[1] > 5);
		float[] back = Game.Where(output, "Slotcar", 2), slot = Game.Where(output, "Character", 0), later = Game.Where(output, "Slotcar", 3);
		Assert.Equal(slot[0], back[0]);
		Assert.Equal(slot[2], back[2]);
		Assert.True(later[0] > back[0] + 1);
		Assert.Contains("Total 0\n", output);
	}

	// The pause area freezes the race and its sound; the menu speaks the chosen language and each button does its part.
	[Fact]
	public void PauseMenuStopsTheRaceAndItsButtonsWork()
	{
		string output = Game.Play("Scene3", Throttle + "wait 5\n" + Pause + "screen\nwait 2\nscreen\n" +
			"click 500 300\nwait 1\nscreen\n" + Pause + "click 500 400\n" + Pause + "click 500 500",
			delegate { PlayerPrefs.SetString("Lingua", "Italiano"); });
		string[] lap = Labels(output, "Lap time");
		Assert.Equal(lap[0], lap[1]);
		Assert.NotEqual(lap[1], lap[2]);
		foreach (string b in new[] { "Riprendi", "Vai ai menu", "Riavvia", "Esci" })
			Assert.Equal(2, Regex.Matches(output, "button .* " + b + "\n").Count);
		Assert.Equal(2, Regex.Matches(output, "level Scene3").Count);
		Assert.EndsWith("quit\n", output);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(0, Time.timeScale);
	}

	[Theory]
	[InlineData("Scene3", "Best min", "Online_leaderboard")]
	[InlineData("Scene3", null, "main_menu")]
	[InlineData("Night_track", "Best minN", "Online_leaderboardN")]
	public void MainMenuGoesToTheLeaderboardOnlyWithASavedBest(string scene, string best, string next)
	{
		string output = Game.Play(scene, Pause + "click 500 200", delegate { if (best != null) PlayerPrefs.SetInt(best, 1); });
		Assert.Contains("level " + next + "\n", output);
	}

	// Each lesson trigger crossed shows its hint in the chosen language for 3 s.
	[Fact]
	public void TutorialLessonsShowTheirHintsForThreeSeconds()
	{
		string commands = Throttle + "wait 2\nlift\n";
		for (int i = 0; i < 30; i++) commands += "wait 0.5\nscreen\n";
		string output = Game.Play("Tutorial", commands, delegate { PlayerPrefs.SetString("Lingua", "Spagnolo"); });
		foreach (string hint in new[] { "Curva! Suelte", "Equilibrar el acelerador", "Si usted tiene un poco de boost" })
			Assert.InRange(Regex.Matches(output, hint).Count, 5, 6);
	}

	// In Spanish the pause menu's restart button is told from resume, and reloads the race.
	[Fact]
	public void SpanishPauseMenuNamesRestartApartFromResume()
	{
		string output = Game.Play("Scene3", Throttle + "wait 1\n" + Pause + "screen\nclick 500 400",
			delegate { PlayerPrefs.SetString("Lingua", "Spagnolo"); });
		Assert.Contains("button (448, 252, 384, 108) Continuar\n", output);
		Assert.Contains("button (448, 360, 384, 108) Reiniciar\n", output);
		Assert.Equal(2, Regex.Matches(output, "level Scene3").Count);
	}

	// A faster best saved in an earlier session outlasts a slower lap: it stays the best shown and saved.
	[Theory]
	[InlineData("Scene3", "Best min", "Best sec", "best mil")]
	[InlineData("Night_track", "Best minN", "best secN", "best milN")]
	public void ASlowerLapKeepsTheBestSavedBefore(string scene, string min, string sec, string mil)
	{
		string output = Game.Play(scene, Throttle + "wait 84\nscreen\nprefs",
			delegate { PlayerPrefs.SetInt(min, 0); PlayerPrefs.SetInt(sec, 30); PlayerPrefs.SetInt(mil, 123); });
		Assert.StartsWith("01:", Last(Labels(output, "Previous")));
		Assert.Equal("00:30:123", Last(Labels(output, "Best")));
		Assert.Equal("00:30:123", string.Format("{0:00}:{1:00}:{2:000}", Pref(output, min), Pref(output, sec), Pref(output, mil)));
	}

	// With a slide coefficient other than 1 (0.5 here; the host leaves 1, where the bogus step turns the body a whole
	// turn), the heading wobbling back over zero as the first bend begins is no spin: the throttle held into the bend
	// keeps the car on its slot until its slide passes 45 degrees.
	[Theory]
	[InlineData("Scene3", "", "Slotcar", "CoefficienteSbandata", 12)]
	[InlineData("Track1AI", "wait 4.9", "Slotcar", "CoefficienteSbandata", 3)]
	[InlineData("ARRace", "click 640 360", "Slotcar", "CoefficienteSbandata", 2)]
	[InlineData("MultiPlayerChose", "click 100 50\nwait 5.4", "Car1(Clone)", "CoefficienteSbandata1", 3)]
	public void TheHeadingBackOverZeroDoesNotThrowTheCarOff(string scene, string start, string name, string coefficient, int seconds)
	{
		Game.Play(scene, start);
		GameObject car = GameObject.Find(name);
		foreach (Component c in car.components)
			if (c.GetType().GetField(coefficient) != null) Scenes.Set(c, coefficient, 0.5f);
		Player.Touch(1000, 100);
		for (int i = 0; i < seconds * 50; i++)
		{
			Player.Frame();
			Assert.True(car.transform.position.y < 0, "thrown off after " + i + " frames");
		}
	}

	// A body slid 25 degrees to the over-180 side in a bend comes back a fifth of the way each step once the throttle
	// is lifted, as the other side does, not a degree a step: within 10 degrees of straight 10 steps later.
	[Theory]
	[InlineData("Scene3", "", "Slotcar/car")]
	[InlineData("Track1AI", "wait 4.9", "Slotcar/car")]
	[InlineData("ARRace", "click 640 360", "Slotcar/car")]
	[InlineData("MultiPlayerChose", "click 100 50\nwait 5.4", "Car1(Clone)/car1")]
	[InlineData("MultiPlayerChose", "click 100 140\nwait 5.4", "Car2(Clone)/car2")]
	public void ASlideOverOneEightyStraightensAsTheOtherSideDoes(string scene, string start, string body)
	{
		Game.Play(scene, start);
		Transform car = GameObject.Find(body).transform;
		Player.Touch(1000, 100);
		for (int i = 0; i < 1000 && (car.localEulerAngles.y < 180 || car.localEulerAngles.y > 335); i++) Player.Frame();
		Assert.InRange(car.localEulerAngles.y, 315, 335);
		Player.Lift();
		for (int i = 0; i < 10; i++) Player.Frame();
		Assert.InRange(car.localEulerAngles.y, 350, 360);
	}
}
