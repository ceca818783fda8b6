/*
 * These xUnit tests drive the game headlessly: typed text commands go through Host.Run, the engine
 * is stepped in fixed frames, and each test checks scene objects found by name along with the
 * static GameStatus fields. All tests share static state (GameStatus, Engine.Quit, Time.timeScale,
 * PlayerPrefs), so the assembly attribute turns off parallel runs. The constructor resets that
 * state before each test. The helpers then either open the main menu or jump straight into the
 * GamePlay scene with chosen level figures.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the example does, from fresh state in the main menu scene, and
/// types the example's commands.
/// </summary>
public class GameTests {

	/// <summary>
	/// xUnit builds a new instance for every test, so this reset runs before each one.
	/// Scenes.Register comes first so that Restart's Engine.Load can find the MainMenu scene.
	/// </summary>
	public GameTests() {
		Scenes.Register();
		// Each test gets a fresh, GUID-named preferences file, so levels saved as unlocked by one
		// test cannot leak into another.
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
		Time.timeScale = 1;
		Engine.Quit = false;
		GameStatus.CurrentScreen = GameScreen.MainMenu;
		GameStatus.CurrentLevelIndex = 0;
		GameStatus.UnlockedLevelIndex = 0;
		// An empty GameOver means the game has no result yet; the failure tests assert "" before
		// the losing move.
		GameStatus.GameOver = "";
		Restart();
	}

	/// <summary>
	/// After loading, one 0.02-second frame is run so the panels already match
	/// GameStatus.CurrentScreen before any assertion. The opening test relies on this when it sets
	/// LevelSelection and restarts.
	/// </summary>
	static void Restart() {
		Engine.Load("MainMenu");
		Engine.Frame(0.02f);
	}

	/// <summary>
	/// Types the commands and returns what they printed.
	/// </summary>
	static string Run(params string[] commands) {
		// Console output is captured only while the commands run. The finally block puts the real
		// writer back even when a command throws, so later tests print normally. All commands
		// write into one log, so a Contains check matches the output of any of them.
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		try {
			foreach (string command in commands) {
				Host.Run(command);
			}
		}
		finally {
			Console.SetOut(console);
		}
		return log.ToString();
	}

	/// <summary>
	/// Looks up a scene object by its name and returns its component of type T, such as Transform,
	/// Animation or a df control.
	/// </summary>
	static T Find<T>(string name) where T : class {
		return GameObject.Find(name).GetComponent<T>();
	}

	static bool Visible(string name) {
		return Find<dfControl>(name).IsVisible;
	}

	/// <summary>
	/// Returns the name of the current animation clip, which the tests compare to "walk", "run",
	/// "idle" and "death".
	/// </summary>
	static string Clip(string deer) {
		return Find<Animation>(deer).clip.name;
	}

	/// <summary>
	/// Sets the level figures and loads GamePlay directly, skipping the menus and the five-second
	/// loading wait. By default there are 8 deer and 4 must be killed.
	/// </summary>
	static void Hunt(int level, DifficultyState mode, int deer = 8, int required = 4) {
		GameStatus.CurrentLevelIndex = level;
		GameStatus.Difficulty = mode;
		GameStatus.TotalDeers = deer;
		GameStatus.RequiredDeers = required;
		Engine.Load("GamePlay");
		Engine.Frame(0.02f);
	}

	/// <summary>
	/// Pitches the gun to -80 degrees about x so that a shot hits nothing and only uses a bullet.
	/// </summary>
	static void AimAtTheSky() {
		Find<Transform>("M24_Gun").rotation = Quaternion.Euler(new Vector3(-80, 0, 0));
	}

	# region Main menu

	[Fact]
	public void Opening_ShowsTheMainMenu_OrLevelSelectionAfterNextOrReplay() {
		Assert.True(Visible("MainMenuPanel"));
		Assert.False(Visible("LevelSelectionPanel"));
		// Setting LevelSelection before a restart is how the Next and Replay buttons return the
		// player to level selection (see the game-over button test).
		GameStatus.CurrentScreen = GameScreen.LevelSelection;
		Restart();
		Assert.False(Visible("MainMenuPanel"));
		Assert.True(Visible("LevelSelectionPanel"));
	}

	[Fact]
	public void PlayAndVolume_OpenTheirPanels_AndTheBackKeyReturns() {
		Run("click PlayButton");
		Assert.True(Visible("LevelSelectionPanel"));
		Assert.Equal(GameScreen.LevelSelection, GameStatus.CurrentScreen);
		Run("key escape", "click VolumeButton");
		Assert.True(Visible("VolumePanel"));
		Assert.False(Visible("MainMenuPanel"));
		Assert.Equal(GameScreen.Volume, GameStatus.CurrentScreen);
		Run("key escape");
		Assert.True(Visible("MainMenuPanel"));
		Assert.False(Visible("VolumePanel"));
	}

	[Fact]
	public void BackKey_GoesOneScreenBackAPress() {
		// Escape steps back one screen per press: mission brief to level selection, then to the
		// main menu, then to the exit panel.
		Run("click PlayButton", "click Button1", "key escape");
		Assert.True(Visible("LevelSelectionPanel"));
		Assert.False(Visible("MissionBriefPanel"));
		Run("key escape");
		Assert.True(Visible("MainMenuPanel"));
		Run("key escape");
		Assert.True(Visible("ExitPanel"));
		Assert.False(Visible("MainMenuPanel"));
	}

	[Fact]
	public void ExitPanel_NoReturnsWithAnAd_RateUsOpensTheStore_YesQuits() {
		Run("key escape");
		string log = Run("click NoButton");
		Assert.True(Visible("MainMenuPanel"));
		Assert.False(Visible("ExitPanel"));
		Assert.Equal(GameScreen.MainMenu, GameStatus.CurrentScreen);
		Assert.Contains("AdMob: show interstitial", log);
		// The Rate Us output is caught because Run returns what both commands printed.
		Assert.Contains("open URL https://play.google.com/", Run("key escape", "click RateUsButton"));
		Assert.False(Engine.Quit);
		Run("click YesButton");
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void MenuClick_PlaysTheClickSound() {
		Assert.Contains("sound: click", Run("click VolumeButton"));
	}

	[Fact]
	public void LevelSelection_UnlocksUpToTheUnlockedLevelOnce_AndALevelSetsItsFigures() {
		// Button numbers start at 1 while indices start at 0, so index 2 enables Button3 with
		// sprite "Button33" and leaves Button4 disabled. The panel is opened twice to check that
		// unlocking holds when the panel is shown again.
		GameStatus.UnlockedLevelIndex = 2;
		Run("click PlayButton", "key escape", "click PlayButton");
		Assert.Equal("Button33", Find<dfButton>("Button3").BackgroundSprite);
		Assert.True(Find<dfButton>("Button3").IsEnabled);
		Assert.False(Find<dfButton>("Button4").IsEnabled);
		Assert.Contains("takes no click", Run("click Button4"));
		Assert.Contains("AdMob: show interstitial", Run("click Button3"));
		Assert.Equal(2, GameStatus.CurrentLevelIndex);
		Assert.Equal(DifficultyState.KillWithZoom, GameStatus.Difficulty);
		Assert.InRange(GameStatus.TotalDeers, 8, 9);
		Assert.Equal(6, GameStatus.RequiredDeers);
		Assert.True(Visible("MissionBriefPanel"));
	}

	[Fact]
	public void MissionBrief_TellsTheChosenLevel_AndTheHudShowsItToo() {
		// Index 9 unlocks every button. Button7 picks index 6, whose brief asks for 7 kills and
		// reads its totals from GameStatus.
		GameStatus.UnlockedLevelIndex = 9;
		Run("click PlayButton", "click Button7");
		string brief = Find<dfRichTextLabel>("Brief").Text;
		Assert.Equal("Kill 7 ducks out of " + GameStatus.TotalDeers + " ducks with " + GameStatus.TotalBullets + " bullets.", brief);
		// The HUD objective is checked only after the 5.1-second loading wait has brought up
		// GamePlay.
		Run("click HuntButton", "wait 5.1");
		Assert.Equal(brief, Find<dfRichTextLabel>("Objective").Text);
	}

	[Fact]
	public void Hunt_SpinsTheLoadingSprite_ThenLoadsTheGameAfterFiveSeconds() {
		// Loading time adds up as 1 + 3.9 = 4.9 seconds, still in MainMenu, then + 0.2 = 5.1
		// seconds, in GamePlay. So the switch happens at five seconds.
		Run("click PlayButton", "click Button1", "click HuntButton", "wait 1");
		Assert.True(Visible("LoadingSprite"));
		Assert.NotEqual(0, Find<Transform>("LoadingSprite").localEulerAngles.z);
		Run("wait 3.9");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Run("wait 0.2");
		Assert.Equal("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void MenuDeer_Walks_FleesNearTheGun_CalmsFar_TurnsOnContact() {
		// The menu deer runs at z 20 and walks again at z 60, so its flee distance lies between
		// those. A trigger collider tagged "tree" placed on the deer turns it to 180 degrees
		// within one frame.
		Transform deer = Find<Transform>("MenuDeer");
		Run("wait 0.1");
		Assert.Equal("walk", Clip("MenuDeer"));
		Assert.True(deer.position.z > 40);
		deer.position = new Vector3(0, 0, 20);
		Run("wait 0.1");
		Assert.Equal("run", Clip("MenuDeer"));
		deer.position = new Vector3(0, 0, 60);
		Run("wait 0.1");
		Assert.Equal("walk", Clip("MenuDeer"));
		GameObject rock = new GameObject("Rock");
		rock.tag = "tree";
		rock.AddComponent<SphereCollider>().isTrigger = true;
		rock.transform.position = deer.position;
		Run("wait 0.02");
		Assert.Equal(180, deer.localEulerAngles.y, 0);
	}

	# endregion

	# region Game

	[Fact]
	public void Fire_KillsTheDeerItHits_AndAMissOnlyUsesABullet() {
		Hunt(0, DifficultyState.Kill);
		Run("aim Deer2", "click FireButton");
		Assert.Equal(1, GameStatus.Killed);
		Assert.Equal(1, GameStatus.UsedBullets);
		Assert.True(Find<DeerScript>("Deer2").isDead);
		Assert.Equal("death", Clip("Deer2"));
		Run("wait 4.9");
		Assert.NotNull(GameObject.Find("Deer2"));
		Run("wait 0.2");
		Assert.Null(GameObject.Find("Deer2"));
		AimAtTheSky();
		Run("click FireButton");
		Assert.Equal(1, GameStatus.Killed);
		Assert.Equal(2, GameStatus.UsedBullets);
	}

	/// <summary>
	/// Each row pairs a mode and a target with the expected kill count. A head target counts only
	/// in headshot mode, zoom is required in KillWithZoom and forbids a kill in KillWithoutZoom,
	/// and in KillWhileRunning Deer2, which is not yet running after 0.1 seconds, is not counted.
	/// </summary>
	[Theory]
	[InlineData(DifficultyState.KillWithoutZoom, true, "Deer2", 0)]
	[InlineData(DifficultyState.KillWithZoom, false, "Deer2", 0)]
	[InlineData(DifficultyState.KillWithZoom, true, "Deer2", 1)]
	[InlineData(DifficultyState.KillWhileRunning, false, "Deer2", 0)]
	[InlineData(DifficultyState.KillWhileRunning, false, "Deer1", 1)]
	[InlineData(DifficultyState.KillUsingHeadshot, false, "Deer2", 0)]
	[InlineData(DifficultyState.KillUsingHeadshot, false, "Deer2Head", 1)]
	public void Fire_CountsAKillOnlyAsTheModeAllows(DifficultyState mode, bool zoom, string target, int kills) {
		Hunt(0, mode);
		// Deer1 starts nearer than 30 and runs.
		Run("wait 0.1", "aim " + target);
		if (zoom) {
			Run("click ZoomButton");
		}
		Run("click FireButton");
		Assert.Equal(kills, GameStatus.Killed);
		// The hit deer dies even when the mode does not count the kill. "Head" is removed so that
		// Deer2Head checks Deer2.
		Assert.True(Find<DeerScript>(target.Replace("Head", "")).isDead);
	}

	[Fact]
	public void Zoom_ShowsTheZoomPanelAndHidesTheDot_ThenBack() {
		Hunt(0, DifficultyState.Kill);
		Run("click ZoomButton");
		Assert.True(Visible("ZoomPanel"));
		Assert.False(Visible("DotSprite"));
		Run("click ZoomButton");
		Assert.False(Visible("ZoomPanel"));
		Assert.True(Visible("DotSprite"));
	}

	[Fact]
	public void Pause_StopsTime_ResumeRestartsIt_MenuLeaves() {
		Hunt(0, DifficultyState.Kill);
		Run("click PauseButton");
		// While paused, a one-second wait leaves TimeUsed unchanged. After Resume, the same wait
		// adds more than 0.9.
		float used = GameStatus.TimeUsed;
		Run("wait 1");
		Assert.Equal(used, GameStatus.TimeUsed);
		Assert.True(Visible("PausePanel"));
		Assert.False(Visible("HudPanel"));
		Run("click ResumeButton", "wait 1");
		Assert.True(GameStatus.TimeUsed > used + 0.9f);
		Assert.True(Visible("HudPanel"));
		Run("click PauseButton", "click MenuButton");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void TimedLevel_FailsWhenItsMinutesRunOut() {
		// TimeAllowed is in minutes: 0.05 × 60 = 3 seconds. At 2.9 seconds there is no result yet,
		// and at 3.1 seconds the mission has failed.
		GameStatus.TimeAllowed = 0.05f;
		Hunt(5, DifficultyState.KillInTime);
		Run("wait 2.9");
		Assert.Equal("", GameStatus.GameOver);
		Run("wait 0.2");
		Assert.Equal(GameStatus.MissionFailed, GameStatus.GameOver);
		Assert.Equal(GameScreen.GameOver, GameStatus.CurrentScreen);
		Assert.True(Visible("GameOverPanel"));
		Assert.False(Visible("HudPanel"));
	}

	[Fact]
	public void BulletLevel_FailsWhenItsBulletsRunOut() {
		// With two bullets, the first miss leaves the game running and the second ends it as
		// failed.
		GameStatus.TotalBullets = 2;
		Hunt(6, DifficultyState.KillWithBullets);
		AimAtTheSky();
		Run("click FireButton");
		Assert.Equal("", GameStatus.GameOver);
		Run("click FireButton");
		Assert.Equal(GameStatus.MissionFailed, GameStatus.GameOver);
	}

	[Fact]
	public void Mission_FailsWhenTooFewDeerAreLeft() {
		// KillWithZoom without zoom kills Deer2 without counting it. That leaves 2 live deer
		// against 3 required, so the mission fails at once.
		Hunt(2, DifficultyState.KillWithZoom, 3, 3);
		Run("wait 0.1");
		Assert.Equal("", GameStatus.GameOver);
		Run("aim Deer2", "click FireButton");
		Assert.Equal(GameStatus.MissionFailed, GameStatus.GameOver);
	}

	/// <summary>
	/// Rows show the unlock rule: winning level 0 from 0 raises the unlocked index to 1, winning
	/// level 9 stays at 9, and an index of 5 is never lowered by winning level 0.
	/// </summary>
	[Theory]
	[InlineData(0, 0, 1)]
	[InlineData(9, 0, 9)]
	[InlineData(0, 5, 5)]
	public void WinningALevel_ShowsTheFigures_AndUnlocksTheNextUpToNine(int level, int unlocked, int expected) {
		GameStatus.UnlockedLevelIndex = unlocked;
		Hunt(level, DifficultyState.Kill, 8, 1);
		Run("aim Deer2", "click FireButton");
		Assert.Equal(GameStatus.MissionAccomplished, GameStatus.GameOver);
		Assert.Equal(expected, GameStatus.UnlockedLevelIndex);
		Assert.Equal("1", Find<dfRichTextLabel>("Killed").Text);
		Assert.True(Visible("GameOverPanel"));
	}

	[Fact]
	public void GameOverPanel_PrintsTheWholeMinutesAllowed() {
		// 3.7 minutes are printed as 3, so the fraction is dropped.
		GameStatus.TimeAllowed = 3.7f;
		Hunt(5, DifficultyState.KillInTime);
		Assert.Equal("3 Minute(s)", Find<dfLabel>("TimeAllowedAtStart").Text);
	}

	[Fact]
	public void GameOverButtons_MenuOpensTheMainMenu_NextAndReplayLevelSelection() {
		Hunt(0, DifficultyState.Kill, 8, 1);
		Run("aim Deer2", "click FireButton", "click MenuButton");
		Assert.True(Visible("MainMenuPanel"));
		foreach (string button in new[] { "NextButton", "ReplayButton" }) {
			Hunt(0, DifficultyState.Kill, 8, 1);
			Run("aim Deer2", "click FireButton", "click " + button);
			Assert.True(Visible("LevelSelectionPanel"));
			Assert.False(Visible("MainMenuPanel"));
		}
	}

	[Fact]
	public void UnlockedLevels_StayUnlockedWhenTheGameStartsAgain() {
		Hunt(0, DifficultyState.Kill, 8, 1);
		Run("aim Deer2", "click FireButton", "click NextButton");
		// A new run: only what PlayerPrefs saved is kept.
		GameStatus.UnlockedLevelIndex = 0;
		GameStatus.CurrentScreen = GameScreen.MainMenu;
		PlayerPrefs.FilePath = PlayerPrefs.FilePath;
		// UnlockedLevelIndex was zeroed above, so Button2 being enabled with sprite "Button22"
		// after the restart can only come from the saved preferences file.
		Restart();
		Run("click PlayButton");
		Assert.Equal("Button22", Find<dfButton>("Button2").BackgroundSprite);
		Assert.True(Find<dfButton>("Button2").IsEnabled);
	}

	[Fact]
	public void ASecondBulletLevel_StartsFromNoBulletsUsed() {
		GameStatus.UnlockedLevelIndex = 9;
		// Choosing Button8 after leaving a level played through Button7 resets UsedBullets to 0 at
		// the level choice, before Hunt is clicked.
		Run("click PlayButton", "click Button7", "click HuntButton", "wait 5.1", "click FireButton");
		Assert.Equal(1, GameStatus.UsedBullets);
		Run("click PauseButton", "click MenuButton", "click PlayButton", "click Button8");
		Assert.Equal(0, GameStatus.UsedBullets);
	}

	[Fact]
	public void Deer_WalksThenIdles_FleesNearTheGunAtHeightThree_CalmsFar() {
		Hunt(0, DifficultyState.Kill);
		Transform deer = Find<Transform>("Deer2");
		float z = deer.position.z;
		Run("wait 1");
		Assert.Equal("walk", Clip("Deer2"));
		Assert.True(deer.position.z > z + 1.5f);
		bool idled = false;
		for (int second = 0; second < 20; second++) {
			Run("wait 1");
			idled |= Clip("Deer2") == "idle";
		}
		Assert.True(idled);
		deer.position = new Vector3(20, 0, 0);
		Run("wait 0.1");
		Assert.Equal("run", Clip("Deer2"));
		Assert.Equal(3, deer.position.y);
		deer.position = new Vector3(100, 0, 0);
		Run("wait 0.1");
		Assert.NotEqual("run", Clip("Deer2"));
		Assert.Equal(0, deer.position.y);
	}

	[Fact]
	public void Deer_TurnsOnATree_AndOnLevelFourFleesUnlessTouchingSomething() {
		// Index 3 is level four. The deer runs after 0.1 seconds, turns to 180 degrees in the
		// first frame on Tree2, and walks in the next frame while it touches the tree.
		Hunt(3, DifficultyState.KillWhileRunning);
		Transform deer = Find<Transform>("Deer2");
		Run("wait 0.1");
		Assert.Equal("run", Clip("Deer2"));
		deer.position = GameObject.Find("Tree2").transform.position;
		Run("wait 0.02");
		Assert.Equal(180, deer.localEulerAngles.y, 0);
		Run("wait 0.02");
		Assert.Equal("walk", Clip("Deer2"));
	}

	[Fact]
	public void FireBall_FliesForwardAtSixtyASecond_DetachedFromTheGun() {
		Hunt(0, DifficultyState.Kill);
		Transform ball = Find<Transform>("FireBall");
		Assert.Null(ball.parent);
		float z = ball.position.z;
		Run("aim Deer3", "wait 1");
		Assert.Equal(z + 60, ball.position.z, 1);
		Assert.Equal(0, ball.position.x, 1);
	}

	[Theory]
	[InlineData(0, 236)]
	[InlineData(5, 0)]
	public void ObjectivePanel_IsSizedPerLevel(int level, float width) {
		Hunt(level, DifficultyState.Kill);
		Assert.Equal(width, Find<dfPanel>("OuterPanel").Width);
	}

	# endregion

	# region Tweens

	/// <summary>
	/// Builds an object that tweens its own position from start to end. Play is left to the caller.
	/// </summary>
	static dfTweenVector3 Tween(Vector3 start, Vector3 end) {
		GameObject tweened = new GameObject("Tweened");
		dfTweenVector3 tween = tweened.AddComponent<dfTweenVector3>();
		tween.Target = tweened.transform;
		tween.MemberName = "position";
		tween.StartValue = start;
		tween.EndValue = end;
		return tween;
	}

	[Fact]
	public void Tween_ReachesTheMidpointHalfwayAndTheEndAtItsLength_StopLeavesIt_ResetRestores() {
		dfTweenVector3 tween = Tween(new Vector3(0, 0, 0), new Vector3(10, 20, 0));
		tween.Play();
		Run("wait 0.5");
		Assert.Equal(5, tween.transform.position.x, 3);
		Assert.Equal(10, tween.transform.position.y, 3);
		Run("wait 0.52");
		Assert.Equal(20, tween.transform.position.y, 3);
		Assert.False(tween.IsPlaying);
		tween.Play();
		Run("wait 0.5");
		tween.Stop();
		Run("wait 0.5");
		Assert.Equal(10, tween.transform.position.y, 3);
		tween.Reset();
		Assert.Equal(0, tween.transform.position.y);
	}

	[Fact]
	public void Tween_EndRelativeToTheStart_GoesThroughOffset() {
		// With EndIsOffset the end is start plus end: 2 + 10 = 12 on x.
		dfTweenVector3 tween = Tween(new Vector3(2, 0, 0), new Vector3(10, 0, 0));
		tween.EndIsOffset = true;
		tween.Play();
		Run("wait 1");
		Assert.Equal(12, tween.transform.position.x, 3);
	}

	[Fact]
	public void TweenRotation_TurnsTheShortWayRound() {
		GameObject turned = new GameObject("Turned");
		dfTweenRotation tween = turned.AddComponent<dfTweenRotation>();
		tween.Target = turned.transform;
		tween.MemberName = "rotation";
		tween.StartValue = Quaternion.Euler(new Vector3(0, 350, 0));
		tween.EndValue = Quaternion.Euler(new Vector3(0, 10, 0));
		tween.Play();
		Run("wait 0.3");
		Assert.Equal(356, turned.transform.localEulerAngles.y, 1);
	}

	# endregion

}
