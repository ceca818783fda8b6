/*
 * Each frame sizes the outer panel to 236 by 109 when the current level index is 0 to 4 or 9;
 * other indices leave its size as it was.
 */
using UnityEngine;

public class PanelEvents : MonoBehaviour {
	public dfPanel OuterPanel;

	// Update is called once per frame
	void Update () {
		if(GameStatus.CurrentLevelIndex == 0){
			OuterPanel.Width = 236;
			OuterPanel.Height = 109;
		}
		if(GameStatus.CurrentLevelIndex == 1){
			OuterPanel.Width = 236;
			OuterPanel.Height = 109;
		}
		if(GameStatus.CurrentLevelIndex == 2){
			OuterPanel.Width = 236;
			OuterPanel.Height = 109;
		}
		if(GameStatus.CurrentLevelIndex == 3){
			OuterPanel.Width = 236;
			OuterPanel.Height = 109;
		}
		if(GameStatus.CurrentLevelIndex == 4){
			OuterPanel.Width = 236;
			OuterPanel.Height = 109;
		}
		if(GameStatus.CurrentLevelIndex == 9){
			OuterPanel.Width = 236;
			OuterPanel.Height = 109;
		}
	}
}
