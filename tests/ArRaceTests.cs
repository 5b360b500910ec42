using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class ArRaceTests
{
	// The player taps once the track is seen, then pulses the throttle: on for `on` seconds, off for the rest of one.
	static string Drive(int pulses, double on)
	{
		StringBuilder s = new StringBuilder();
		for (int i = 0; i < pulses; i++)
			s.Append(string.Format(CultureInfo.InvariantCulture, "touch 1000 100\nwait {0}\nlift\nwait {1}\n", on, on < 0.1 ? 0.9 : 1 - on));
		return s.ToString();
	}

	static string Last(string output, string start)
	{
		int at = output.LastIndexOf(start);
		return output.Substring(at, output.IndexOf('\n', at) - at);
	}

	[Fact]
	public void ArRaceSavesItsBestAndTheSubmenuOffersItsLeaderboard()
	{
		string race = Game.Play("ARRace", "click 640 360\n" + Drive(4, 0.3) + "touch 1200 620\nframes 1\nlift\nscreen\nclick 640 300\n"
			+ Drive(12, 0.3) + "screen\nprefs");
		Assert.Contains("button (448, 252, 384, 108) Resume", race);
		Assert.Contains("Previous 00:05:", Last(race, "label (25.6, 50.4, 551, 401) Previous"));
		Assert.Contains("Best min AR\tint\t0", race);
		Assert.Contains("Best sec AR\tint\t5", race);

		Dictionary<string, object> saved = new Dictionary<string, object>(PlayerPrefs.store);
		string menu = Game.Play("AR_submenu", "frames 1\nscreen", delegate { foreach (KeyValuePair<string, object> kv in saved) PlayerPrefs.store[kv.Key] = kv.Value; });
		Assert.Contains("button (160, 136.8, 192, 115.2) \n", menu);
		Assert.DoesNotContain("button (544, 136.8, 192, 115.2)", menu);
	}

	[Fact]
	public void TheSceneRegistersTheProjectFactoryThatMakesTheImageTarget()
	{
		Game.Play("ARRace", "frames 1", delegate { BehaviourComponentFactory.Instance = null; });
		Assert.IsType<VuforiaBehaviourComponentFactory>(BehaviourComponentFactory.Instance);
		Assert.NotNull(GameObject.Find("ImageTarget").GetComponent<ImageTargetBehaviour>());
		Assert.Null(GameObject.Find("Marker").GetComponent<MeshRenderer>());
		Assert.Null(GameObject.Find("Marker").GetComponent<MeshFilter>());
	}

	// A faster second lap replaces the first as the best; a slower third keeps it, under the track's own keys.
	[Theory]
	[InlineData("ARRace", "AR", 16, 8, 5)]
	[InlineData("ARRace4", "AR4", 36, 30, 17)]
	public void OnlyAFasterLapReplacesTheTracksBest(string scene, string track, int fast, int slow, int best)
	{
		string output = Game.Play(scene, "click 640 360\n" + Drive(fast, 0.3) + Drive(slow, 0.06) + "screen\nprefs");
		string previous = Last(output, "label (25.6, 50.4, 551, 401) Previous").Substring(38);
		string shown = Last(output, "label (25.6, 93.6, 551, 401) Best").Substring(35);
		Assert.StartsWith(string.Format("00:{0:00}:", best), shown);
		Assert.True(string.CompareOrdinal(previous, shown) > 0, previous + " is not slower than " + shown);
		Assert.Contains("Best sec " + track + "\tint\t" + best, output);
		Assert.Contains("best mil " + track + "\tint\t" + int.Parse(shown.Substring(6, 3)) + "\n", output);
		Assert.Equal(3, PlayerPrefs.store.Count);
	}

	// The pause area stops the race and shows the menu in the chosen language; each button does what it says.
	[Theory]
	[InlineData("Italiano", "Vai ai menu", 200, "level main_menu")]
	[InlineData("Spagnolo", "Reiniciar", 400, "level ARRace")]
	[InlineData("Portoghese", "Saída", 490, "quit")]
	public void PauseFreezesTheRaceAndItsButtonsDoWhatTheySay(string lingua, string button, int y, string expected)
	{
		string output = Game.Play("ARRace", "click 640 360\ntouch 1000 100\nwait 1\ntouch 1200 620\nframes 1\nlift\nscreen\nwait 1\nscreen\nclick 640 " + y,
			delegate { PlayerPrefs.SetString("Lingua", lingua); });
		string[] screens = output.Split("button (448, 468, 384, 108)");
		Assert.Equal(3, screens.Length);
		Assert.Equal(Last(screens[0], "label (25.6, 7.2"), Last(screens[1], "label (25.6, 7.2"));
		Assert.Contains(button, screens[1]);
		Assert.Contains(expected, screens[2]);
	}

	// A car thrown off in a bend is put back on its slot 2 s later and drives on with the throttle.
	[Fact]
	public void ACarThrownOffDrivesAgainAfterItsPutBack()
	{
		string output = Game.Play("ARRace", "click 640 360\ntouch 1000 100\nwait 3\nfind Slotcar\nlift\nwait 2.5\nfind Slotcar\n" + Drive(3, 0.3) + "find Slotcar");
		float[] thrown = Game.Where(output, "Slotcar", 0), back = Game.Where(output, "Slotcar", 1), later = Game.Where(output, "Slotcar", 2);
		Assert.True(thrown[1] > 5);
		Assert.True(back[1] < 0);
		Assert.True(System.Math.Abs(later[0] - back[0]) + System.Math.Abs(later[2] - back[2]) > 5);
	}

	// The garage's fourth car needs a best on all five AR tracks.
	[Theory]
	[InlineData(5, "button (512, 144, 256, 144) Select")]
	[InlineData(4, "Complete at least 1 lap in all AR Tracks")]
	public void TheGarageCarForArUnlocksWithABestOnEveryArTrack(int tracks, string shown)
	{
		string output = Game.Play("Garage", "click 1150 360\nwait 0.5\nclick 1150 360\nwait 0.5\nclick 1150 360\nwait 0.5\nscreen", delegate
		{
			for (int i = 1; i <= tracks; i++) PlayerPrefs.SetInt("Best min AR" + (i == 1 ? "" : i.ToString()), 0);
		});
		Assert.Contains(shown, output);
	}

	// A faster best saved in an earlier session outlasts slower laps on every AR track: it stays the best shown and saved.
	[Theory]
	[InlineData("ARRace", "AR")]
	[InlineData("ARRace2", "AR2")]
	[InlineData("ARRace3", "AR3")]
	[InlineData("ARRace4", "AR4")]
	[InlineData("ARRace5", "AR5")]
	public void SlowerLapsKeepTheBestSavedBefore(string scene, string track)
	{
		string output = Game.Play(scene, "click 640 360\n" + Drive(48, 0.3) + "screen\nprefs", delegate
		{
			PlayerPrefs.SetInt("Best min " + track, 0); PlayerPrefs.SetInt("Best sec " + track, 3); PlayerPrefs.SetInt("best mil " + track, 123);
		});
		Assert.Matches("Previous 00:\\d\\d:\\d{3}\n", output);
		Assert.Matches("Best +00:03:123\n", output);
		Assert.Contains("Best min " + track + "\tint\t0\n", output);
		Assert.Contains("Best sec " + track + "\tint\t3\n", output);
		Assert.Contains("best mil " + track + "\tint\t123\n", output);
	}

	// On ARRace2 the timing rows, like the other tracks', are a font height apart and do not overlap.
	[Fact]
	public void ArRace2TimingRowsDoNotOverlap()
	{
		string output = Game.Play("ARRace2", "frames 1\nscreen");
		int font = GameObject.Find("Checkpoint").GetComponent<CheckpointAR2>().stile.label.fontSize;
		float[] y = new float[3];
		string[] rows = { "Lap time", "Previous", "Best" };
		for (int i = 0; i < 3; i++)
			y[i] = float.Parse(Regex.Match(output, "label \\(\\S+, (\\S+), \\S+, \\S+\\) " + rows[i]).Groups[1].Value, CultureInfo.InvariantCulture);
		Assert.InRange(y[1] - y[0], font, 1000);
		Assert.InRange(y[2] - y[1], font, 1000);
	}

	// Stored energy boosts the car on the fifth track past its top speed of 0.08, as on the other tracks, not down to 0.06.
	[Fact]
	public void TheBoostOnTheFifthTrackGoesPastItsTopSpeed()
	{
		Game.Play("ARRace5", "click 640 360\n" + Drive(30, 0.6));
		ControllerAR controller = GameObject.Find("Character").GetComponent<ControllerAR>();
		Player.Touch(1000, 100, 200, 100);
		float fastest = 0;
		for (int i = 0; i < 25; i++)
		{
			Player.Frame();
			fastest = System.Math.Max(fastest, controller.Speed);
		}
		Assert.True(fastest > 0.085f, "fastest " + fastest);
	}
}
