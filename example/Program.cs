// The host: `play [--prefs FILE] SCENE`, then one command a line on standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.StandIn;

public static class Program
{
	/// <summary>
	/// Arguments are read in order: --prefs takes the next argument as the file, and any other
	/// argument becomes the scene, the last one winning. With no scene, it prints usage and exits
	/// with 2.
	/// </summary>
	public static int Main(string[] args)
	{
		string prefs = null, scene = null;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--prefs") prefs = args[++i];
			else scene = args[i];
		}
		if (scene == null)
		{
			Console.Error.WriteLine("usage: play [--prefs FILE] SCENE");
			return 2;
		}
		Host host = new Host(Console.Out);
		// Prefs are loaded before the scene starts so its scripts can read them, and they are
		// saved only after standard input ends.
		if (prefs != null) PlayerPrefs.Load(prefs);
		host.Start(scene);
		string line;
		while ((line = Console.In.ReadLine()) != null) host.Run(line);
		host.Flush();
		if (prefs != null) PlayerPrefs.Save(prefs);
		return 0;
	}
}

// Runs the game for one player: what it prints goes to the writer, a log line repeated on consecutive frames once with its count.
public class Host
{
	readonly TextWriter output;
	/// <summary>
	/// These hold the log line being collapsed and how many times in a row it came. lastLog is null
	/// when nothing waits.
	/// </summary>
	string lastLog;
	int repeats;

	public Host(TextWriter output)
	{
		this.output = output;
		Player.Output = Print;
		Player.SceneBuilder = Scenes.Build;
	}

	void Print(string line)
	{
		// A log line equal to the waiting one is only counted. Any other line first writes out the
		// waiting one, so output keeps its order: three "log x" lines in a row come out as "log x
		// (x3)".
		if (line.StartsWith("log ") && line == lastLog) { repeats++; return; }
		Flush();
		// A new log line is held back rather than written, since the next line may repeat it.
		if (line.StartsWith("log ")) { lastLog = line; repeats = 1; return; }
		output.WriteLine(line);
	}
	public void Flush()
	{
		if (lastLog != null) output.WriteLine(repeats > 1 ? lastLog + " (x" + repeats + ")" : lastLog);
		lastLog = null;
		output.Flush();
	}

	public void Start(string scene)
	{
		Player.Load(scene);
	}

	/// <summary>
	/// InvariantCulture keeps "0.5" parsing as one half whatever the machine's locale.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public void Run(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		// rest is the trimmed line after the command word and one space: "type hello world" gives
		// "hello world".
		string rest = line.Trim().Length > w[0].Length ? line.Trim().Substring(w[0].Length + 1) : "";
		switch (w[0])
		{
			// Seconds are turned into whole frames: with a FixedStep of 0.02, "wait 0.5" runs 25
			// frames.
			case "wait": Frames((int)Math.Round(F(w[1]) / Player.FixedStep)); break;
			case "frames": Frames(int.Parse(w[1])); break;
			// Input commands run one frame afterwards so the scene sees the input.
			case "click": Player.Click(F(w[1]), F(w[2])); Frames(1); break;
			case "touch":
			case "drag":
				float[] xy = new float[w.Length - 1];
				for (int i = 1; i < w.Length; i++) xy[i - 1] = F(w[i]);
				if (w[0] == "touch") Player.Touch(xy);
				else Player.Drag(xy);
				Frames(1);
				break;
			case "lift": Player.Lift(); Frames(1); break;
			case "key": Player.Key(w[1]); Frames(1); break;
			// No frame is run here. The text waits in Player until a TextField reads it.
			case "type": Player.Type(rest); break;
			// "send OnSubmit hello" passes "hello" as the text. With only a method name, the text
			// is null and UIInput is left alone.
			case "send": Send(w[1], w.Length > 2 ? rest.Substring(w[1].Length).Trim() : null); Frames(1); break;
			case "screen": Screen(); break;
			case "prefs": Flush(); foreach (string p in PlayerPrefs.Lines()) output.WriteLine(p); break;
			case "find": Find(rest); break;
			default: Flush(); output.WriteLine("unknown command " + w[0]); break;
		}
		// Every command ends with a flush, so repeated log lines collapse only within one
		// command's frames.
		Flush();
	}

	void Frames(int n) { for (int i = 0; i < n; i++) Player.Frame(); }

	// An NGUI button or input event: the public METHOD of every behaviour in the scene that has it.
	void Send(string method, string text)
	{
		// The text is set on UIInput.current before any handler runs, and a UIInput object is
		// created if none exists, so handlers that read it find the value.
		if (text != null)
		{
			if (UIInput.current == null) UIInput.current = Scenes.Obj("UIInput").AddComponent<UIInput>();
			UIInput.current.value = text;
		}
		bool found = false;
		// components is copied with ToArray because an invoked method may add or remove components
		// while the loop runs.
		foreach (GameObject g in Player.Objects())
			foreach (Component c in g.components.ToArray())
			{
				if (!(c is MonoBehaviour) || !g.activeInHierarchy) continue;
				// Asking for no parameter types matches only a public method that takes no
				// arguments, whether declared on the component's type or on a base type.
				System.Reflection.MethodInfo m = c.GetType().GetMethod(method, Type.EmptyTypes);
				if (m == null) continue;
				found = true;
				// An exception thrown inside the handler arrives wrapped. It is printed as a log
				// line, and the loop goes on to the next component.
				try { m.Invoke(c, null); }
				catch (System.Reflection.TargetInvocationException e) { Print("log " + e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
			}
		if (!found) Print("no " + method + " in this scene");
	}

	/// <summary>
	/// Prints the controls the immediate-mode GUI recorded first, then the GUITexture and NGUI
	/// components of active objects. Progress values keep up to three decimals, so 0.12345 prints
	/// as 0.123.
	/// </summary>
	void Screen()
	{
		Flush();
		foreach (Drawn d in Player.Drawn) output.WriteLine(d.ToString());
		foreach (GameObject g in Player.Objects())
		{
			if (!g.activeInHierarchy) continue;
			foreach (Component c in g.components)
			{
				if (c is GUITexture) output.WriteLine("guitexture " + g.name + " " + ((GUITexture)c).pixelInset);
				else if (c is UILabel) output.WriteLine("uilabel " + g.name + " " + ((UILabel)c).text);
				else if (c is UIProgressBar) output.WriteLine("uibar " + g.name + " " + ((UIProgressBar)c).value.ToString("0.###", CultureInfo.InvariantCulture));
				else if (c is UISprite) output.WriteLine("uisprite " + g.name);
			}
		}
	}

	/// <summary>
	/// Only the first object with exactly that name is printed, whether it is active or not.
	/// </summary>
	void Find(string name)
	{
		Flush();
		foreach (GameObject g in Player.Objects())
			if (g.name == name)
			{
				output.WriteLine(name + " at " + g.transform.position + " euler " + g.transform.eulerAngles + " scale " + g.transform.localScale +
					(g.activeInHierarchy ? " active" : " inactive"));
				return;
			}
		output.WriteLine(name + " not found");
	}
}
