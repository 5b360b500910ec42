using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.StandIn;

// The engine is one static world, as Unity's is: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Plays a scene through the host, as `play SCENE` with these commands would, from a fresh start.
public static class Game
{
	public static string Play(string scene, string commands, Action setup = null)
	{
		// The last play's objects are gone, as in a new run: scripts still holding them see Unity's null.
		foreach (GameObject g in Player.Objects())
		{
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
		}
		Player.roots.Clear();
		Player.coroutines.Clear();
		Player.pendingLevel = null;
		Input.fingers.Clear();
		Time.now = 0;
		UnityEngine.Random.source = new System.Random(7);
		Time.timeScale = 1;
		AudioListener.pause = false;
		PlayerPrefs.store.Clear();
		Network.Disconnect();
		BluetoothMultiplayerAndroid.SetMode(BluetoothMultiplayerModes.None);
		if (setup != null) setup();
		StringWriter output = new StringWriter();
		Host host = new Host(output);
		host.Start(scene);
		foreach (string line in commands.Split('\n')) host.Run(line);
		host.Flush();
		return output.ToString();
	}

	// The position printed by the nth `find NAME` in the output.
	public static float[] Where(string output, string name, int nth)
	{
		Match m = Regex.Matches(output, name + " at \\((\\S+), (\\S+), (\\S+)\\)")[nth];
		float[] p = new float[3];
		for (int i = 0; i < 3; i++) p[i] = float.Parse(m.Groups[i + 1].Value, CultureInfo.InvariantCulture);
		return p;
	}
}
