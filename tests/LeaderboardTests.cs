using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

// The leaderboard server replacement on a free port, reached by the WWW stand-in through http_proxy. HttpClient
// reads the proxy once, at the first request of the run, so the server starts as the test assembly loads.
static class Dreamlo
{
	[System.Runtime.CompilerServices.ModuleInitializer]
	internal static void Start()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
		start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "dreamlo.dll"));
		start.ArgumentList.Add(port.ToString());
		Process server = Process.Start(start);
		server.StandardOutput.ReadLine();
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
		AppDomain.CurrentDomain.ProcessExit += delegate { server.Kill(); };
	}
}

public class LeaderboardTests
{
	// A classic best lap as Checkpoint saves it.
	static void Lap(int min, int sec, int mil)
	{
		PlayerPrefs.SetInt("Best min", min);
		PlayerPrefs.SetInt("Best sec", sec);
		PlayerPrefs.SetInt("best mil", mil);
	}

	[Fact]
	public void NamedBestLapsAreListedFastestFirst()
	{
		string first = Game.Play("Online_leaderboard", "frames 2\nscreen\nsend InsertingName Ann\nframes 5\nscreen", () => Lap(0, 59, 7));
		Assert.Contains("uilabel NamePlace INSERT YOUR NAME!", first);
		Assert.Contains("uilabel Label 1. Ann\nuilabel Time 00-59-007\n", first);
		string bob = Game.Play("Online_leaderboard", "frames 5\nscreen", () => { Lap(0, 48, 123); PlayerPrefs.SetString("nome", "Bob"); });
		Assert.Contains("uilabel Label 1. Bob\nuilabel Time 00-48-123\nuilabel Label 2. Ann\nuilabel Time 00-59-007\n", bob);
	}

	// The lap is packed as mmsssmmm and shown as mm-ss-mmm; Fastest only ever drops.
	[Theory]
	[InlineData(null, "Inglese", "Your best: 01-23-456", 123456)]
	[InlineData(59007, "Italiano", "Tuo tempo: 00-59-007", 59007)]
	[InlineData(200000, "Portoghese", "Seu tempo: 01-23-456", 123456)]
	public void YourBestShowsTheFastestLapEver(int? fastest, string language, string shown, int kept)
	{
		string output = Game.Play("Online_leaderboard", "frames 2\nscreen", () =>
		{
			Lap(1, 23, 456);
			if (fastest != null) PlayerPrefs.SetInt("Fastest", fastest.Value);
			PlayerPrefs.SetString("Lingua", language);
		});
		Assert.Contains("uilabel YourBest " + shown + "\n", output);
		Assert.Equal(kept, PlayerPrefs.GetInt("Fastest"));
	}

	// The AR board deletes the player's old entry before adding the best again: every revisit still lists it.
	[Fact]
	public void ArBoardRevisitsKeepThePlayersTime()
	{
		for (int visit = 0; visit < 4; visit++)
		{
			string output = Game.Play("LeadAR", "frames 5\nscreen", () => { PlayerPrefs.SetInt("Best sec AR", 7); PlayerPrefs.SetString("nome", "Cy"); });
			Assert.Matches(" Cy\nlabel \\(.*\\) 00-07-000\n", output);
		}
	}

	// Tweeting stores the unlock, and Destroy_RearWing then leaves the wing on the car.
	[Theory]
	[InlineData("send TweetToUnlock", true)]
	[InlineData("", false)]
	public void TweetingUnlocksTheRearWing(string command, bool kept)
	{
		string output = Game.Play("Online_leaderboard", "frames 1\n" + command, () => Lap(0, 59, 7));
		Assert.Equal(kept, output.Contains("url http://twitter.com/intent/tweet?text=My+best+lap+in+classic+mode+is%3A+00-59-007"));
		GameObject wing = Scenes.Obj("RearWing", null, typeof(Destroy_RearWing));
		Player.Frame();
		Assert.Equal(kept, wing != null);
	}

