/*
 * Drives the level selection and mission brief panels. Start gathers the ten buttons into a list
 * indexed by level, merges the unlock progress saved in PlayerPrefs into GameStatus and raises the
 * LevelsToUnlock flag. The next Update while the panel is visible swaps the sprite of each
 * unlocked button and enables it, then clears the flag so this runs only once. A click on a level
 * button sets the level index, mode and random targets in GameStatus and switches to the mission
 * brief; the Hunt button then shows the loading panel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LevelSelectionButtonEvents : MonoBehaviour {

	public dfPanel LevelSelectionPanel;
	public dfPanel MissionBriefPanel;
	public dfPanel LoadingPanel;
	
	public dfButton Button1;
	public dfButton Button2;
	public dfButton Button3;
	public dfButton Button4;
	public dfButton Button5;
	public dfButton Button6;
	public dfButton Button7;
	public dfButton Button8;
	public dfButton Button9;
	public dfButton Button10;
	
	/// <summary>
	/// A button's position in this list equals the level index that OnClick assigns to it, so
	/// ButtonList[0] is Button1 and level 0.
	/// </summary>
	private List<dfButton> ButtonList = new List<dfButton>();
	
	public void Start()
	{
		Debug.Log(ButtonList.Count);
		// The list is filled only while empty, so if Start runs again the ten buttons are not
		// appended a second time.
		if (ButtonList.Count <= 0)
		{
			ButtonList.Add(Button1);			
			ButtonList.Add(Button2);			
			ButtonList.Add(Button3);			
			ButtonList.Add(Button4);			
			ButtonList.Add(Button5);			
			ButtonList.Add(Button6);			
			ButtonList.Add(Button7);			
			ButtonList.Add(Button8);			
			ButtonList.Add(Button9);
			ButtonList.Add(Button10);
		}
		
		// Levels unlocked in an earlier run, saved by the game over panel's Next button.
		int savedLevelIndex = PlayerPrefs.GetInt("UnlockedLevelIndex", 0);
		// Keeping the larger value stops an older saved index from lowering progress made in this
		// session.
		if (savedLevelIndex > GameStatus.UnlockedLevelIndex)
		{
			GameStatus.UnlockedLevelIndex = savedLevelIndex;
		}
		
		// Requests the sprite update in Update, which clears the flag after one pass.
		GameStatus.LevelsToUnlock = true;
	}
	
	public void Update()
	{
		// All three conditions must hold: nothing happens while the panel is hidden, while no
		// level past the first is unlocked, or after the flag has been cleared.
		if (LevelSelectionPanel.IsVisible && (GameStatus.UnlockedLevelIndex > 0) && GameStatus.LevelsToUnlock)
		{
			// Walks from the unlocked index down to 1, so index 0 (Button1) is never changed here;
			// with an index of 2, ButtonList[2] and ButtonList[1] are updated.
			for(int i = GameStatus.UnlockedLevelIndex; i > 0 ; i--) {
				dfButton currentButton = ButtonList[i];
				if(currentButton != null) {
					string sprite = currentButton.BackgroundSprite;
					string levelNumber = null;
					// The level number is the sprite name's last character, or its last two
					// characters for "Button10"; a sprite named "Button3" becomes "Button33".
					if(sprite == "Button10") 
					{
						levelNumber = sprite.Substring(sprite.Length-2,2);
					} 
					else 
					{
						levelNumber = sprite.Substring(sprite.Length-1, 1);
					}
					// Appending on a later pass would add another digit, which is why the
					// LevelsToUnlock flag limits this loop to one run.
					string unlockedSprite = sprite + levelNumber;
					Debug.Log(unlockedSprite);
					currentButton.BackgroundSprite = unlockedSprite; // Modify background sprite
					currentButton.Enable(); // Enable currentButton
				}
			}
			
			GameStatus.LevelsToUnlock = false;
		}
	}
	
	// Event handler 
	// Show MissionBrief panel and make LevelSelectionPanel invisible
	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
	{
		if(control.name == "Button1") 
		{
			// Show ads
			AdmobAd.Instance().ShowInterstitialAd();
			AdmobAd.Instance().LoadInterstitialAd(true);
			GameStatus.CurrentLevelIndex = 0;
			GameStatus.Difficulty = DifficultyState.Kill;
			// Random.Range with int arguments excludes the maximum, so this gives 8 or 9 deer, and
			// the (4,5) range below always gives 4 required.
			GameStatus.TotalDeers = UnityEngine.Random.Range(8, 10);
			GameStatus.RequiredDeers = UnityEngine.Random.Range(4,5);
			GameStatus.Killed = 0;
			LevelSelectionPanel.IsVisible = false;
			// Every level branch repeats the same ad calls, Killed reset and panel swap; only the
			// index, the mode and the random ranges differ.
			MissionBriefPanel.IsVisible  = true;
			GameStatus.CurrentScreen = GameScreen.MissionBrief;			
		}
		
		if (control.name == "Button2") 
		{
			// Show ads
			AdmobAd.Instance().ShowInterstitialAd();
			AdmobAd.Instance().LoadInterstitialAd(true);
			GameStatus.CurrentLevelIndex = 1;
			GameStatus.Difficulty = DifficultyState.KillWithoutZoom;
			GameStatus.TotalDeers = UnityEngine.Random.Range(8, 10);
			GameStatus.RequiredDeers = UnityEngine.Random.Range(5,6);
			GameStatus.Killed = 0;
			LevelSelectionPanel.IsVisible = false;
			MissionBriefPanel.IsVisible  = true;
			GameStatus.CurrentScreen = GameScreen.MissionBrief;			
			
		}
		
		if (control.name == "Button3") 
		{
			// Show ads
			AdmobAd.Instance().ShowInterstitialAd();
			AdmobAd.Instance().LoadInterstitialAd(true);
			GameStatus.CurrentLevelIndex = 2;
			GameStatus.Difficulty = DifficultyState.KillWithZoom;
			GameStatus.TotalDeers = UnityEngine.Random.Range(8, 10);
			GameStatus.RequiredDeers = UnityEngine.Random.Range(6,7);
			GameStatus.Killed = 0;
			LevelSelectionPanel.IsVisible = false;
			MissionBriefPanel.IsVisible  = true;
			GameStatus.CurrentScreen = GameScreen.MissionBrief;			
		}
		
		if (control.name == "Button4") 
		{
			// Show ads
			AdmobAd.Instance().ShowInterstitialAd();
			AdmobAd.Instance().LoadInterstitialAd(true);
			GameStatus.CurrentLevelIndex = 3;
			GameStatus.Difficulty = DifficultyState.KillWhileRunning;
			GameStatus.TotalDeers = UnityEngine.Random.Range(8, 10);
			GameStatus.RequiredDeers = UnityEngine.Random.Range(5,6);
			GameStatus.Killed = 0;
			LevelSelectionPanel.IsVisible = false;
			MissionBriefPanel.IsVisible  = true;
			GameStatus.CurrentScreen = GameScreen.MissionBrief;			
		}
		
		if (control.name == "Button5") 
		{
			// Show ads
			AdmobAd.Instance().ShowInterstitialAd();
			AdmobAd.Instance().LoadInterstitialAd(true);
			GameStatus.CurrentLevelIndex = 4;
			GameStatus.Difficulty = DifficultyState.KillUsingHeadshot;
			GameStatus.TotalDeers = UnityEngine.Random.Range(8, 10);
			GameStatus.RequiredDeers = UnityEngine.Random.Range(3,4);
			GameStatus.Killed = 0;
			LevelSelectionPanel.IsVisible = false;
			MissionBriefPanel.IsVisible  = true;
			GameStatus.CurrentScreen = GameScreen.MissionBrief;			
		}
		
		if (control.name == "Button6") 
		{
			// Show ads
			AdmobAd.Instance().ShowInterstitialAd();
			AdmobAd.Instance().LoadInterstitialAd(true);
			GameStatus.CurrentLevelIndex = 5;
			GameStatus.Difficulty = DifficultyState.KillInTime;
			GameStatus.TotalDeers = UnityEngine.Random.Range(8, 10);
			GameStatus.RequiredDeers = UnityEngine.Random.Range(6,7);
			GameStatus.Killed = 0;
			// The float overload includes both ends, so the allowed time is any value from 3 to 4,
			// which the game over panel shows truncated to whole minutes.
			GameStatus.TimeAllowed = UnityEngine.Random.Range(3f, 4f);
			LevelSelectionPanel.IsVisible = false;
			MissionBriefPanel.IsVisible  = true;
			GameStatus.CurrentScreen = GameScreen.MissionBrief;			
		}
		
		if (control.name == "Button7") 
		{
			// Show ads
			AdmobAd.Instance().ShowInterstitialAd();
			AdmobAd.Instance().LoadInterstitialAd(true);
			GameStatus.CurrentLevelIndex = 6;
			GameStatus.Difficulty = DifficultyState.KillWithBullets;
			GameStatus.TotalDeers = UnityEngine.Random.Range(8, 10);
			GameStatus.RequiredDeers = UnityEngine.Random.Range(7,8);
			GameStatus.Killed = 0;
			// Gives 10, 11 or 12 bullets.
			GameStatus.TotalBullets = UnityEngine.Random.Range(10, 13);
			LevelSelectionPanel.IsVisible = false;
			MissionBriefPanel.IsVisible  = true;
			GameStatus.CurrentScreen = GameScreen.MissionBrief;						
		}
		
		if (control.name == "Button8") 
		{
			// Show ads
			AdmobAd.Instance().ShowInterstitialAd();
			AdmobAd.Instance().LoadInterstitialAd(true);
			GameStatus.CurrentLevelIndex = 7;
			GameStatus.Difficulty = DifficultyState.KillWithBulletsUsingHeadshot;
			GameStatus.TotalDeers = UnityEngine.Random.Range(8, 10);
			GameStatus.RequiredDeers = UnityEngine.Random.Range(4,5);
			GameStatus.Killed = 0;
			GameStatus.TotalBullets = UnityEngine.Random.Range(10, 13);
			LevelSelectionPanel.IsVisible = false;
			MissionBriefPanel.IsVisible  = true;
			GameStatus.CurrentScreen = GameScreen.MissionBrief;			
		}
		
		if (control.name == "Button9") 
		{
			// Show ads
			AdmobAd.Instance().ShowInterstitialAd();
			AdmobAd.Instance().LoadInterstitialAd(true);
			GameStatus.CurrentLevelIndex = 8;
			GameStatus.Difficulty = DifficultyState.KillInTimeUsingHeadshot;
			// This level uses a larger herd: 17, 18 or 19 deer, with 7 required.
			GameStatus.TotalDeers = UnityEngine.Random.Range(17, 20);
			GameStatus.RequiredDeers = UnityEngine.Random.Range(7,8);
			GameStatus.Killed = 0;
			GameStatus.TimeAllowed = UnityEngine.Random.Range(3f, 4f);
			LevelSelectionPanel.IsVisible = false;
			MissionBriefPanel.IsVisible  = true;
			GameStatus.CurrentScreen = GameScreen.MissionBrief;			
		}
		
		if (control.name == "Button10") 
		{
			// Show ads
			AdmobAd.Instance().ShowInterstitialAd();
			AdmobAd.Instance().LoadInterstitialAd(true);
			GameStatus.CurrentLevelIndex = 9;
			GameStatus.Difficulty = DifficultyState.KillUsingHeadshotConstraint;
			// Gives 18 or 19 deer, with 10 or 11 required.
			GameStatus.TotalDeers = UnityEngine.Random.Range(18, 20);
			GameStatus.RequiredDeers = UnityEngine.Random.Range(10,12);
			GameStatus.Killed = 0;
			LevelSelectionPanel.IsVisible = false;
			MissionBriefPanel.IsVisible  = true;
			GameStatus.CurrentScreen = GameScreen.MissionBrief;			
		}
		
		// Hunt keeps the GameStatus values set by the preceding level button, swaps the brief for
		// the loading panel and marks the Loading screen.
		if (control.name == "HuntButton") {		
			LoadingPanel.IsVisible = true;
			MissionBriefPanel.IsVisible  = false;			
			GameStatus.CurrentScreen = GameScreen.Loading;
		}
	}
	
}
