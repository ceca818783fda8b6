/*
 * Handles the game over panel's Menu, Next and Replay buttons. Each shows an interstitial ad,
 * requests the next one, plays the click clip on the player object and, after a 500 ms blocking
 * sleep, reloads the MainMenu scene, whose Start reads CurrentScreen to choose the panel that
 * opens.
 */
using UnityEngine;

public class GameOverPanelButtonClick : MonoBehaviour {
	
	public GameObject playerObject; // The object that plays music
	public AudioClip buttonAudioClip; // Sound associated with button click
	
	# region Unity events
	
	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
	{
		if(control.name == "MenuButton") {
			AdmobAd.Instance().ShowInterstitialAd();
			AdmobAd.Instance().LoadInterstitialAd(true);
			playerObject.GetComponent<AudioSource>().clip = buttonAudioClip;
			playerObject.GetComponent<AudioSource>().Play();
			System.Threading.Thread.Sleep(500);
			Application.LoadLevel("MainMenu");
		}
		
		if (control.name == "NextButton")
		{
			AdmobAd.Instance().ShowInterstitialAd();
			AdmobAd.Instance().LoadInterstitialAd(true);
			playerObject.GetComponent<AudioSource>().clip = buttonAudioClip;
			playerObject.GetComponent<AudioSource>().Play();
			// Store index to be unlocked in "int" type PlayerPref
			PlayerPrefs.SetInt("UnlockedLevelIndex", GameStatus.UnlockedLevelIndex);
			PlayerPrefs.Save();
			GameStatus.CurrentScreen = GameScreen.LevelSelection;	
			System.Threading.Thread.Sleep(500);
			Application.LoadLevel("MainMenu");
		}
		
		if (control.name == "ReplayButton")
		{
			AdmobAd.Instance().ShowInterstitialAd();
			AdmobAd.Instance().LoadInterstitialAd(true);
			playerObject.GetComponent<AudioSource>().clip = buttonAudioClip;
			playerObject.GetComponent<AudioSource>().Play();
			// Setting LevelSelection makes the main menu scene open level selection instead of the
			// main menu; the Menu button leaves it unchanged.
			GameStatus.CurrentScreen = GameScreen.LevelSelection;
			System.Threading.Thread.Sleep(500);
			Application.LoadLevel("MainMenu");
		}
		
	}

	# endregion
	
}
