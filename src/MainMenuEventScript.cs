/*
 * Plays the UI camera's audio source on every click routed to this handler.
 */
using UnityEngine;

public class MainMenuEventScript : MonoBehaviour {

	public GameObject uiCamera;

	# region Unity events
	
	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
	{
		uiCamera.GetComponent<AudioSource>().Play();
	}
	
	# endregion
	
}
