using Xunit;

public class HelperTests
{
	[Theory]
	[InlineData(100, "01:40")]
	[InlineData(3725, "02:05")]
	public void FormatTimeGivesMinutesAndSecondsAndDropsHours(int seconds, string shown)
	{
		Assert.Equal(shown, TimerFormat.FormatTime(seconds));
	}

	[Fact]
	public void FontSizeDividesTheShorterScreenSide()
	{
		Assert.Equal(54, TimerFormat.getFontSize(20));
	}
}
