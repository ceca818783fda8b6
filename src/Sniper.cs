using UnityEngine;

/// <summary>
/// The player's gun, M24_Gun: zooms, fires along its forward direction, counts bullets, time
/// and kills under the level's mode, and ends the mission.
/// </summary>
public class Sniper : MonoBehaviour {

	public dfPanel HudPanel;
	public dfPanel ZoomPanel;
	public dfTextureSprite DotSprite;
	public dfPanel GameOverPanel;
	
	bool zoomed = false;
	bool missionOver = false;
	// Deer that the gun has killed, counted or not.
	int deersShot = 0;
	
	# region Unity events
	
	void Update() {
		// Paused time does not count, as deltaTime is then 0.
		if(!missionOver) {
			GameStatus.TimeUsed += Time.deltaTime;
			CheckMission();
		}
	}
	
	# endregion
	
	public void Zoom() {
		zoomed = !zoomed;
		ZoomPanel.IsVisible = zoomed;
		DotSprite.IsVisible = !zoomed;
	}
	
	public void Fire() {
		GameStatus.UsedBullets++;
		RaycastHit hit;
		if(Physics.Raycast(transform.position, transform.forward, out hit)) {
			// A head is a child of the deer with its own collider.
			Transform part = hit.collider.transform;
			DeerScript deer = part.GetComponent<DeerScript>();
			if(deer == null && part.parent != null) {
				deer = part.parent.GetComponent<DeerScript>();
			}
			if(deer != null && !deer.isDead) {
				if(KillCounts(part.gameObject.tag == "head", deer.IsRunning)) {
					GameStatus.Killed++;
				}
				deer.Die();
				deersShot++;
			}
		}
		CheckMission();
	}
	
	bool KillCounts(bool headshot, bool running) {
		switch(GameStatus.Difficulty) {
			case DifficultyState.KillWithoutZoom:
				return !zoomed;
			case DifficultyState.KillWithZoom:
				return zoomed;
			case DifficultyState.KillWhileRunning:
				return running;
			case DifficultyState.KillUsingHeadshot:
			case DifficultyState.KillWithBulletsUsingHeadshot:
			case DifficultyState.KillInTimeUsingHeadshot:
			case DifficultyState.KillUsingHeadshotConstraint:
				return headshot;
			default:
				return true;
		}
	}
	
	void CheckMission() {
		if(missionOver) {
			return;
		}
		DifficultyState mode = GameStatus.Difficulty;
		bool timed = mode == DifficultyState.KillInTime || mode == DifficultyState.KillInTimeUsingHeadshot;
		bool bullets = mode == DifficultyState.KillWithBullets || mode == DifficultyState.KillWithBulletsUsingHeadshot;
		if(GameStatus.Killed >= GameStatus.RequiredDeers) {
			EndMission(GameStatus.MissionAccomplished);
		}
		else if((timed && GameStatus.TimeUsed >= GameStatus.TimeAllowed * 60) ||
			(bullets && GameStatus.UsedBullets >= GameStatus.TotalBullets) ||
			GameStatus.TotalDeers - deersShot < GameStatus.RequiredDeers - GameStatus.Killed) {
			EndMission(GameStatus.MissionFailed);
		}
	}
	
	void EndMission(string result) {
		missionOver = true;
		GameStatus.GameOver = result;
		GameStatus.CurrentScreen = GameScreen.GameOver;
		HudPanel.IsVisible = false;
		ZoomPanel.IsVisible = false;
		GameOverPanel.IsVisible = true;
		// A won level unlocks the next one; the last level index is 9.
		int next = GameStatus.CurrentLevelIndex + 1;
		if(result == GameStatus.MissionAccomplished && next > GameStatus.UnlockedLevelIndex) {
			GameStatus.UnlockedLevelIndex = next > 9 ? 9 : next;
		}
	}
	
}
