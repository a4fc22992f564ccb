/*
 * Drives the main menu, level 0, through its buttons and the back key, and reads the console
 * output to see which level loads, which pages open and how the rate dialog's answer decides the
 * stored Rated value and quitting.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void PlayOpensTheSeriesScreenAndShopTheShop()
	{
		Open(0);
		Do("click PlayClick");
		Assert.Equal(1, Application.loadedLevel);
		Open(0);
		Do("click ShopClick");
		Assert.Equal(7, Application.loadedLevel);
	}

	[Fact]
	public void FacebookAndStoreOpenTheirPages()
	{
		Open(0);
		Do("click facebookClick", "click StoreClick");
		Assert.Contains("OpenURL: https://www.facebook.com/pages/", Printed);
		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=", Printed);
	}

	[Fact]
	public void ShareHandsAndroidASendIntentWithSubjectAndLink()
	{
		Open(0);
		Do("click Share_Click");
		Assert.Contains("startActivity: android.intent.action.SEND text/plain android.intent.extra.SUBJECT=Best Sniper Shooting Game android.intent.extra.TEXT=https://play.google.com/store/apps/details?id=", Printed);
	}

	[Fact]
	public void BackQuitsAtOnceWhenRated()
	{
		// A stored Rated of 5 must skip the dialog altogether.
		Open(0, "Rated", 5);
		Do("back");
		Assert.True(Host.quit);
		Assert.DoesNotContain("Like this game?", Printed);
	}

	[Theory]
	[InlineData("rate", 5, true)]
	[InlineData("remind", 0, false)]
	[InlineData("decline", 0, false)]
	public void BackUnratedAsksAndEachAnswerQuits(string answer, int rated, bool storeOpened)
	{
		Open(0);
		// MobileNativeRateUs takes its answer from the next console line, so the answer is queued
		// before back brings up the dialog.
		Console.SetIn(new StringReader(answer + "\n"));
		Do("back");
		Assert.Contains("Like this game?", Printed);
		Assert.True(Host.quit);
		Assert.Equal(rated, PlayerPrefs.GetInt("Rated"));
		// Only rating opens the market address, because the rate dialog opens its URL on RATED
		// alone.
		Assert.Equal(storeOpened, Printed.Contains("OpenURL: market://details?id="));
	}

	[Fact]
	public void OpeningTheMenuCachesTheInterstitialThatTheSeriesScreenShows()
	{
		Open(0);
		Do("click PlayClick");
		Assert.Contains("Chartboost: interstitial shown at Default", Printed);
	}
}
