/*
 * Plays pinball: bumper hits climb a per-bumper ladder, each Car entry into the Resetter uses one
 * of three turns and puts the car back, the last one ends the game and saves coins and the high
 * score, and each hit raises a popup that fades and is moved away.
 */
using UnityEngine;
using Xunit;

public class PinballTests : Play
{
	[Fact]
	public void ThreeTurnsOfBumperHitsScoreAndSave()
	{
		// Five hits one second apart make 400, which becomes 4 coins at the end.
		Load("pinball", "hit Bumper", "wait 1", "hit Bumper", "wait 1", "hit Bumper", "wait 1", "hit Bumper", "wait 1", "hit Bumper");
		Assert.Equal("Score: 400", Text("score"));

		Do("move Car 5 0 5", "enter Resetter");
		Assert.Equal("Turns: 2", Text("time"));
		Assert.Equal(new Vector3(0, 1, 0), Where("Car"));

		// The third entry ends the game, so the hit after it adds nothing and bumperScore stays
		// 400.
		Do("enter Resetter", "enter Resetter", "wait 1", "hit Bumper");
		Assert.Equal("YOU GOT 400 POINTS.\nWANT TO TRY AGAIN?\n\nSign into Google Game Services to submit your score!", Text("result"));
		Assert.Equal(4, PlayerPrefs.GetInt("Money"));
		Assert.Equal(400, PlayerPrefs.GetInt("LEADERBOARD_ID_PINBALL"));
		Assert.Equal(400, ((PinballMode)Level.mode).bumperScore);
	}

	[Fact]
	public void HitsClimbTheLadderPerBumperAfterTheCooldown()
	{
		Load("pinball");
		var bumper = Level.Find("Bumper").GetComponent<PinballColliders>();
		for (int hit = 0; hit < 6; hit++)
			Do("hit Bumper", "wait 0.6");
		Assert.Equal(bumper.hitMaterial[3], bumper.renderer.sharedMaterial);
		Do("hit Bumper", "hit Bumper");
		Assert.Equal(bumper.hitMaterial[4], bumper.renderer.sharedMaterial);
		Assert.Equal("Score: 700", Text("score"));

		// A different bumper starts its own ladder at 25, and a Resetter entry restarts this one
		// at 25 with its default material.
		Do("hit Bumper#2");
		Assert.Equal("Score: 725", Text("score"));

		Do("enter Resetter");
		Assert.Equal(bumper.defaultMaterial, bumper.renderer.sharedMaterial);
		Do("wait 0.6", "hit Bumper");
		Assert.Equal("Score: 750", Text("score"));
	}

	[Fact]
	public void AGameAndARetryHaveThreeTurnsAndOnlyTheCarEndsOne()
	{
		// A Bumper entering the Resetter uses no turn, so two Car entries leave one.
		Load("pinball", "enter Resetter Bumper", "enter Resetter", "enter Resetter");
		Assert.Equal("Turns: 1", Text("time"));
		Do("enter Resetter");
		Assert.False(Level.mode.IsActive());

		Do("click retry", "hit Bumper");
		Assert.Equal("Turns: 3", Text("time"));
		Assert.Equal("Score: 25", Text("score"));
		Do("enter Resetter", "enter Resetter");
		Assert.True(Level.mode.IsActive());
		Do("enter Resetter");
		Assert.False(Level.mode.IsActive());
	}

	[Fact]
	public void PopupsRiseFadeAndLeaveInTurn()
	{
		Load("pinball", "hit Bumper", "wait 0.6", "hit Bumper#2");
		var first = Level.Find("popup").GetComponent<UILabel>();
		Assert.Equal("+25", first.text);
		Assert.Equal(Where("Bumper#2").x, Where("popup#2").x);

		Do("wait 1");
		Assert.InRange(first.alpha, 0.15f, 0.35f);
		Assert.InRange(Where("popup").y, 0.07f, 0.09f);
		Do("wait 0.5");
		Assert.True(Where("popup").x < -60000);
		Assert.Equal(Where("Bumper#2").x, Where("popup#2").x);
	}
}
