/*
 * Plays several games in a row on one save: the best score per board is kept, coins add up over
 * games, and the result shows upload messages when signed in or offline.
 */
using UnityEngine;
using Xunit;

public class SavingTests : Play
{
	[Fact]
	public void TheHighScoreIsKeptOnlyWhenHigherAndCoinsAddUp()
	{
		Load("pinball", "hit Bumper", "wait 1", "hit Bumper", "wait 1", "hit Bumper", "wait 1", "hit Bumper", "wait 1", "hit Bumper", "click finish");
		Load("pinball", "hit Bumper", "wait 1", "hit Bumper", "wait 1", "hit Bumper", "click finish", "info");
		Load("flags", "enter Flag", "click finish");

		Assert.Equal(400, PlayerPrefs.GetInt("LEADERBOARD_ID_PINBALL"));
		// 4 coins from 400 points, then 1 each from the lower pinball game and the single flag,
		// gives 6.
		Assert.Equal(6, PlayerPrefs.GetInt("Money"));
		Load("pinball");
		Assert.Equal("High Score: 400", Text("high score"));
	}

	[Fact]
	public void SignedInTheScoreIsReportedAndTheLeaderboardShown()
	{
		Load("flags", "click finish", "click leaderboard");
		Assert.False(Level.Find("LeaderboardButton").activeSelf);

		Load("flags", "signin", "enter Flag", "click finish");
		Assert.Equal("YOU GOT 1 FLAGS.\nWANT TO TRY AGAIN?\n\nUploading score...\n\nScore updated", Text("result"));
		Assert.True(Level.Find("LeaderboardButton").activeSelf);

		Social.online = false;
		Load("pinball", "signin", "hit Bumper", "click finish");
		Assert.Equal("YOU GOT 25 POINTS.\nWANT TO TRY AGAIN?\n\nScore upload failed", Text("result"));
	}
}
