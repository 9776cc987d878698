/*
 * Plays flags: each flag entered scores once, adds 20 seconds, moves the flag on and turns the
 * arrow toward it, and a car far below the map goes back to the start.
 */
using UnityEngine;
using Xunit;

public class FlagsTests : Play
{
	[Fact]
	public void FlagsAddTimeMoveOnAndAreCounted()
	{
		Load("flags");
		var arrow = Level.Find("TargetArrow").transform;
		Assert.Equal(new Vector3(0, 0, 20), Where("Flag"));
		Assert.Equal(Quaternion.LookRotation(Where("Flag") - arrow.position), arrow.rotation);

		// Two entries before any wait count as one flag.
		Do("enter Flag", "enter Flag", "wait 0.05");
		Assert.Equal("Flags: 1", Text("score"));
		Assert.Equal("+20", Text("bonus"));
		Assert.Equal("+1", Text("popup"));
		Assert.Equal(new Vector3(-10, 0, 0), Where("Flag"));
		Assert.Equal(Quaternion.LookRotation(Where("Flag") - arrow.position), arrow.rotation);

		Do("wait 0.2", "enter Flag", "wait 0.2", "enter Flag", "wait 0.2");
		Assert.Equal(new Vector3(10, 0, 0), Where("Flag"));
		// 90 + 3 × 20 = 150 seconds, less the 0.65 waited, is 149.35, which the label shows as
		// 150.
		Assert.Equal("Time: 150", Text("time"));

		Do("wait 200");
		Assert.Equal("YOU GOT 3 FLAGS.\nWANT TO TRY AGAIN?\n\nSign into Google Game Services to submit your score!", Text("result"));
		Assert.Equal(3, PlayerPrefs.GetInt("Money"));
		Assert.Equal(3, PlayerPrefs.GetInt("LEADERBOARD_ID_FLAGS"));
		Assert.False(arrow.gameObject.activeSelf);

		Do("click retry", "wait 0.1");
		Assert.Equal("Flags: 0", Text("score"));
		Assert.Equal(new Vector3(0, 0, 20), Where("Flag"));
		Assert.True(arrow.gameObject.activeSelf);
	}

	[Fact]
	public void ACarOffTheMapIsPutBackAtTheStart()
	{
		// y -40 is kept but y -60 is not, so the cut-off lies between them.
		Load("flags", "move Car 3 -40 3", "wait 0.1");
		Assert.Equal(new Vector3(3, -40, 3), Where("Car"));
		Do("move Car 3 -60 3", "wait 0.1");
		Assert.Equal(new Vector3(0, 1, 0), Where("Car"));
	}
}
