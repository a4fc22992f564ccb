/*
 * Play-mode tests that load a scene by number with Open, script time, clicks and shots through Do
 * commands, and then inspect scene objects found by name with Obj. BeginSea and SharkHP share the
 * scene-6 start sequence and the shark's health read.
 */
using UnityEngine;
using Xunit;

public class TargetTests : GameTest
{
	static void BeginSea()
	{
		Open(6);
		// Every shark test starts from a fresh scene 6 with the begin control pressed before any
		// shot.
		Do("wait 12", "click ClickBegin", "wait 1.5");
	}

	static int SharkHP()
	{
		return Obj("Shark").GetComponent<DamageManager>().HP;
	}

	[Fact]
	public void BodyAndHeadHitsDamageTheSharkUntilItDies()
	{
		BeginSea();
		Do("shoot Body");
		Assert.Equal(80, SharkHP());
		Do("shoot Head");
		Assert.Equal(20, SharkHP());
		Do("shoot Body");
		// The third hit must remove the shark, so Obj finds nothing.
		Assert.Null(Obj("Shark"));
	}

	[Fact]
	public void DamageIsTruncatedAfterTheMultiplier()
	{
		BeginSea();
		Obj("Body").GetComponent<Hit_Body>().DamageMult = 1.33f;
		Do("shoot Body");
		Assert.Equal(74, SharkHP());
	}

	[Fact]
	public void ASuspendedTargetTakesNoMoreHits()
	{
		Open(2);
		Do("wait 10", "click ClickBegin", "wait 2.5", "shoot Fish1", "wait 1");
		// Zeroing the rotation after the first hit acts as a marker that any reaction to the
		// second shot would change.
		Obj("Fish1").transform.eulerAngles = Vector3.zero;
		Do("shoot Fish1", "wait 0.5");
		// Comparing strings avoids exact float equality on the angles.
		Assert.Equal(Vector3.zero.ToString(), Obj("Fish1").transform.eulerAngles.ToString());
	}

	[Fact]
	public void TheGunShowsTheMaterialOfTheGunBought()
	{
		Open(2, "GunModel", 3);
		Do("wait 10", "click ClickBegin", "wait 2.5");
		Assert.Equal("Gun3", Obj("Gun").renderer.material.name);
	}

	[Fact]
	public void Series1ManagerKeepsOnlyTheCurrentPoolMissionActive()
	{
		PlayerPrefs.SetInt("CurrentMission", 1);
		GameObject[] missions = { new GameObject("A"), new GameObject("B"), new GameObject("C") };
		new GameObject("Manager").AddComponent<Series_1_Manager>().Missions = missions;
		// One frame lets the manager apply CurrentMission 1 to index 1.
		Host.Frame();
		Assert.Equal(new[] { false, true, false }, new[] { missions[0].activeSelf, missions[1].activeSelf, missions[2].activeSelf });
	}

	[Fact]
	public void PlayerTargetTurnsNinetyDegreesAboutYOverOneSecond()
	{
		Open(2);
		Do("wait 0.5");
		Assert.InRange(Obj("Fish1").transform.eulerAngles.y, 1f, 89f);
		Do("wait 0.6");
		// An exact 90 after 1.1 seconds shows the turn stops at its end.
		Assert.Equal(90f, Obj("Fish1").transform.eulerAngles.y);
	}

	[Fact]
	public void RagdollLooksAtTheRootOfItsHierarchyByDefault()
	{
		Open(6);
		Assert.Same(Obj("Shark"), Obj("Shark").GetComponent<AS_RagdollReplace>().LootAtObject);
	}
}
