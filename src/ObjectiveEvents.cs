/*
 * Copies GameStatus's current brief into this object's rich text label every frame.
 */
using UnityEngine;

public class ObjectiveEvents : MonoBehaviour 
{	
	private dfRichTextLabel _richTextLabel;

	# region Unity events
	
	public void Start()
	{
		_richTextLabel = gameObject.GetComponent<dfRichTextLabel>();		
	}
	
	private void Update() 
	{	
		_richTextLabel.Text = GameStatus.GetCurrentBrief();
	}

	# endregion

	
}
