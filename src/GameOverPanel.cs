/*
 * Fills the game over panel's labels from GameStatus every frame while the panel is visible, so
 * values that change after the panel appears are still shown; the time rows apply only to the
 * timed modes and the bullet rows only to the bullet-limited modes.
 */
using UnityEngine;

public class GameOverPanel : MonoBehaviour {

	private dfPanel _panel;
	
	// Label components
	public dfRichTextLabel totalDeers;
	public dfRichTextLabel killed;
	public dfRichTextLabel totalTime;
	public dfRichTextLabel timeUsed;		
	public dfRichTextLabel numFired;
	public dfRichTextLabel totalBullets;
	public dfRichTextLabel usedBullets;	
		
	# region Unity events
	
	public void Start()
	{
		_panel = gameObject.GetComponent<dfPanel>();
		
	}
	
	public void Update() 
	{
		if (_panel.IsVisible)
		{
			totalDeers.Text = GameStatus.TotalDeers.ToString();
						
			killed.Text = GameStatus.Killed.ToString();
				
			if (GameStatus.Difficulty == DifficultyState.KillInTime ||
			   GameStatus.Difficulty == DifficultyState.KillInTimeUsingHeadshot) 
			{
				totalTime.IsVisible = true;
				// Casting truncates, so an allowed time of 3.7 minutes shows as "3 Minute(s)";
				// used time is divided by 60 first, so 150 seconds shows as "2 Minute(s)".
				totalTime.Text = ((int)GameStatus.TimeAllowed).ToString() + " Minute(s)";
				timeUsed.Text = ((int)(GameStatus.TimeUsed/60)).ToString() + " Minute(s)";
			}
			
			if (GameStatus.Difficulty == DifficultyState.KillWithBullets || 
				GameStatus.Difficulty == DifficultyState.KillWithBulletsUsingHeadshot) 
			{
				totalBullets.IsVisible = true;
				totalBullets.Text = GameStatus.TotalBullets.ToString();
				usedBullets.Text = GameStatus.UsedBullets.ToString();
			}	
							
		}
	}
	
	# endregion

}
