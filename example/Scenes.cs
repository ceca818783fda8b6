// The host's part: the objects of the two scenes, the scripts on them and the references between
// them, as the engine's scene files would hold them.
using System;
using UnityEngine;

public static class Scenes {

	public static void Register() {
		Engine.Scenes["MainMenu"] = MainMenu;
		Engine.Scenes["GamePlay"] = GamePlay;
	}

	static GameObject Child(string name, Component parent) {
		GameObject o = new GameObject(name);
		o.transform.parent = parent == null ? null : parent.transform;
		return o;
	}

	static T Control<T>(string name, Component parent, bool visible = true) where T : dfControl, new() {
		T control = Child(name, parent).AddComponent<T>();
		control.IsVisible = visible;
		return control;
	}

	static AnimationClip Clip(string name) {
		return new AnimationClip { name = name };
	}

	static GameObject Speaker(string name) {
		GameObject speaker = new GameObject(name);
		speaker.AddComponent<AudioSource>().clip = new AudioClip { name = "click" };
		return speaker;
	}

	static GameObject Animal(string name, Vector3 at) {
		GameObject deer = new GameObject(name);
		deer.tag = "prey";
		deer.transform.position = at;
		deer.AddComponent<Animation>();
		deer.AddComponent<Rigidbody>().isKinematic = true;
		deer.AddComponent<SphereCollider>().radius = 1;
		return deer;
	}

	static GameObject Tree(string name, Vector3 at) {
		GameObject tree = new GameObject(name);
		tree.tag = "tree";
		tree.transform.position = at;
		SphereCollider trunk = tree.AddComponent<SphereCollider>();
		trunk.isTrigger = true;
		trunk.radius = 4;
		return tree;
	}

	public static void MainMenu() {
		new GameObject("M24_Gun");
		GameObject deer = Animal("MenuDeer", new Vector3(0, 0, 40));
		MainMenuDeerScript animal = deer.AddComponent<MainMenuDeerScript>();
		animal.walk = Clip("walk");
		animal.run = Clip("run");
		animal.idle = Clip("idle");
		animal.death = Clip("death");

		GameObject root = new GameObject("UIRoot");
		root.AddComponent<MainMenuEventScript>().uiCamera = Speaker("UICamera");
		MainMenuPlayerScript menu = root.AddComponent<MainMenuPlayerScript>();
		LevelSelectionButtonEvents levels = root.AddComponent<LevelSelectionButtonEvents>();
		menu.deer = deer;
		menu.MainMenuPanel = Control<dfPanel>("MainMenuPanel", root.transform, false);
		Control<dfButton>("PlayButton", menu.MainMenuPanel);
		Control<dfButton>("VolumeButton", menu.MainMenuPanel);
		menu.VolumePanel = Control<dfPanel>("VolumePanel", root.transform, false);
		menu.MoreGamePanel = Control<dfPanel>("MoreGamePanel", root.transform, false);
		menu.LevelSelectionPanel = levels.LevelSelectionPanel = Control<dfPanel>("LevelSelectionPanel", root.transform, false);
		for (int i = 1; i <= 10; i++) {
			// Levels past the first are locked until level selection unlocks them.
			dfButton button = Control<dfButton>("Button" + i, levels.LevelSelectionPanel);
			button.BackgroundSprite = button.name;
			button.IsEnabled = i == 1;
			typeof(LevelSelectionButtonEvents).GetField(button.name).SetValue(levels, button);
		}
		menu.MissionBriefPanel = levels.MissionBriefPanel = Control<dfPanel>("MissionBriefPanel", root.transform, false);
		menu.MissionBriefPanel.gameObject.AddComponent<MissionBriefPanelEvents>().Brief = Control<dfRichTextLabel>("Brief", menu.MissionBriefPanel);
		Control<dfButton>("HuntButton", menu.MissionBriefPanel);
		levels.LoadingPanel = Control<dfPanel>("LoadingPanel", root.transform, false);
		Control<dfTextureSprite>("LoadingSprite", levels.LoadingPanel).gameObject.AddComponent<LoadingLevelPanel>();
		menu.ExitPanel = Control<dfPanel>("ExitPanel", root.transform, false);
		ExitPanelButtonClick exit = menu.ExitPanel.gameObject.AddComponent<ExitPanelButtonClick>();
		exit.ExitPanel = menu.ExitPanel;
		exit.MainMenuPanel = menu.MainMenuPanel;
		Control<dfButton>("YesButton", menu.ExitPanel);
		Control<dfButton>("NoButton", menu.ExitPanel);
		Control<dfButton>("RateUsButton", menu.ExitPanel);
	}

