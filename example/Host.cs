// The host's part: starts the main menu scene and turns typed commands into clicks, the back key,
// frames of 0.02 s, the player's aim and a print of the state.
using System;
using System.Linq;
using UnityEngine;

public static class Host {
	const float FrameSeconds = 0.02f;

	public static void Main() {
		Scenes.Register();
		Engine.Load("MainMenu");
		Engine.Frame(FrameSeconds);
		string line;
		while (!Engine.Quit && (line = Console.ReadLine()) != null) {
			try {
				Run(line);
			}
			catch (Exception e) {
				Console.WriteLine("error: " + e);
			}
		}
	}

	public static void Run(string line) {
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string argument = words.Length > 1 ? words[1].Trim() : "";
		float seconds;
		switch (words[0]) {
			case "":
				break;
			case "click":
				Click(argument);
				break;
			case "key":
				if (argument == "escape") {
					Engine.Press(KeyCode.Escape);
					Step();
				}
				else {
					Console.WriteLine("unknown key: " + argument);
				}
				break;
			case "wait":
				if (!float.TryParse(argument, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds)) {
					Console.WriteLine("wait takes seconds: " + argument);
					break;
				}
				for (int i = (int)Math.Round(seconds / FrameSeconds); i > 0 && !Engine.Quit; i--) {
					Engine.Frame(FrameSeconds);
				}
				break;
			case "aim":
				Aim(argument);
				break;
			case "state":
				State();
				break;
			default:
				Console.WriteLine("unknown command: " + words[0] + " (click NAME, key escape, wait SECONDS, aim NAME, state)");
				break;
		}
	}

	/// <summary>
	/// Clicks the visible control of that name, then runs a frame.
	/// </summary>
	static void Click(string name) {
		dfControl[] named = Engine.All<dfControl>().Where(c => c.name == name).ToArray();
		if (named.Length == 0) {
			Console.WriteLine("no control named " + name + " in " + Application.loadedLevelName);
		}
		else if ((named.FirstOrDefault(c => c.IsVisible) ?? named[0]).Click()) {
			Step();
		}
		else {
			Console.WriteLine(name + " is hidden or disabled and takes no click");
		}
	}

	/// <summary>
	/// One frame, and where it loaded another scene, that scene's first frame too.
	/// </summary>
	static void Step() {
		string scene = Application.loadedLevelName;
		Engine.Frame(FrameSeconds);
		if (Application.loadedLevelName != scene) {
			Engine.Frame(FrameSeconds);
		}
	}

	/// <summary>
	/// Turns the gun to face the named object.
	/// </summary>
	static void Aim(string name) {
		GameObject target = GameObject.Find(name);
		GameObject gun = GameObject.Find("M24_Gun");
		if (target == null || gun == null) {
			Console.WriteLine("no object named " + (target == null ? name : "M24_Gun") + " in " + Application.loadedLevelName);
			return;
		}
		Vector3 d = target.transform.position - gun.transform.position;
		double pitch = -Math.Asin(d.y / d.magnitude) * 180 / Math.PI;
		double yaw = Math.Atan2(d.x, d.z) * 180 / Math.PI;
		gun.transform.rotation = Quaternion.Euler(new Vector3((float)pitch, (float)yaw, 0));
	}

	static void State() {
		Console.WriteLine("scene " + Application.loadedLevelName + ", screen " + GameStatus.CurrentScreen);
		foreach (dfControl c in Engine.All<dfControl>().Where(c => c.IsVisible)) {
			string shows = c is dfLabel ? ((dfLabel)c).Text : c is dfRichTextLabel ? ((dfRichTextLabel)c).Text : c is dfButton ? ((dfButton)c).BackgroundSprite : null;
			Console.WriteLine("  " + c.name + (shows == null ? "" : ": " + shows) + (c.IsEnabled ? "" : " (disabled)"));
		}
		Console.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture,
			"level index {0}, mode {1}, deer {2}, required {3}, kills {4}, bullets {5} of {6}, time {7:F1} s of {8:F2} min, game over '{9}', unlocked level index {10}",
			GameStatus.CurrentLevelIndex, GameStatus.Difficulty, GameStatus.TotalDeers, GameStatus.RequiredDeers, GameStatus.Killed,
			GameStatus.UsedBullets, GameStatus.TotalBullets, GameStatus.TimeUsed, GameStatus.TimeAllowed, GameStatus.GameOver, GameStatus.UnlockedLevelIndex));
		foreach (DeerScript deer in Engine.All<DeerScript>()) {
			StateOfDeer(deer, deer.isDead);
		}
		foreach (MainMenuDeerScript deer in Engine.All<MainMenuDeerScript>()) {
			StateOfDeer(deer, deer.isDead);
		}
	}

	static void StateOfDeer(Component deer, bool dead) {
		Console.WriteLine("  " + deer.name + " at " + deer.transform.position + ", " + deer.GetComponent<Animation>().clip?.name + (dead ? ", dead" : ""));
	}
}
