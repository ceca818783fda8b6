using UnityEngine;

public class HudButtonClick : MonoBehaviour {
	
	public Sniper Player; // Player object
	public dfPanel HudPanel; // Panel containing the base HUD
	public dfTextureSprite DotSprite;
	public dfPanel ZoomPanel; // Zoom HUD
	public dfPanel PausePanel;
	
	public GameObject playerObject; // The object that plays music
	public AudioClip buttonAudioClip; // Sound associated with ui button press
	
	# region Unity events
	
	// Fire, zoom, pause, resume or return to menu depending on control name
	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
	{
		if(control.name == "FireButton") {
			Player.Fire();
		}
		
		if(control.name == "ZoomButton") {
			Player.Zoom();			
		}
		
		// PauseButton and ResumeButton swap HudPanel and PausePanel in mirror image; they must
		// stay that way or the HUD stays hidden after resuming.
		if (control.name == "PauseButton"){
			playerObject.GetComponent<AudioSource>().clip = buttonAudioClip;
			playerObject.GetComponent<AudioSource>().Play();
			HudPanel.IsVisible = false;
			PausePanel.IsVisible = true;
			GameStatus.Pause();
		}
		
		if (control.name == "MenuButton")
		{
			AdmobAd.Instance().ShowInterstitialAd();
			AdmobAd.Instance().LoadInterstitialAd(true);
			playerObject.GetComponent<AudioSource>().clip = buttonAudioClip;
			playerObject.GetComponent<AudioSource>().Play();
			// Same 500 ms block as on the game-over screen, so the click sound plays before the
			// scene change.
			System.Threading.Thread.Sleep(500);
			Application.LoadLevel("MainMenu");
		}
		
		// Resuming also shows an interstitial; pausing does not.
		if (control.name == "ResumeButton")
		{
			AdmobAd.Instance().ShowInterstitialAd();
			AdmobAd.Instance().LoadInterstitialAd(true);
			PausePanel.IsVisible = false;
			HudPanel.IsVisible = true;
			playerObject.GetComponent<AudioSource>().clip = buttonAudioClip;
			playerObject.GetComponent<AudioSource>().Play();
			GameStatus.Resume();
		}
		
	}

	# endregion
	
}
