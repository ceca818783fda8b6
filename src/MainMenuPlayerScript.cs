using UnityEngine;

public class MainMenuPlayerScript : MonoBehaviour {

	public dfPanel MainMenuPanel;
	public dfPanel VolumePanel;
	public dfPanel MoreGamePanel;
	public dfPanel LevelSelectionPanel;
	public dfPanel MissionBriefPanel;
	public dfPanel ExitPanel;
	
	public GameObject deer;
	
	# region Unity events
	
	private void Start() {		
		GameStatus.Resume();
		// Counts of the last round are cleared before a level is chosen.
		GameStatus.ResetBullet();
		GameStatus.ResetTime();
		GameStatus.ResetDeers();
		// Next and Replay on the game-over screen set LevelSelection before loading this scene, so
		// the player lands there.
		if(GameStatus.CurrentScreen == GameScreen.LevelSelection) {
			MainMenuPanel.IsVisible = false;
			LevelSelectionPanel.IsVisible = true;
			GameStatus.CurrentScreen = GameScreen.LevelSelection;
		}
		else {
			MainMenuPanel.IsVisible = true;
			GameStatus.CurrentScreen = GameScreen.MainMenu;			
		}		
		deer.GetComponent<MainMenuDeerScript>().IsMainMenu = true;
	}
	
	/// <summary>
	/// Play and Volume on the main menu open level selection and the volume panel.
	/// </summary>
	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
	{
		if(control.name == "PlayButton") {
			MainMenuPanel.IsVisible = false;
			LevelSelectionPanel.IsVisible = true;
			GameStatus.CurrentScreen = GameScreen.LevelSelection;
		}
		
		if(control.name == "VolumeButton") {
			MainMenuPanel.IsVisible = false;
			VolumePanel.IsVisible = true;
			GameStatus.CurrentScreen = GameScreen.Volume;
		}
	}
	
	// Catch the back button press of the Android device
	// GameStatus holds the state of the panels and are used to verify
	// which panel was visible when back button was pressed
	private void Update() 
	{		
		// Each screen's target is tested before the screen that leads to it, so one press moves
		// one step and never chains from MissionBrief to MainMenu in a frame. Exit has no branch,
		// so back does nothing there.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			
			if (GameStatus.CurrentScreen == GameScreen.MainMenu) 
			{				
				MainMenuPanel.IsVisible = false;
				ExitPanel.IsVisible = true;
				GameStatus.CurrentScreen = GameScreen.Exit;
			}
			
			if (GameStatus.CurrentScreen == GameScreen.Volume) 
			{				
				VolumePanel.IsVisible = false;
				MainMenuPanel.IsVisible = true;
				GameStatus.CurrentScreen = GameScreen.MainMenu;
			}
			
			if (GameStatus.CurrentScreen == GameScreen.LevelSelection) 
			{				
				LevelSelectionPanel.IsVisible = false;
				MainMenuPanel.IsVisible = true;
				GameStatus.CurrentScreen = GameScreen.MainMenu;
			}
			
			if (GameStatus.CurrentScreen == GameScreen.MissionBrief) 
			{				
				MissionBriefPanel.IsVisible = false;
				LevelSelectionPanel.IsVisible = true;
				GameStatus.CurrentScreen = GameScreen.LevelSelection;  
			}
		}
	}
	
	# endregion
	
}
