/*
 * Writes the round's totals and times from GameStatus into the labels once, in Start, so later
 * changes to GameStatus are not shown; the minute values are truncated.
 */
using UnityEngine;

public class GameOverPanelEvents : MonoBehaviour {

	private dfPanel _panel;
	
	// Label components
	public dfLabel totalDeers;
	public dfLabel killed;
	public dfLabel totalTimeAllowed;
	public dfLabel timeUsed;		
	public dfLabel numFired;
			
	# region Unity events
	
	public void Start()
	{
		_panel = gameObject.GetComponent<dfPanel>();
		totalDeers.Text = GameStatus.TotalDeers.ToString();
		killed.Text = GameStatus.Killed.ToString();
		totalTimeAllowed.Text = ((int)GameStatus.TimeAllowed).ToString() + " Minute(s)";
		timeUsed.Text = ((int)(GameStatus.TimeUsed/60)).ToString() + " Minute(s)";
	}
	
	# endregion
	
}