	public static void GamePlay() {
		GameObject gun = new GameObject("M24_Gun");
		gun.tag = "Player";
		gun.transform.position = new Vector3(0, 2, 0);
		SphereCollider reach = gun.AddComponent<SphereCollider>();
		reach.isTrigger = true;
		reach.radius = 1;
		Sniper sniper = gun.AddComponent<Sniper>();

		// Every third deer starts nearer than 30, the others farther than 50; each faces +z.
		for (int i = 0; i < GameStatus.TotalDeers; i++) {
			double angle = 2 * Math.PI * i / GameStatus.TotalDeers;
			float distance = i % 3 == 0 ? 25 : 60;
			Vector3 at = new Vector3((float)Math.Sin(angle) * distance, 0, (float)Math.Cos(angle) * distance);
			GameObject deer = Animal("Deer" + (i + 1), at);
			DeerScript animal = deer.AddComponent<DeerScript>();
			animal.walk = Clip("walk");
			animal.run = Clip("run");
			animal.idle = Clip("idle");
			animal.death = Clip("death");
			GameObject head = Child(deer.name + "Head", deer.transform);
			head.tag = "head";
			head.transform.position = at + new Vector3(0, 2, 1.2f);
			head.AddComponent<SphereCollider>();
		}
		Tree("Tree1", new Vector3(0, 0, 40));
		Tree("Tree2", new Vector3(-40, 0, 0));
		GameObject fireBall = Child("FireBall", gun.transform);
		fireBall.AddComponent<FireBall>().fireBall = fireBall;

		GameObject root = new GameObject("HudRoot");
		HudButtonClick hud = root.AddComponent<HudButtonClick>();
		hud.Player = sniper;
		hud.playerObject = Speaker("Music");
		hud.buttonAudioClip = new AudioClip { name = "click" };
		hud.HudPanel = sniper.HudPanel = Control<dfPanel>("HudPanel", root.transform);
		hud.PausePanel = Control<dfPanel>("PausePanel", root.transform, false);
		Control<dfButton>("ResumeButton", hud.PausePanel);
		Control<dfButton>("MenuButton", hud.PausePanel);
		Control<dfButton>("FireButton", hud.HudPanel);
		Control<dfButton>("ZoomButton", hud.HudPanel);
		PauseEvents pause = Control<dfButton>("PauseButton", hud.HudPanel).gameObject.AddComponent<PauseEvents>();
		pause.thisPanel = hud.HudPanel;
		pause.pausePanel = hud.PausePanel;
		Control<dfRichTextLabel>("Objective", hud.HudPanel).gameObject.AddComponent<ObjectiveEvents>();
		dfPanel outer = Control<dfPanel>("OuterPanel", hud.HudPanel);
		outer.gameObject.AddComponent<PanelEvents>().OuterPanel = outer;
		hud.DotSprite = sniper.DotSprite = Control<dfTextureSprite>("DotSprite", root.transform);
		hud.ZoomPanel = sniper.ZoomPanel = Control<dfPanel>("ZoomPanel", root.transform, false);

		// Apart from the HUD's root, so that its MenuButton does not reach HudButtonClick.
		dfPanel over = sniper.GameOverPanel = Control<dfPanel>("GameOverPanel", null, false);
		GameOverPanel live = over.gameObject.AddComponent<GameOverPanel>();
		live.totalDeers = Control<dfRichTextLabel>("TotalDeers", over);
		live.killed = Control<dfRichTextLabel>("Killed", over);
		live.totalTime = Control<dfRichTextLabel>("TotalTime", over, false);
		live.timeUsed = Control<dfRichTextLabel>("TimeUsed", over);
		live.totalBullets = Control<dfRichTextLabel>("TotalBullets", over, false);
		live.usedBullets = Control<dfRichTextLabel>("UsedBullets", over);
		GameOverPanelEvents atStart = over.gameObject.AddComponent<GameOverPanelEvents>();
		atStart.totalDeers = Control<dfLabel>("TotalDeersAtStart", over);
		atStart.killed = Control<dfLabel>("KilledAtStart", over);
		atStart.totalTimeAllowed = Control<dfLabel>("TimeAllowedAtStart", over);
		atStart.timeUsed = Control<dfLabel>("TimeUsedAtStart", over);
		GameOverPanelButtonClick buttons = over.gameObject.AddComponent<GameOverPanelButtonClick>();
		buttons.playerObject = Speaker("GameOverMusic");
		buttons.buttonAudioClip = new AudioClip { name = "click" };
		Control<dfButton>("MenuButton", over);
		Control<dfButton>("NextButton", over);
		Control<dfButton>("ReplayButton", over);
	}
}
