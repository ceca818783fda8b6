/*
 * While this object's sprite is visible, resumes the game each frame and spins the sprite; after
 * more than 5 seconds it resets the timer, marks GamePlay and loads that scene.
 */
using UnityEngine;

public class LoadingLevelPanel : MonoBehaviour {
	
	private float loadTime;
	private dfTextureSprite _textureSprite;

	# region Unity events
	
	public void Start()
	{
		_textureSprite = gameObject.GetComponent<dfTextureSprite>();
		
	}
	
	// Spin the sprite and begins gameplay
	private void Update() 
	{
		if( (_textureSprite != null) && _textureSprite.IsVisible )
		{
			GameStatus.Resume();
			_textureSprite.transform.Rotate(new Vector3(0,0,loadTime));
			loadTime += Time.deltaTime;
			if(loadTime > 5) 
			{
				loadTime = 0;
				GameStatus.CurrentScreen = GameScreen.GamePlay;
				Application.LoadLevel("GamePlay");
			}
		}
	}
	
	# endregion
	
}
