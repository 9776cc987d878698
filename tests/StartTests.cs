/*
 * Loads each mode after an unknown command and a where for an absent name, then checks that it
 * runs and shows its name, its time or turns, and its high score, which free roam leaves empty.
 */
using Xunit;

public class StartTests : Play
{
	[Theory]
	[InlineData("pinball", "Pinball", "Turns: 3", "High Score: 0")]
	[InlineData("bowling", "Bowling", "Time: 90", "High Score: 0")]
	[InlineData("flags", "Flags", "Time: 90", "High Score: 0")]
	[InlineData("stunt", "Stunt", "Time: 90", "High Score: 0")]
	[InlineData("freeroam", "Free Roam", "Time: 60", "")]
	public void EachModeStartsWithItsNameTimeAndHighScore(string mode, string name, string time, string highScore)
	{
		Load(mode, "bogus", "where Nothing");

		Assert.True(Level.mode.IsActive());
		Assert.Equal(name, Text("mode"));
		Assert.Equal(time, Text("time"));
		Assert.Equal(highScore, Text("high score"));
	}
}
