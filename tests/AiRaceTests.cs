using System.Text;
using UnityEngine;
using Xunit;

public class AiRaceTests
{
	// The throttle held `on` seconds then lifted `off` seconds, count times: short bursts keep the drift under 45 degrees.
	static string Pulses(string on, string off, int count)
	{
		StringBuilder s = new StringBuilder();
		for (int i = 0; i < count; i++) s.Append("touch 1000 100\nwait " + on + "\nlift\nwait " + off + "\n");
		return s.ToString();
	}

	// Ten bursts of 0.5 s and the screen, four times: about a lap each.
	static string Laps()
	{
		string laps = "";
		for (int i = 0; i < 4; i++) laps += Pulses("0.5", "0.4", 10) + "screen\n";
		return laps;
	}

	static void InOrder(string output, params string[] parts)
	{
		int at = 0;
		foreach (string p in parts)
		{
			at = output.IndexOf(p, at);
			Assert.True(at >= 0, p + " missing or out of order");
		}
	}

	[Fact]
	public void WonRaceSavesStarsAndOpensTheNextTrack()
	{
		string output = Game.Play("Track1AI", "wait 1.9\nscreen\nwait 0.2\nscreen\nwait 1\nscreen\nwait 0.9\ntouch 1000 100\nwait 0.1\nscreen\n"
			+ "wait 0.84\nfind Slotcar\nfind SlotcarAI\nwait 0.2\nscreen\n" + Laps() + Pulses("0.4", "0.4", 5)
			+ "wait 1\nfind Next\nprefs\nsend ChosedToGoNext\nsend BackToMenu\nframes 1\nscreen");
		Assert.DoesNotContain("uilabel three", output.Substring(0, output.IndexOf("uilabel uilap Lap 0/3")));
		InOrder(output, "uilabel three 3", "uilabel two 2", "uilabel one 1", "Slotcar at (0.0,", "SlotcarAI at (0.0,", "uilabel go GO",
			"Lap 1/3", "Lap 3/3", "ad shown", "You win!", "Next at", "Track1Stars\tint\t3", "level Track2AI", "level Philsroom",
			"button (128, 180, 192, 192) 1 [threeStars]", "button (512, 180, 192, 192) 2\n");
		Assert.DoesNotContain("Next at (2.1, 1.0, -10.0) euler (0.0, 0.0, 0.0) scale (1.0, 1.0, 1.0) inactive", output);
	}

	// On a roll that tags it Player, the computer's car falls off in a bend, is put back on its slot 2 s later and races on.
	[Fact]
	public void TheComputersCarFallsAtRandomAndIsPutBack()
	{
		string commands = "wait 4\n";
		for (int i = 0; i < 40; i++) commands += "wait 0.5\nfind SlotcarAI\n";
		string output = Game.Play("Track1AI", commands);
		int flying = 0;
		while (Game.Where(output, "SlotcarAI", flying)[1] < 5) flying++;
		int back = flying;
		while (Game.Where(output, "SlotcarAI", back)[1] > 0) back++;
		float[] there = Game.Where(output, "SlotcarAI", back), later = Game.Where(output, "SlotcarAI", back + 4);
		Assert.True(System.Math.Abs(later[0] - there[0]) + System.Math.Abs(later[2] - there[2]) > 5);
	}

	// Holding the throttle throws the car off in every bend: the computer finishes first.
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ComputerFirstLosesAndNextNeedsTheTracksStars(bool saved)
	{
		string output = Game.Play("Track12AI", "wait 4\ntouch 1000 100\nwait 90\nscreen\nfind Next\nfind ToMenu\nprefs\nsend ChosedToGoNext",
			delegate { if (saved) PlayerPrefs.SetInt("Track12Stars", 1); });
		InOrder(output, "ad shown", "You lose!", "Next at (2.1, 1.0, -10.0) euler (0.0, 0.0, 0.0) scale (1.0, 1.0, 1.0) inactive", "ToMenu at (2.1, 1.0, -10.0) euler (0.0, 0.0, 0.0) scale (1.0, 1.0, 1.0) active");
		Assert.Equal(saved, output.Contains("Track12Stars"));
		Assert.Equal(saved, output.Contains("level Track13AI"));
	}

	// forOneStar 1000 and forThreeStars 2000 on the score less 5000 a reset; a saved count is never lowered.
	[Theory]
	[InlineData(false, "0.2", "0.5", 0, 1)]
	[InlineData(false, "0.4", "0.5", 0, 2)]
	[InlineData(false, "0.4", "0.4", 0, 3)]
	[InlineData(true, "0.4", "0.4", 0, 1)]
	[InlineData(false, "0.3", "0.5", 3, 3)]
	public void StarsFollowTheDriftScoreLessPenalties(bool crash, string on, string off, int saved, int stars)
	{
		string crashFirst = crash ? "touch 1000 100\nwait 5.5\nlift\n" : "";
		string output = Game.Play("Track7AI", "wait 4\n" + crashFirst + Pulses(on, off, 60) + "screen\nprefs",
			delegate { if (saved > 0) PlayerPrefs.SetInt("Track7Stars", saved); });
		Assert.Contains("You win!", output);
		Assert.Equal(crash, output.Contains("penalties 5000"));
		Assert.EndsWith("Track7Stars\tint\t" + stars, output.Trim());
	}

	[Theory]
	[InlineData("Track5AI", "Restart", "Track5AI")]
	[InlineData("Track6AI", "BackToMenu", "Philsroom")]
	[InlineData("Track7AI", "BackToMenu", "Footballstadium")]
	[InlineData("Track18AI", "BackToMenu", "TheSpaceStation")]
	public void ButtonsLoadTheTrackOrItsWorld(string track, string button, string level)
	{
		string[] loads = Game.Play(track, "send " + button).Split("level ");
		Assert.Equal(3, loads.Length);
		Assert.StartsWith(level + "\n", loads[2]);
	}
}
