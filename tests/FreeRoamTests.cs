/*
 * Plays free roam: retry returns the car without ending the mode, finish ends it, and the reset
 * box stands the targets up once eight are hit and a Target enters it.
 */
using UnityEngine;
using Xunit;

public class FreeRoamTests : Play
{
	[Fact]
	public void RetryPutsTheCarBackAndFinishEndsTheMode()
	{
		Load("freeroam", "move Car 5 0 5", "click retry");
		Assert.Equal(new Vector3(0, 1, 0), Where("Car"));
		Assert.True(Level.mode.IsActive());
		Do("click finish");
		Assert.False(Level.mode.IsActive());
	}

	[Fact]
	public void TheResetBoxStandsTheTargetsUpFromEightHits()
	{
		Load("freeroam", "knock 7 Target", "enter ResetBox Target");
		Assert.Equal(new Vector3(-4, 0, 30), Where("Target#3"));

		Do("knock 1 Target", "enter ResetBox");
		Assert.Equal(new Vector3(-4, 0, 30), Where("Target#3"));

		// Only here, with eight hits and a Target entering, does Target#3 move from -4 to -5.
		Do("knock 8 Target#8", "knock 8 Target", "enter ResetBox Target");
		Assert.Equal(new Vector3(-5, 0, 30), Where("Target#3"));
		Assert.Equal(new Vector3(9, 0, 30), Where("Target#10"));
	}
}
