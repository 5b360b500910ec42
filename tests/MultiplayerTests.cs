using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class MultiplayerTests
{
	const string Host = "click 100 50\n", Join = "click 100 140\n", Throttle = "touch 1000 100\n";

	// The lobby's host or join button.
	static string Lobby(bool client, string commands) { return Game.Play("MultiPlayerChose", (client ? Join : Host) + commands); }

	// What the next frame draws.
	static string Frame()
	{
		Player.Frame();
		return string.Join("\n", Player.Drawn);
	}

	// The throttle pressed for 0.3 s of every second, count times: the car coasts between presses.
	static string Pulses(int count)
	{
		string pulses = "";
		for (int i = 0; i < count; i++) pulses += Throttle + "wait 0.3\nlift\nwait 0.7\n";
		return pulses;
	}

	// Hosting: "Ready?", the countdown, a pulsed throttle drives car one over the line six times within 80 s, the win
	// texture, and its button drops the link and goes to the menu.
	[Fact]
	public void HostedRaceRunsToTheWinAndTheEndButtonLeaves()
	{
		string output = Lobby(false, "wait 1\nscreen\nwait 4.5\nscreen\n" + Pulses(20) + "screen\n" + Pulses(60) + "screen\nclick 640 350");
		Assert.Contains("level Multiplayerscene2", output);
		Assert.Contains("Ready?", output);
		Assert.Contains(" GO\n", output);
		Assert.Contains(" Lap 2/5\n", output);
		Assert.Contains("texture (384, -144, 512, 512) win", output);
		Assert.DoesNotContain(" lose", output);
		Assert.EndsWith("level main_menu\n", output);
		Assert.Equal(NetworkPeerType.Disconnected, Network.peerType);
	}

	// Each side counts only its own car on the line, the first crossing too; the other side's car goes.
	[Theory]
	[InlineData(false, "Car1(Clone)", "Lap 1/5")]
	[InlineData(false, "Car2(Clone)", "Lap 0/5")]
	[InlineData(true, "Car2(Clone)", "Lap 1/5")]
	[InlineData(true, "Car1(Clone)", "Lap 0/5")]
	public void EachSideCountsItsOwnCarOnTheLine(bool client, string car, string lap)
	{
		Lobby(client, "");
		GameObject.Find(car).transform.position = GameObject.Find("Checkpoint").transform.position;
		Assert.Contains(" " + lap, Frame());
		Frame();
		Assert.Null(GameObject.Find(client ? "Car1(Clone)" : "Car2(Clone)"));
	}

	// Laps arrive from the other phone by RPC: past five the first to finish wins, player one on a tie.
	[Theory]
	[InlineData(false, 5, 5, "Lap 5/5")]
	[InlineData(false, 0, 6, "lose")]
	[InlineData(true, 6, 0, "lose")]
	[InlineData(false, 6, 6, "win")]
	[InlineData(true, 6, 6, "lose")]
	public void TheFirstPastFiveLapsWins(bool client, int lap1, int lap2, string shown)
	{
		Lobby(client, "");
		NetworkView view = GameObject.Find("Checkpoint").networkView;
		view.RPC("Aggiornagiriprimo", RPCMode.All, lap1);
		view.RPC("Aggiornagirisecondo", RPCMode.All, lap2);
		string drawn = Frame();
		Assert.Contains(" " + shown, drawn);
		Assert.DoesNotContain(shown == "lose" ? " win" : " lose", drawn);
	}

	// Either player's pause area stops the race and shows the menu; Resume clears it and the race goes on.
	[Theory]
	[InlineData(false, "Car1(Clone)")]
	[InlineData(true, "Car2(Clone)")]
	public void EitherPlayerPausesAndResumes(bool client, string car)
	{
		string output = Lobby(client, "wait 6\n" + Throttle + "wait 1\ntouch 1200 620\nframes 2\nscreen\nfind " + car +
			"\nwait 1\nfind " + car + "\nlift\nclick 640 300\n" + Throttle + "wait 1\nfind " + car + "\nscreen");
		string[] found = output.Split(car + " at ");
		Assert.Equal(4, found.Length);
		Assert.Equal(found[1].Split('\n')[0], found[2].Split('\n')[0]);
		Assert.NotEqual(found[2].Split('\n')[0], found[3].Split('\n')[0]);
		Assert.Contains("button (448, 252, 384, 108) Resume", found[0]);
		Assert.DoesNotContain("Resume", found[3]);
	}
}
