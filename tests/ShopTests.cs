/*
 * Buys guns in the shop, level 7, with stored UserPoints, and checks the prices, the stored
 * GunModel, the note that slides in and out, and the panel carousel.
 */
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	[Fact]
	public void BuyingTakesThePriceAndStoresTheGun()
	{
		Open(7);
		Assert.Equal("00", Text("MoneyTotalText"));
		Open(7, "UserPoints", 2500);
		Do("click Buy_1_Click", "wait 1.5");
		// 2500 less the 2000 of gun 1 leaves 500, so the 3000 gun then fails and takes nothing.
		Assert.Equal("500", Text("MoneyTotalText"));
		Assert.Equal(1, PlayerPrefs.GetInt("GunModel"));
		Assert.Equal("You have purchased new gun...!", Text("NoteTxt"));
		Assert.Equal(0f, Obj("CanvesNote").transform.position.y);
		Do("wait 5");
		// Five seconds later the note is back up at y 500.
		Assert.Equal(500f, Obj("CanvesNote").transform.position.y);
		Do("click Buy_2_Click");
		Assert.Equal("Sorry you don't have money to buy this...!", Text("NoteTxt"));
		Assert.Equal(500, PlayerPrefs.GetInt("UserPoints"));
	}

	[Theory]
	[InlineData("Buy_1_Click", 2000, 1)]
	[InlineData("Buy_2_Click", 3000, 2)]
	[InlineData("Buy_3_Click", 5000, 3)]
	public void EachGunNeedsItsFullPrice(string buy, int price, int gun)
	{
		// One point short buys nothing; exactly the price buys the gun and leaves zero, shown as
		// 00.
		Open(7, "UserPoints", price - 1);
		Do("click " + buy);
		Assert.Equal(0, PlayerPrefs.GetInt("GunModel"));
		Open(7, "UserPoints", price);
		Do("click " + buy);
		Assert.Equal(gun, PlayerPrefs.GetInt("GunModel"));
		Assert.Equal("00", Text("MoneyTotalText"));
	}

	[Fact]
	public void TheGunHeldAlreadyDoesNothing()
	{
		Open(7, "UserPoints", 9000, "GunModel", 3);
		Do("click Buy_3_Click");
		Assert.Equal(9000, PlayerPrefs.GetInt("UserPoints"));
		Assert.Equal("", Text("NoteTxt"));
	}

	[Fact]
	public void RightArrowCyclesTheGunPanels()
	{
		Open(7);
		foreach (string shown in new[] { "Gun_2_Panel", "Gun_3_Panel", "Gun_1_Panel" })
		{
			Do("click ArrowRight_Click", "wait 1.5");
			foreach (string panel in new[] { "Gun_1_Panel", "Gun_2_Panel", "Gun_3_Panel" })
				Assert.Equal(panel == shown ? 0f : -2000f, Obj(panel).transform.position.x);
		}
	}

	[Theory]
	[InlineData("click MainMenu")]
	[InlineData("back")]
	public void OpeningShowsAnInterstitialAndMainMenuOrBackLeave(string command)
	{
		Open(7);
		Assert.Contains("Chartboost: interstitial shown at Default", Printed);
		Do(command);
		Assert.Equal(0, Application.loadedLevel);
	}
}
