/*
 * Checks TimerFormat: 3725 s (1 h 2 min 5 s) prints 02:05, and the 1080-pixel short side over 20
 * gives 54.
 */
using Xunit;

public class HelperTests
{
	[Fact]
	public void FormatTimeGivesMinutesAndSecondsAndDropsHours()
	{
		Assert.Equal("02:05", TimerFormat.FormatTime(3725));
	}

	[Fact]
	public void FontSizeDividesTheShorterScreenSide()
	{
		Assert.Equal(54, TimerFormat.getFontSize(20));
	}
}
