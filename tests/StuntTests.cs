/*
 * Plays stunt: time in the air builds a score times 3 that is added on landing, the label counts
 * up toward the real score, and the first drop after a retry is worth nothing.
 */
using UnityEngine;
using Xunit;

public class StuntTests : Play
{
	[Fact]
	public void AirTimeScoresAndTheShownScoreRunsUp()
	{
		Load("stunt");
		var car = Level.Find("Car").GetComponent<VehicleParent>();
		Assert.True(ControlScript.Instance.isStunt);
		Assert.Equal(new Vector3(0, 5, 30), Where("Coin#3"));

		Do("leave Ground", "wait 2.5");
		Assert.Equal("249 x 3", Text("in air"));
		Do("hit Ground", "wait 1");
		// 2.5 s aloft shows 249 x 3, and landing gives about 750; the label reads 478 a second
		// later and reaches 749 after three more.
		Assert.InRange(car.score, 749, 751);
		Assert.Equal("", Text("in air"));
		Assert.Equal("Score:\n478", Text("score"));
		Do("wait 3");
		Assert.Equal("Score:\n749", Text("score"));

		Do("wait 100");
		Assert.Equal("YOU GOT 749 Points.\nWANT TO TRY AGAIN?\n\nSign into Google Game Services to submit your score!", Text("result"));
		Assert.Equal(749, PlayerPrefs.GetInt("LEADERBOARD_ID_STUNT"));
		Assert.Equal(0, PlayerPrefs.GetInt("Money"));
	}

	[Fact]
	public void TheDropAfterARetryScoresNothing()
	{
		Load("stunt", "move Car 9 9 9", "click retry", "leave Ground", "wait 1", "hit Ground");
		var car = Level.Find("Car").GetComponent<VehicleParent>();
		Assert.Equal(0, car.score);
		Assert.Equal(new Vector3(0, 1, 0), Where("Car"));
		// Level.Find throws ArgumentException when no object has the name.
		Assert.Throws<System.ArgumentException>(() => Level.Find("Coin#4"));

		Do("leave Ground", "wait 1.5", "hit Ground");
		Assert.InRange(car.score, 299, 301);

		Do("click quit");
		Assert.False(ControlScript.Instance.isStunt);
	}
}
