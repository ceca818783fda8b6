/*
 * A click pauses by zeroing the time scale and swaps this panel out for the pause panel.
 */
using UnityEngine;

public class PauseEvents : MonoBehaviour {
	public dfPanel thisPanel;
	public dfPanel pausePanel;

	public void OnClick (dfControl control, dfMouseEventArgs mouseEvent){
		Time.timeScale = 0;
		pausePanel.IsVisible = true;
		thisPanel.IsVisible = false;
		GameStatus.GamePaused = true;
	}

}