	// Each row prefab is named by its rank before it is copied: the copies 1 to 100 stand 50 apart in rank order.
	[Theory]
	[InlineData("Online_leaderboard")]
	[InlineData("Online_leaderboardN")]
	public void BoardsNumberTheirRowsInOrder(string scene)
	{
		string output = Game.Play(scene, "frames 1\nfind 1(Clone)\nfind 4(Clone)\nfind 100(Clone)");
		Assert.Contains("1(Clone) at (255.0, 0.0, 0.0)", output);
		Assert.Contains("4(Clone) at (255.0, -150.0, 0.0)", output);
		Assert.Contains("100(Clone) at (255.0, -4950.0, 0.0)", output);
		Assert.DoesNotContain("Exception", output);
	}

	// With no lap saved the best-time parts read 0: no time is kept as the fastest nor sent.
	[Theory]
	[InlineData("Online_leaderboard")]
	[InlineData("Online_leaderboardN")]
	[InlineData("LeadAR")]
	[InlineData("LeadAR2")]
	[InlineData("LeadAR3")]
	[InlineData("LeadAR4")]
	public void BoardsWithoutALapSendNoTime(string scene)
	{
		string output = Game.Play(scene, "frames 5\nprefs", () => PlayerPrefs.SetString("nome", "Zed"));
		Assert.DoesNotContain("/add/", output);
		Assert.DoesNotContain("Fastest", output);
	}

	// A first visit to the night board keeps the name box up and sends the lap under the typed name.
	[Fact]
	public void NightBoardFirstVisitAsksTheName()
	{
		string output = Game.Play("Online_leaderboardN", "frames 5\nscreen\nsend InsertingName Dee\nframes 5\nscreen", () =>
		{
			PlayerPrefs.SetInt("Best minN", 0);
			PlayerPrefs.SetInt("best secN", 51);
			PlayerPrefs.SetInt("best milN", 5);
		});
		Assert.Contains("uilabel NamePlace INSERT YOUR NAME!", output);
		Assert.Matches("uilabel Label \\d+\\. Dee\nuilabel Time 00-51-005\n", output);
		Assert.Equal("Dee", PlayerPrefs.GetString("nome"));
	}

	// Save on an AR board sends the time once, not again from the saved-name branch in the same pass.
	[Theory]
	[InlineData("LeadAR")]
	[InlineData("LeadAR2")]
	[InlineData("LeadAR3")]
	[InlineData("LeadAR4")]
	public void ArSaveSendsTheTimeOnce(string scene)
	{
		string track = scene.Substring(4);
		string output = Game.Play(scene, "frames 2\ntype Eve\nframes 1\nclick 660 290\nframes 5\nscreen", () =>
		{
			PlayerPrefs.SetInt("Best min " + track, 0);
			PlayerPrefs.SetInt("Best sec " + track, 31);
			PlayerPrefs.SetInt("best mil " + track, 5);
		});
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(output, "/add/Eve/31005 "));
		Assert.Matches(" Eve\nlabel \\(.*\\) 00-31-005\n", output);
	}

	// A board with more than 100 times fills its 100 rows and goes on drawing.
	[Fact]
	public void ClassicBoardShowsTheFirstHundredOfALongList()
	{
		using (System.Net.Http.HttpClient client = new System.Net.Http.HttpClient())
			for (int i = 1; i <= 101; i++)
				client.GetStringAsync("http://dreamlo.com/lb/YOUR_DREAMLO_PRIVATE_CODE/add/Racer" + i + "/" + (200000 + i)).Wait();
		string output = Game.Play("Online_leaderboard", "frames 5\nscreen", () => { Lap(1, 0, 0); PlayerPrefs.SetString("nome", "Fay"); });
		Assert.Matches("uilabel Label 100\\. Racer\\d+\n", output);
		Assert.DoesNotContain("Exception", output);
	}
}
