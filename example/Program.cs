using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: does the host's part. It builds the scenes' objects, runs frames, and passes on the
/// player's typed commands, one a line. Names given on the command line are placed as the props.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		// Names typed after the program replace the default props; with none given, the list in
		// Scenes stays.
		if (args.Length > 0) {
			Scenes.props = args;
		}
		// The host needs the scene list and the builder before the first load, which builds index
		// 0, MainMenuScene.
		Host.scenes = Scenes.names;
		Host.sceneBuilder = Scenes.Build;
		Application.LoadLevel(0);
		Host.Run(1f);
		string line;
		while ((line = Console.ReadLine()) != null) {
			// Bad numbers, unknown platform names and the like only print a message, and the loop
			// keeps reading.
			try {
				Command(line.Trim());
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
				Console.WriteLine("can't read: " + line);
			}
		}
	}

	static void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		// This is everything after the command word, so "tap Map1Button" gives "Map1Button".
		string rest = line.Substring(words[0].Length).Trim();
		GoatController goat = GoatController.SharedController();
		switch (words[0]) {
		case "wait":
			Host.Run(Number(rest));
			return;
		case "look":
			Console.WriteLine("scene " + Application.loadedLevelName + (goat ? ", goat " + goat.State + " at " + goat.transform.position : ""));
			foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>()) {
				Console.WriteLine("  " + label.name + ": " + label.text);
			}
			return;
		case "platform":
			Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), rest);
			break;
		case "tap":
			if (!Host.Tap(rest)) {
				Console.WriteLine("no button " + rest + " here");
				return;
			}
			break;
		case "alert":
			if (!KTAlertView.sharedInstance || !KTAlertView.sharedInstance.Answer((int)Number(rest))) {
				Console.WriteLine("no alert is shown");
				return;
			}
			break;
		case "gui":
			if (!Host.ClickGui(rest)) {
				Console.WriteLine("no overlay button " + rest + " here");
				return;
			}
			break;
		case "walk":
		case "run":
		case "idle":
		case "jump":
		case "attack":
		case "explode":
			if (!goat) {
				Console.WriteLine("no goat in this scene");
				return;
			}
			// Only a command with exactly two numbers moves, as in "walk 90 0". Otherwise the goat
			// gets a zero vector.
			Vector2 move = words.Length == 3 ? new Vector2(Number(words[1]), Number(words[2])) : Vector2.zero;
			if (words[0] == "walk") {
				goat.Walk(move);
			} else if (words[0] == "run") {
				goat.Run(move);
			} else if (words[0] == "idle") {
				goat.BecomeIdle();
			} else if (words[0] == "jump") {
				goat.Jump();
			} else if (words[0] == "attack") {
				goat.Attack();
			} else {
				goat.Explode();
			}
			break;
		default:
			Console.WriteLine("unknown command " + words[0] + "; try tap, alert, gui, walk, run, idle, jump, attack, explode, wait, platform or look");
			return;
		}
		// Commands that act run one more second so their effect shows. Wait and look return before
		// this.
		Host.Run(1f);
	}

	static float Number(string text)
	{
		// Invariant culture keeps "0.5" readable whatever the machine's locale.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}
}
