/// <summary>
/// The mode of each level, in level order; the order matches GameStatus.DifficultyList.
/// </summary>
public enum DifficultyState {
	Kill,
	KillWithoutZoom,
	KillWithZoom,
	KillWhileRunning,
	KillUsingHeadshot,
	KillInTime,
	KillWithBullets,
	KillWithBulletsUsingHeadshot,
	KillInTimeUsingHeadshot,
	KillUsingHeadshotConstraint
}
