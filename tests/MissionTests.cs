/*
 * Plays the mission levels 2 to 6 by opening each at a chosen stored mission and then sending
 * waits, clicks, shots and touches. Each level has one objective script and one mission key. The
 * assertions read the briefing texts, the timer (as shown and as each script's static
 * timeDuration), the active camera and spawn point, the game-over panel, the stored points and
 * counters, and the ads and sounds printed along the way.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests : GameTest
{
	/// <summary>
	/// Both arrays are indexed by level - 2, so level 2 pairs MissionObjective with CurrentMission
	/// and level 6 pairs MissionObjective5 with CurrentMission_5.
	/// </summary>
	static readonly Type[] Scripts = { typeof(MissionObjective), typeof(MissionObjective2), typeof(MissionObjective3), typeof(MissionObjective4), typeof(MissionObjective5) };
	static readonly string[] Keys = { "CurrentMission", "CurrentMission_2", "CurrentMission_3", "CurrentMission_4", "CurrentMission_5" };

	// Opens the mission level at that mission and plays Begin through its fade.
	static void Begin(int level, int mission)
	{
		Open(level, Keys[level - 2], mission);
		Do("wait 12", "click ClickBegin", "wait 2.5");
	}

	/// <summary>
	/// An object counts as active when GameObject.Find returns it, so these checks rely on Find
	/// skipping inactive objects.
	/// </summary>
	static bool Active(string name)
	{
		return Obj(name) != null;
	}

	static float TimeLeft(int level)
	{
		// Reads the static timeDuration field by reflection; GetValue(null) works only because the
		// field is static, and the cast needs it to be a float.
		return (float)Scripts[level - 2].GetField("timeDuration").GetValue(null);
	}

	static void AssertPanel(string earned, bool complete)
	{
		// A panel at y 0 has moved into view; Next and Retry, and the complete and failed panels,
		// swap with the outcome.
		Assert.Equal(0f, Obj("GameOver_Panel").transform.position.y);
		Assert.Equal(earned, Text("MoneyEarnText"));
		Assert.Equal(complete, Active("btnNext"));
		Assert.Equal(!complete, Active("btnRetry"));
		Assert.Equal(complete, Active("PanelComplete"));
		Assert.Equal(!complete, Active("PanelFalied"));
	}

	[Fact]
	public void BriefingShowsTheStoredMissionWithOnlyItsTargets()
	{
		Open(2, "CurrentMission", 3, "UserPoints", 700);
		Do("wait 10");
		Assert.Equal("Kill 2 Blue & Black Fish in 4 Minutes.", Text("ObjectiveText"));
		Assert.Equal("700", Text("MoneyTotalText"));
		Assert.Equal(0f, Obj("Itween_objective").transform.position.y);
		// After the briefing, only the two fish of the stored mission, under its Mission3 parent,
		// carry the Fish tag.
		Assert.All(GameObject.FindGameObjectsWithTag("Fish"), fish => Assert.Equal("Mission3", fish.transform.parent.gameObject.name));
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Fish").Length);
	}

	[Theory]
	[InlineData(3, 12, "Kill 1 Gold Fish in 2 Minutes.")]
	[InlineData(4, 9, "Kill 2 Flying Crow by [Shoot on chest] in 1 Minutes.")]
	[InlineData(5, 11, "Kill 2 Crow by [Shoot On Cheast] in 2 Minutes.")]
	[InlineData(6, 19, "Kill  3  Risso Dolphin & 1 Basking Shark in 1 Minutes.")]
	public void EachSeriesShowsTheObjectiveOfItsOwnStoredMission(int level, int mission, string objective)
	{
		Open(level, Keys[level - 2], mission);
		Assert.Equal(objective, Text("ObjectiveText"));
		// At level 5, missions above 9 use crows, which are tagged crow until shot: mission 11
		// looks up crow, the other rows look up Fish.
		Assert.Equal("Mission" + mission, GameObject.FindGameObjectsWithTag(level == 5 && mission > 9 ? "crow" : "Fish")[0].transform.parent.gameObject.name);
	}

	[Fact]
	public void BeginFadesThenStartsTheTimerWithHintsTheFirstTime()
	{
		Begin(2, 0);
		Assert.Equal("03:59", Text("TimerText"));
		Assert.True(Active("FPSCamera") && Active("Position") && Active("Timer_Panel"));
		Assert.False(Active("CameraIntro"));
		Assert.True(Active("HowTo_1") && Active("HowTo_2"));
		// Begin stores HowTo_1 as 2, so after a restart the next Begin leaves the hints hidden.
		Assert.Equal(2, PlayerPrefs.GetInt("HowTo_1"));
		Do("click ClickPause", "click ClickReStart", "click ClickBegin", "wait 1");
		Assert.False(Active("HowTo_1"));
	}

	[Theory]
	[InlineData(2, 4, 240f, "FPSCamera")]
	[InlineData(2, 5, 180f, "FPSCamera")]
	[InlineData(2, 10, 120f, "FPSCamera")]
	[InlineData(2, 16, 240f, "FPSCamera")]
	[InlineData(3, 4, 180f, "FPSCamera1")]
	[InlineData(3, 5, 120f, "FPSCamera2")]
	[InlineData(3, 14, 120f, "FPSCamera3")]
	[InlineData(4, 4, 120f, "FPSCamera")]
	[InlineData(4, 5, 60f, "FPSCamera")]
	[InlineData(5, 0, 120f, "FPSCamera1")]
	[InlineData(6, 4, 60f, "FPSCamera1")]
	[InlineData(6, 9, 60f, "FPSCamera2")]
	[InlineData(6, 10, 60f, "FPSCamera3")]
	[InlineData(6, 15, 60f, "FPSCamera4")]
	public void EachMissionRangeHasItsTimeSpawnPointAndCamera(int level, int mission, float seconds, string camera)
	{
		Begin(level, mission);
		// Up to 2 seconds may run during Begin's closing wait: mission 10 at level 2 must read
		// between 118 and 120.
		Assert.InRange(TimeLeft(level), seconds - 2f, seconds);
		// Exactly one FPSCamera object may be active, and its spawn point's name follows by
		// replacement: FPSCamera3 gives Position3, FPSCamera gives Position.
		Assert.Equal(new[] { camera }, Host.objects.Where(go => go.name.StartsWith("FPSCamera") && go.activeInHierarchy).Select(go => go.name));
		Assert.True(Active(camera.Replace("FPSCamera", "Position")));
		if (level == 4)
			Assert.Equal(mission > 4 ? -140f : 0f, Obj("Plane_").transform.position.y);
	}

	[Fact]
	public void TheCountdownRunsOutAndTheMissionFails()
	{
		Begin(2, 10);
		// Mission 10 at level 2 has 120 seconds: 60 more leave 00:59, and the next 60 run the
		// count out.
		Do("wait 60");
		Assert.Equal("00:59", Text("TimerText"));
		Do("wait 60");
		AssertPanel("00", false);
		Assert.False(Active("FPSCamera"));
	}

	[Fact]
	public void ShootingEveryTargetCompletesTheMissionAndAdvancesTheSeries()
	{
		Begin(2, 0);
		Do("shoot Fish1", "wait 1");
		Assert.True(Obj("Fish1").GetComponent<Rigidbody>().useGravity);
		// A shot target falls at once but adds no points; the 100 come only when the whole mission
		// is done.
		Assert.Equal(0, PlayerPrefs.GetInt("UserPoints"));
		Do("wait 1.5");
		Assert.Null(Obj("Fish1"));
		Do("shoot Fish2", "wait 3.5");
		Assert.Equal(100, PlayerPrefs.GetInt("UserPoints"));
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentMission"));
		Assert.Equal(1, MissionObjective.MissionStatus);
		AssertPanel("100", true);
		Assert.Equal("Kill 2 Blue Fish in 4 Minutes.", Text("ObjectiveText"));
	}

	[Fact]
	public void TheLastTwoTargetsShotWithinTwoSecondsStillCompleteTheMission()
	{
		Begin(2, 0);
		Do("shoot Fish1", "shoot Fish2", "wait 3.5");
		Assert.Equal(100, PlayerPrefs.GetInt("UserPoints"));
		AssertPanel("100", true);
	}

	[Theory]
	[InlineData(3)]
	[InlineData(4)]
	[InlineData(5)]
	[InlineData(6)]
	public void TheLastTargetAdvancesTheSeriesOfItsLevel(int level)
	{
		Begin(level, 0);
		// No wait follows the last shot, so the counts below must already be set when the shoot
		// command returns.
		Do("shoot Fish1", "wait 2.5", "shoot Fish2");
		Assert.Equal(100, PlayerPrefs.GetInt("UserPoints"));
		// Range(2, 5) covers levels 2 to 6; only the played level's key may have reached 1.
		Assert.Equal(new[] { level }, Enumerable.Range(2, 5).Where(l => PlayerPrefs.GetInt(Keys[l - 2]) == 1));
		Assert.Equal(1, (int)Scripts[level - 2].GetField("MissionStatus").GetValue(null));
	}

	[Fact]
	public void NextShowsTheNextObjectiveWithAnAdAndBeginPlaysIt()
	{
		Begin(3, 0);
		Do("shoot Fish1", "wait 2.5", "shoot Fish2", "wait 2.5", "click ClickNext", "wait 3");
		Assert.Contains("AdColony: video played in zone", Printed);
		Assert.Equal("Kill 1 Pink & Blue Fish in 3 Minutes.", Text("ObjectiveText"));
		Assert.Equal(0f, Obj("Itween_objective").transform.position.y);
		// Next sends the game-over panel back up to y 1200 while the objective ribbon comes down
		// to 0.
		Assert.Equal(1200f, Obj("GameOver_Panel").transform.position.y);
		Do("click ClickBegin", "wait 2");
		Assert.True(Active("FPSCamera1"));
		Assert.Equal("Mission1", Obj("Fish1").transform.parent.gameObject.name);
		Assert.InRange(TimeLeft(3), 170f, 180f);
	}

	[Fact]
	public void RetryAndRestartReplaceTheTargetsWithAFreshCopyAndShowAnAd()
	{
		Begin(2, 10);
		Do("shoot Fish1", "wait 120");
		Do("click ClickRetry", "wait 3");
		Assert.Contains("AdColony: video played in zone", Printed);
		// The failed mission 10 comes back as a fresh copy tagged Retry, with its shot fish again
		// among the two Fish.
		GameObject first = Obj("Mission10(Clone)");
		Assert.Equal("Retry", first.tag);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Fish").Length);
		Assert.Equal(0f, Obj("Itween_objective").transform.position.y);
		Assert.Equal("Kill 2 Pink Fish in 2 Minutes.", Text("ObjectiveText"));
		Do("click ClickBegin", "wait 2.5", "click ClickPause", "click ClickReStart");
		// Restarting disables that copy and builds another, so the same name now finds a different
		// object.
		Assert.False(first.activeSelf);
		Assert.NotSame(first, Obj("Mission10(Clone)"));
		Do("click ClickRetry");
		Assert.Contains("Chartboost: interstitial shown at Default", Printed);
	}

	[Fact]
	public void PauseStopsTheTimerAndResumeLetsItRun()
	{
		Begin(2, 0);
		Do("click ClickPause", "wait 1");
		float paused = TimeLeft(2);
		Do("wait 5");
		Assert.Equal(paused, TimeLeft(2));
		Assert.False(Active("Timer_Panel"));
		Do("click ClickResume", "wait 5");
		// After resuming, 5 seconds are 250 frames of 0.02; the 0.1 margin absorbs float rounding.
		Assert.InRange(TimeLeft(2), paused - 5.1f, paused - 4.9f);
		Assert.True(Active("Timer_Panel"));
	}

	[Theory]
	[InlineData("click ClickMainMenu", 0)]
	[InlineData("back", 1)]
	public void MainMenuButtonAndBackLeaveTheMission(string command, int level)
	{
		Open(4);
		Do(command);
		Assert.Equal(level, Application.loadedLevel);
	}

	[Fact]
	public void AShotCrowPlaysDeathAndCountsAsAFish()
	{
		Begin(5, 10);
		Do("shoot Crow1", "wait 0.5");
		GameObject crow = Obj("Crow1");
		// A shot crow plays death and is retagged Fish; CurrentMission_4 stays at 10 until the
		// second crow, then becomes 11.
		Assert.Equal("death", crow.GetComponent<Animation>().playing);
		Assert.Equal("Fish", crow.tag);
		Assert.Equal(10, PlayerPrefs.GetInt("CurrentMission_4"));
		Do("shoot Crow2", "wait 0.5");
		Assert.Equal(11, PlayerPrefs.GetInt("CurrentMission_4"));
		Assert.Equal(100, PlayerPrefs.GetInt("UserPoints"));
	}

	[Fact]
	public void InTheSeaATargetTouchingThePlayerFailsTheMissionAndTheSoundsChange()
	{
		Begin(6, 0);
		AudioSource audio = Obj("MissionObjective5").GetComponent<AudioSource>();
		Assert.Equal("Wavesound", audio.clip.name);
		Assert.True(audio.isPlaying);
		Do("touch Fish1", "wait 2");
		AssertPanel("00", false);
		Assert.Equal("Backgroundsound", audio.clip.name);
	}
}
