using UnityEngine;

public class MissionBriefPanelEvents : MonoBehaviour {

	private dfPanel _panel;
	public dfRichTextLabel Brief;
	
	# region Unity events
	
	public void Start()
	{
		_panel = gameObject.GetComponent<dfPanel>();
	}
	
	public void Update() 
	{
		// Only get the Brief if in Brief panel and Brief object is not null
		if (_panel.IsVisible && Brief != null)
		{
			// The brief is rebuilt before it is read so it reflects the level just chosen.
			GameStatus.UpdateBrief();
			Brief.Text = GameStatus.GetCurrentBrief();
		}
	}
	
	# endregion
	
}
