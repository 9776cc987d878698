/*
 * Plays bowling through the Play harness: knocked pins score after a delay, a strike adds time and
 * boost, and the run ends by timeout or by falling off.
 */
using UnityEngine;
using Xunit;

public class BowlingTests : Play
{
	[Fact]
	public void PinsScoreAndAddTimeUntilItRunsOut()
	{
		Load("bowling", "knock 10 Pin", "wait 4");
		Assert.Equal("STRIKE!", Text("message"));
		Assert.Equal("Score: 10", Text("score"));
		Assert.Equal("+10", Text("bonus"));
		// 90 starting seconds plus the 10 bonus, minus the 4 waited, gives 96.
		Assert.Equal("Time: 96", Text("time"));
		Assert.Equal(1, Level.Find("Car").GetComponent<VehicleParent>().boost);
		Assert.Equal(new Vector3(1.5f, 0, 23), Where("Pin#10"));

		Do("knock 7 Pin", "wait 4");
		Assert.Equal("7 PINS", Text("message"));
		Assert.Equal("Score: 17", Text("score"));

		Do("wait 120");
		Assert.Equal("YOU SCORED 17\n COINS EARNED: 1.\nWANT TO TRY AGAIN?\n\nSign into Google Game Services to submit your score!", Text("result"));
		Assert.Equal(1, PlayerPrefs.GetInt("Money"));
		Assert.Equal(17, PlayerPrefs.GetInt("LEADERBOARD_ID_BOWLING"));
	}

	[Fact]
	public void PinsAreCountedThreeSecondsAfterTheFirstFalls()
	{
		// The count waits 3 s from the first fall, not the last: at 2.9 s nothing is scored, and
		// by 3.1 s the 9 knocked pins are.
		Load("bowling", "knock 3 Pin", "wait 1", "knock 9 Pin", "wait 1.9");
		Assert.Equal("Score: 0", Text("score"));
		Do("wait 0.2");
		Assert.Equal("9 PINS", Text("message"));
		Assert.Equal("Score: 9", Text("score"));
		Assert.True(Level.Find("Car").GetComponent<VehicleParent>().boost < 1);
	}

	[Fact]
	public void FallingOffEndsTheRunAtOnceAndRetryStartsAfresh()
	{
		// Dropping the car to y -200 ends the run before the 2 later pins are counted, so the
		// result keeps 10.
		Load("bowling", "knock 10 Pin", "wait 4", "knock 2 Pin", "move Car 0 -200 0", "wait 0.1");
		Assert.False(Level.mode.IsActive());
		Assert.StartsWith("YOU SCORED 10\n", Text("result"));

		Do("click retry", "wait 0.1");
		Assert.Equal("Score: 0", Text("score"));
		Assert.Equal("Time: 90", Text("time"));
		Assert.Equal(new Vector3(0, 1, 0), Where("Car"));
		Assert.Equal(new Vector3(-1.5f, 0, 23), Where("Pin#7"));
	}
}
