/*
 * Drives the series screen, level 1, from the five stored mission counters; red to green stand for
 * Pool, Pond, Lake, River and Sea, whose start buttons load levels 2 to 6. The tests check the
 * growing bars and percentages, which start buttons unlock, the notes on locked ones, the ribbons,
 * the tutorial and the loading screen.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SeriesTests : GameTest
{
	static bool TakesClicks(string button)
	{
		return Obj(button).GetComponent<Button>().interactable;
	}

	[Fact]
	public void BarsGrowAndCountUpToEachSeriesProgress()
	{
		Open(1, "CurrentMission", 4, "CurrentMission_2", 7, "CurrentMission_3", 10, "CurrentMission_4", 6, "CurrentMission_5", 20);
		Do("wait 5");
		// The expected figures are each counter over 20, 14, 10, 12 and 20 for red to green: 4/20
		// is 20%, and 7/14 and 6/12 are both 50%.
		Assert.Equal("20%", Text("BarRed_PerText"));
		Assert.Equal("50%", Text("BarBlue_PerText"));
		Assert.Equal("100%", Text("BarYellow_PerText"));
		Assert.Equal("50%", Text("BarPurple_PerText"));
		Assert.Equal("100%", Text("BarGreen_PerText"));
		Assert.Equal(new[] { 1f, 2f, 3f, 2f, 3f }, new[] { "BarRed", "BarBlue", "BarYellow", "BarPurple", "BarGreen" }.Select(b => Obj(b).transform.localScale.y));
		// 0.72 of the 1080-pixel height puts the blue percentage at y 777.6, compared to two
		// decimals.
		Assert.Equal(Screen.height * 0.72f, Obj("BarBlue_Per").transform.position.y, 2);
	}

	[Theory]
	[InlineData(0, 0.5f)]
	[InlineData(5, 1f)]
	[InlineData(6, 2f)]
	[InlineData(15, 2.5f)]
	[InlineData(20, 3f)]
	public void RedBarScaleFollowsTheMissionRanges(int mission, float scale)
	{
		// Counters 5 and 6 sit on either side of a range edge: 5 keeps the bar at 1 and 6 makes it
		// 2, while an empty series shows 0.5.
		Open(1, "CurrentMission", mission);
		Do("wait 4");
		Assert.Equal(scale, Obj("BarRed").transform.localScale.y);
	}

	[Theory]
	[InlineData("CurrentMission_2", 15, "BarBlue_PerText", "100%")]
	[InlineData("CurrentMission_4", 12, "BarPurple_PerText", "100%")]
	[InlineData("CurrentMission_3", 3, "BarYellow_PerText", "30%")]
	public void PercentTextsStopAtTheirCaps(string key, int mission, string text, string shown)
	{
		// Pond at 15 of 14 and river at 12 of 12 both stop at 100%, while lake at 3 of 10 shows
		// 30%.
		Open(1, key, mission);
		Do("wait 5");
		Assert.Equal(shown, Text(text));
	}

	[Fact]
	public void LockedSeriesShowTheirNotesAndAJustOpenedOneShowsNew()
	{
		Open(1, "CurrentMission", 10, "CurrentMission_2", 1);
		Do("wait 5", "click BlueBarClick", "click YellowBarClick", "click SeaStartClick");
		Assert.True(TakesClicks("btnBlue"));
		Assert.False(TakesClicks("btnYellow"));
		Assert.Equal("new", Text("BarBlue_PerText"));
		Assert.Equal("To Unlock This Clear 50% of Pond Series.", Text("NoteTxt"));
		// The click on the locked sea button is refused and printed, and the screen stays at level
		// 1.
		Assert.Contains("btnGreen does not take clicks", Printed);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Theory]
	[InlineData(9, 6, 4, false, false, false)]
	[InlineData(10, 7, 5, true, true, true)]
	public void StartButtonsOpenAtHalfOfTheSeriesBefore(int pool, int pond, int lake, bool blue, bool yellow, bool purple)
	{
		// Half of 20, 14 and 10 is 10, 7 and 5, so being one mission short in a series keeps the
		// next one locked.
		Open(1, "CurrentMission", pool, "CurrentMission_2", pond, "CurrentMission_3", lake);
		Assert.Equal(new[] { blue, yellow, purple }, new[] { TakesClicks("btnBlue"), TakesClicks("btnYellow"), TakesClicks("btnPurple") });
	}

	[Theory]
	[InlineData(15, 10, 8, 10, false)]
	[InlineData(15, 11, 8, 10, true)]
	public void TheSeaOpensAtThreeQuartersOfEverySeries(int pool, int pond, int lake, int river, bool open)
	{
		// Three quarters of 14 is 10.5, so a pond at 10 keeps the sea shut and 11 opens it; the
		// other counters already pass.
		Open(1, "CurrentMission", pool, "CurrentMission_2", pond, "CurrentMission_3", lake, "CurrentMission_4", river);
		Do("click GreenBarClick");
		Assert.Equal(open, TakesClicks("btnGreen"));
		Assert.Equal(open ? "" : "To Unlock This Clear 75% of Every Series.", Text("NoteTxt"));
	}

	[Fact]
	public void ClickingASeriesBringsItsRibbonInAndTheTutorialShowsUntilThePoolStarts()
	{
		Open(1);
		Assert.NotNull(Obj("HowTo"));
		Do("click PurpleBarClick", "wait 2");
		// The clicked ribbon slides to x 20 and the others wait at -1000.
		Assert.Equal(20f, Obj("RibbionPurple").transform.position.x);
		Assert.Equal(-1000f, Obj("RibbionRed").transform.position.x);
		Do("click RedBarClick", "wait 2");
		Assert.Equal(20f, Obj("RibbionRed").transform.position.x);
		Assert.Equal(-1000f, Obj("RibbionPurple").transform.position.x);
		Assert.Null(Obj("HowTo"));
		Assert.NotNull(Obj("HowTo_2"));
		Do("click PoolStartClick", "wait 1");
		Open(1);
		Assert.Null(Obj("HowTo"));
		Assert.Null(Obj("HowTo_2"));
	}

	[Theory]
	[InlineData("PoolStartClick", 2)]
	[InlineData("PondStartClick", 3)]
	[InlineData("LakeStartClick", 4)]
	[InlineData("RiverStartClick", 5)]
	[InlineData("SeaStartClick", 6)]
	public void StartButtonsLoadTheirLevelDrawingTheProgressBar(string button, int level)
	{
		Open(1, "CurrentMission", 15, "CurrentMission_2", 11, "CurrentMission_3", 8, "CurrentMission_4", 10);
		Do("click GreenBarClick", "click " + button);
		Assert.NotNull(Obj("ProgressCanves"));
		// The progress bar is seen through the texture lines that GUI.DrawTexture records in
		// Host.drawn.
		Assert.Contains(Host.drawn, d => d.StartsWith("fullProgressBar"));
		Do("wait 1");
		Assert.Equal(level, Application.loadedLevel);
	}

	[Fact]
	public void BackReturnsToTheMainMenu()
	{
		Open(1);
		Do("back");
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(Host.quit);
	}
}
