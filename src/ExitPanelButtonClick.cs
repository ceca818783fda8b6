/*
 * Handles clicks on the exit confirmation panel: Yes quits the application, No returns to the main
 * menu panel and records MainMenu as the current screen, and Rate Us opens a fixed web link.
 */
using UnityEngine;

public class ExitPanelButtonClick : MonoBehaviour {

	public dfPanel ExitPanel;
	public dfPanel MainMenuPanel;

	# region Unity events
	
	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
	{
		if(control.name == "YesButton") {
			Application.Quit();
		}
		
		if(control.name == "NoButton") {
			ExitPanel.IsVisible = false;
			MainMenuPanel.IsVisible = true;
			GameStatus.CurrentScreen = GameScreen.MainMenu;	
			AdmobAd.Instance().ShowInterstitialAd();
			AdmobAd.Instance().LoadInterstitialAd(true);
		}
		
		if(control.name == "RateUsButton") {
			Application.OpenURL("https://play.google.com/store/apps/developer?id=com.example.studio");
		}
		
	}
	
	# endregion
	
}
