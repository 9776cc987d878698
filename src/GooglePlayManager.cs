/*
 * Shows a leaderboard only while the local user is signed in.
 */
using UnityEngine;

public class GooglePlayManager : MonoBehaviour
{
	public static void OpenLeaderBoard(string board)
	{
		if (Social.Active.localUser.authenticated)
			Social.ShowLeaderboardUI(board);
	}
}
