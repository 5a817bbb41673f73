// Stand-in for the Unity player's input and screen: the typed commands (wait, click, key, touch,
// swipe, tilt, button, show, quit) that run frames, press buttons and print what is shown.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Shell
{
	/// <summary>A fresh player in scene 0.</summary>
	public static void Start()
	{
		Engine.Reset();
		Engine.sceneBuilder = Scenes.Build;
		Engine.LoadLevel(0);
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static int Frames(float seconds)
	{
		// Time here is counted in frames at a fixed 60 per second, with a floor of one, so "wait
		// 0.5" runs 30 frames and "wait 0" still runs one; Unity's player runs in real time
		// instead.
		return Math.Max(1, (int)Math.Round(seconds * 60));
	}

	/// <summary>Runs frames, calling set before each with the frame's number and the count.</summary>
	static void Run(int frames, Action<int, int> set = null)
	{
		for (int f = 0; f < frames && !Engine.quit; f++)
		{
			if (set != null) set(f, frames);
			Engine.Frame();
		}
	}

	static void Touch(float x, float y, TouchPhase phase)
	{
		Input.touches.Clear();
		Input.touches.Add(new Touch { phase = phase, position = new Vector2(x, y) });
	}

	public static void Execute(string line)
	{
		int hash = line.IndexOf('#');
		if (hash >= 0) line = line.Substring(0, hash);
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		try
		{
			Command(words, line.Trim());
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
			Engine.output("bad command: " + line.Trim());
		}
	}

	static void Command(string[] words, string line)
	{
		switch (words[0])
		{
			case "wait":
				Run(Frames(Number(words[1])));
				break;
			case "click":
				GameObject target = GameObject.Find(words[1]);
				if (target) target.SendMessage(words[2]);
				else Engine.output("no active object " + words[1]);
				break;
			case "key":
				KeyCode key;
				if (!Enum.TryParse(words[1], true, out key)) throw new FormatException();
				Run(Frames(Number(words[2])), (f, n) => {
					Input.held.Add(key);
					if (f == 0) Input.down.Add(key);
				});
				Input.held.Remove(key);
				break;
			case "touch":
				float x = Number(words[1]), y = Number(words[2]);
				Run(Math.Max(2, Frames(Number(words[3]))), (f, n) =>
					Touch(x, y, f == 0 ? TouchPhase.Began : f == n - 1 ? TouchPhase.Ended : TouchPhase.Stationary));
				Input.touches.Clear();
				break;
			case "swipe":
				float dx = Number(words[1]);
				Run(10, (f, n) => Touch(Screen.width / 2f + dx * f / (n - 1), Screen.height / 2f,
					f == 0 ? TouchPhase.Began : f == n - 1 ? TouchPhase.Ended : TouchPhase.Moved));
				Input.touches.Clear();
				break;
			case "tilt":
				// The tilt holds until the next tilt command, with x and z left at 0; Unity reads
				// the device's accelerometer anew each frame.
				Input.acceleration = new Vector3(0, Number(words[1]), 0);
				break;
			case "button":
				if (words.Length < 2) throw new FormatException();
				Engine.Frame(line.Substring(6).Trim());
				break;
			case "show":
				Engine.output(Show());
				break;
			case "quit":
				Engine.quit = true;
				break;
			default:
				Engine.output("unknown command: " + words[0]);
				break;
		}
	}

	/// <summary>The screen: level and state, the player in the race, the panels, the texts and the sounds.</summary>
	public static string Show()
	{
		var text = new StringBuilder();
		text.AppendLine("level " + Engine.Level + ", state " + Player.gameState);
		GameObject player = GameObject.Find("Player");
		if (Engine.Level == 2 && player)
		{
			Vector3 p = player.transform.position;
			text.AppendLine(string.Format(CultureInfo.InvariantCulture,
				"player x={0:F2} z={1:F2} life={2} coins={3} distance={4} score={5} ratio={6:F2}",
				p.x, p.z, Player.life, Player.coins, Player.distance, Player.getCurScore(), Player.ratio));
		}
		if (GameObject.Find("anchor2")) text.AppendLine(Showroom());
		var panels = new StringBuilder();
		var sounds = new StringBuilder();
		foreach (GameObject go in Engine.Live())
		{
			if (!go.active) continue;
			if (go.name.EndsWith("Panel")) panels.Append(" " + go.name);
			if (go.guiText) text.AppendLine(go.name + ": " + go.guiText.text);
			AudioSource source = go.GetComponent<AudioSource>();
			if (source && source.isPlaying) sounds.Append(" " + go.name);
		}
		text.AppendLine("panels:" + panels);
		text.Append("playing:" + sounds);
		return text.ToString();
	}

	/// <summary>The showroom as the scripts left it: the bike at z 0, the stat bars, Buy or Play, the locks, the markers.</summary>
	static string Showroom()
	{
		var line = new StringBuilder("showroom:");
		for (int i = 1; i <= 6; i++)
		{
			GameObject bike = GameObject.Find("che" + i);
			if (bike && bike.transform.position.z == 0) line.Append(" bike " + i + " in front,");
		}
		foreach (string bar in new[] { "ACC", "SPD", "LIFE", "CTRL" })
			line.Append(" " + bar + " " + GameObject.Find(bar + "_label").transform.localScale.x.ToString(CultureInfo.InvariantCulture));
		line.Append(GameObject.Find("Buy_Button") ? ", Buy" : GameObject.Find("Play_Button") ? ", Play" : "");
		line.Append(", locked");
		for (int i = 1; i <= 6; i++)
			if (GameObject.Find("lock" + i)) line.Append(" " + i);
		line.Append(", marked");
		for (int i = 1; i <= 6; i++)
			if (GameObject.Find("Point" + i)) line.Append(" " + i);
		return line.ToString();
	}
}
