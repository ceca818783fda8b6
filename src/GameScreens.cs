/*
 * Holds the game's shared global state. GameScreen names the screens by string, and GameStatus
 * keeps the current screen, level, counters, limits and pause flag as static fields that any
 * script reads or writes directly. The level index selects per-level behaviour in other scripts
 * and the brief text here. A level's brief is correct only after its counts are set and
 * UpdateBrief rebuilds the texts, which GetCurrentBrief then returns.
 */
using UnityEngine;

public static class GameScreen{
	public static string MainMenu = "MainMenu";
	public static string Volume = "Volume";
	public static string MoreGame = "MoreGame";
	public static string LevelSelection = "LevelSelection";
	public static string MissionBrief = "MissionBrief";
	public static string Loading = "Loading";
	public static string Exit = "Exit";
	public static string GamePlay = "GamePlay";
	public static string Paused = "Paused";
	public static string GameOver = "GameOver";
}

public static class GameStatus{
	
	/// <summary>
	/// Starts on the main menu value; being a plain string, it can hold any value, not only the
	/// GameScreen names.
	/// </summary>
	public static string CurrentScreen = GameScreen.MainMenu;
	public static string MissionAccomplished = "Mission Accomplished";
	public static string MissionFailed = "Mission Failed";
	public static float Volume = 0.7f;
	/// <summary>
	/// Zero-based; the brief list has ten entries, so only indices 0 to 9 have a text.
	/// </summary>
	public static int CurrentLevelIndex = 0;
	public static int TotalDeers = 0;
	public static int RequiredDeers = 0;
	public static int Killed = 0;
	public static float TimeAllowed = 0.0f;
	public static float TimeUsed = 0.0f;
	public static int TotalBullets = 0;
	public static int UsedBullets = 0;
	
	public static string GameOver = string.Empty;
	
	/// <summary>
	/// Each entry's index matches a level index, read by GetCurrentBrief. Built once at class
	/// initialisation while the counts are still zero, so these texts read 0 until UpdateBrief runs.
	/// </summary>
	public static string[] DifficultyList = {
		"Kill "+ RequiredDeers.ToString()+ " ducks out of "+ TotalDeers.ToString() +" .", "Kill "+ RequiredDeers.ToString()+ " ducks out of "+ TotalDeers.ToString() +" ducks without zoom.", "Kill "+ RequiredDeers.ToString()+ " ducks out of "+ TotalDeers.ToString() +" ducks with zoom.", "Kill "+ RequiredDeers.ToString()+ " ducks out of "+ TotalDeers.ToString() +" ducks"+  " whileflying."
		,"Kill "+ RequiredDeers.ToString()+ " ducks out of "+ TotalDeers.ToString() +" ducks using headshot.", "Kill "+ RequiredDeers.ToString()+ " ducks out of "+ TotalDeers.ToString() +" ducks" + " in "+ TimeAllowed.ToString() + " minutes.", "Kill "+ RequiredDeers.ToString()+ " ducks out of "+ TotalDeers.ToString() +" ducks" + " with "+ TotalBullets.ToString()+ " bullets."
		,"Kill "+ RequiredDeers.ToString()+ " ducks out of "+ TotalDeers.ToString() +" ducks" + " with " + TotalBullets.ToString()+ " bullets using headshot."
		,"Kill "+ RequiredDeers.ToString()+ " ducks out of "+ TotalDeers.ToString() +" ducks" + " in "+ TimeAllowed.ToString() + " minutes using headshot."
		,"Kill "+ RequiredDeers.ToString()+ " ducks out of "+ TotalDeers.ToString() +" ducks" + " using heashot"
	};
	
	public static bool GameStarted = true;
	public static bool GamePaused = false;
	
	public static DifficultyState Difficulty = DifficultyState.Kill;
	
	public static int UnlockedLevelIndex = 0;
	
	public static bool LevelsToUnlock = false;
	
	public static void Pause(){
		// A zero time scale makes Time.deltaTime zero, which halts every movement scaled by it,
		// such as the animals' walking and the fireball's flight.
		Time.timeScale = 0;
		GamePaused = true;
	}
	
	public static void Resume(){
		// Restores normal speed by setting 1, not any earlier stored scale.
		Time.timeScale = 1;
		GamePaused = false;
	}
	
	public static void UpdateBrief(){
			// Rebuilds every text from the current counts; call it after setting the level's
			// counts, or the texts keep older values.
			DifficultyList[0] = "Kill "+ RequiredDeers.ToString()+ " ducks out of "+ TotalDeers.ToString() +" .";
			DifficultyList[1] = "Kill "+ RequiredDeers.ToString()+ " ducks out of "+ TotalDeers.ToString() +" ducks without zoom.";
			DifficultyList[2] = "Kill "+ RequiredDeers.ToString()+ " ducks out of "+ TotalDeers.ToString() +" ducks with zoom.";
			DifficultyList[3] = "Kill "+ RequiredDeers.ToString()+ " ducks out of "+ TotalDeers.ToString() +" ducks while flying.";
			DifficultyList[4] = "Kill "+ RequiredDeers.ToString()+ " ducks out of "+ TotalDeers.ToString() +" ducks using headshot.";
			// The cast truncates the allowed time, so 2.5 minutes reads as 2.
			DifficultyList[5] = "Kill "+ RequiredDeers.ToString()+ " ducks out of "+ TotalDeers.ToString() +" ducks in "+ ((int)TimeAllowed).ToString() + " minutes.";
			DifficultyList[6] = "Kill "+ RequiredDeers.ToString()+ " ducks out of "+ TotalDeers.ToString() +" ducks with "+ TotalBullets.ToString()+ " bullets.";
			DifficultyList[7] = "Kill "+ RequiredDeers.ToString()+ " ducks out of "+ TotalDeers.ToString() +" ducks with " + TotalBullets.ToString()+ " bullets using headshot.";
			DifficultyList[8] = "Kill "+ RequiredDeers.ToString()+ " ducks out of "+ TotalDeers.ToString() +" ducks in "+ ((int)TimeAllowed).ToString() + " minutes using headshot.";
			DifficultyList[9] = "Kill "+ RequiredDeers.ToString()+ " ducks out of "+ TotalDeers.ToString() +" ducks using heashot";
	}

	public static string GetCurrentBrief(){
		// Returns whatever UpdateBrief or the initializer last stored at this index.
		return DifficultyList[CurrentLevelIndex];
	}

	public static void ResetBullet(){
		// The three reset methods are independent: each clears only its own counters and leaves
		// the others and the brief texts unchanged.
		TotalBullets=0;
		UsedBullets=0;
	}

	public static void ResetTime(){
		TimeAllowed=0;
		TimeUsed=0;
	}

	public static void ResetDeers(){
		TotalDeers=0;
		RequiredDeers=0;
		Killed=0;
	}
}
