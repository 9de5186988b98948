// Stand-in for the Google Play games sign-in wrapper. There is no sign-in service here: sign-in
// fails; leaderboard, achievement and score calls log what they were given.
using UnityEngine;

public static class GooglePlayCenterWrapper
{
	public const string leaderboard_kill_board = "LEADERBOARD_KILL_BOARD";
	public const string achievement_6 = "ACHIEVEMENT_6";
	public static event System.Action onSignInFailedEvent;
	public static event System.Action onSignInSucceededEvent;

	public static void beginSignIn()
	{
		Debug.Log("GooglePlay sign-in: no service");
		if (onSignInFailedEvent != null) onSignInFailedEvent();
	}
	public static void showLeaderboard(string leaderboardId) { Debug.Log("GooglePlay leaderboard " + leaderboardId); }
	public static void showAcievements() { Debug.Log("GooglePlay achievements"); }
	public static void unlockAchievement(string achievementId) { Debug.Log("GooglePlay achievement " + achievementId); }
	public static void SubmitScore(string leaderboardId, long score) { Debug.Log("GooglePlay score " + score + " to " + leaderboardId); }
}
