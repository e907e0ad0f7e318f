/*
 * Drives the vehicle-selection scene with clicks and frames, then checks the saved prefs, the GUI
 * textures and insets, and the on-screen texts. StartWithCash loads the scene once so its first
 * visit writes the defaults, then overrides the cash and reloads. Every purchase test therefore
 * starts from the same owned bike 1 with a known budget. Prices, stat bars and alert images are
 * read back from what is shown on screen.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class GarageTests
{
	/// <summary>The garage after a first visit has written its defaults, with this much cash.</summary>
	static void StartWithCash(int cash)
	{
		Play.Start("VehicleSelection");
		// The cash is set after the first load has written the defaults, and it takes effect on
		// the reload.
		PlayerPrefs.SetInt("availableCash", cash);
		Play.Load("VehicleSelection");
		Play.Frames(1);
	}

	/// <summary>
	/// Reads the texture on bike N's body renderer. Its name carries the bike and the paint, as
	/// paint_1_2 does for bike 1 in paint 2.
	/// </summary>
	static Texture Paint(int bike) => Play.Find("bike_" + bike).GetComponent<Renderer>().material.mainTexture;

	[Fact]
	public void FirstVisitWritesDefaultsAndBrowsingShowsEachBike()
	{
		Play.Start("VehicleSelection");
		// A first visit sets firstTimeFlag to 2 and owns only bike 1 and theme 1. For bike 5,
		// paint 3 and tyre 3 are owned and paint 4 and tyre 4 are not.
		Assert.Equal(2, Play.Pref("firstTimeFlag"));
		Assert.Equal((1, 0, 1), (Play.Pref("vehicleStatus1"), Play.Pref("vehicleStatus2"), Play.Pref("themeStatus_1")));
		Assert.Equal((1, 0, 1, 0), (Play.Pref("paintStatus5_3"), Play.Pref("paintStatus5_4"), Play.Pref("tyreStatus5_3"), Play.Pref("tyreStatus5_4")));
		Assert.True(PlayerPrefs.GetInt("availableCash", -1) == 0);
		// The bar width equals the speed stat. The bar and the max line each move by 5 for bike 2:
		// 35 becomes 40 and 70 becomes 75.
		Assert.Equal(35f, Play.Inset("speedBar").width);
		Assert.Equal(70f, Play.Inset("speedMaxLine").x);
		Assert.Superset(new System.Collections.Generic.HashSet<string> { "35", "30", "20" }, new System.Collections.Generic.HashSet<string>(Play.Texts()));

		Play.Click("btn_VehicleNext");
		Assert.Equal(40f, Play.Inset("speedBar").width);
		Assert.Equal(75f, Play.Inset("speedMaxLine").x);
		// A locked bike moves its features group to y -1000 and shows the lock, and its Play
		// button does not take the click. The 5000 shown is its price.
		Assert.Equal(-1000f, Play.Find("featuresGroup").transform.position.y);
		Assert.NotNull(Host.Find("lock"));
		Assert.False(Host.Mouse("btn_VehiclePlay", "OnMouseUpAsButton"));
		Assert.Contains("5000", Play.Texts());
		// Nine Next clicks in all end on bike 8, not past it. Nine Prev clicks from there end on
		// bike 1, so browsing stops at both ends.
		for (int i = 0; i < 8; i++) Play.Click("btn_VehicleNext");
		Assert.Equal(8, VehicleDisplayRotation.targetDisplayedCar);
		Assert.NotNull(Host.Find("bike_8"));
		for (int i = 0; i < 9; i++) Play.Click("btn_VehiclePrev");
		Assert.Equal(1, VehicleDisplayRotation.targetDisplayedCar);
		Assert.Equal(0f, Play.Find("featuresGroup").transform.position.y);
		Assert.Null(Host.Find("lock"));

		var turntable = Play.Find("VehicleDisplayRotation").transform;
		// The drag goes 30 pixels left and 40 down from the press point. It sets the turntable
		// speed to 5, turns it, and lowers SmoothFollowCopy.zCor by 2.
		Host.SetMousePosition(200, 100);
		Play.Press("VehicleDisplayRotation");
		float zoom = SmoothFollowCopy.zCor;
		Host.SetMousePosition(170, 60);
		Play.Send("VehicleDisplayRotation", "OnMouseDrag");
		Assert.Equal(5f, Play.Find("VehicleDisplayRotation").GetComponent<VehicleDisplayRotation>().speed);
		Assert.NotEqual(Quaternion.identity, turntable.rotation);
		Assert.Equal(zoom - 2, SmoothFollowCopy.zCor, 3);
	}

	[Fact]
	public void BuyingABikeUnlocksItWhenTheCashCoversIt()
	{
		// With 6000 cash, bike 2 at 5000 shows the car-unlock alert with Get Coins disabled.
		// Confirming unlocks it and leaves 1000.
		StartWithCash(6000);
		Play.Click("btn_VehicleNext");
		Play.Click("btn_VehicleBuyAlert");
		Play.Frames(1);
		Assert.Equal("UnlockCar_en", Play.Texture("alert"));
		Assert.Contains("5000", Play.Texts());
		Assert.False(Play.Gui("btn_GetCoins").enabled);
		Play.Click("btn_VehicleBuyConfirm");
		Assert.Equal(1, Play.Pref("vehicleStatus2"));
		Assert.Equal(1000, Play.Pref("availableCash"));
		Assert.Null(Host.Find("alert"));
		Assert.Null(Host.Find("lock"));
		Assert.Equal(0f, Play.Find("featuresGroup").transform.position.y);
		Assert.Contains("1000", Play.Texts());
		Play.Click("btn_VehiclePlay");
		Assert.Equal(2, Play.Pref("selectedCar"));
		// Play loads one of GamePlay_1 to GamePlay_4, so only the pattern is checked.
		Assert.Matches("^GamePlay_[1-4]$", Host.Level);
		Play.Load("VehicleSelection");

		// Bike 3 costs more than the 1000 left. The alert therefore shows the cash image, disables
		// Confirm and enables Get Coins, and Cancel buys nothing.
		Play.Click("btn_VehicleNext");
		Play.Click("btn_VehicleBuyAlert");
		Play.Frames(1);
		Assert.Equal("UnlockCash_en", Play.Texture("alert"));
		Assert.False(Play.Gui("btn_VehicleBuyConfirm").enabled);
		Assert.True(Play.Gui("btn_GetCoins").enabled);
		Play.Click("btn_VehicleBuyCancel");
		Assert.Null(Host.Find("alert"));
		Assert.Equal(0, Play.Pref("vehicleStatus3"));
	}

	[Fact]
	public void PaintsAndTyresApplyWhenOwnedAndAreBoughtThroughTheAlert()
	{
		StartWithCash(2000);
		// The tyre tab enables the tyre swatches and their border and hides the paint ones.
		Play.Click("tab_Tyres");
		Assert.True(Play.Gui("tyre_1").enabled);
		Assert.False(Play.Gui("paint_1").enabled);
		Assert.True(Play.Gui("tyreBorder").enabled);
		Assert.False(Play.Gui("colourBorder").enabled);
		Play.Click("tyre_2");
		Play.Frames(1);
		Assert.Equal(0.5882353f, Play.Find("bike_1_tyres").GetComponent<Renderer>().material.color.g, 4);
		Assert.Equal(2, Play.Pref("selectedTyre1"));
		// Tyre 8 is not owned, so clicking it opens the tyre alert priced at 2000 instead of
		// applying the tyre.
		Play.Click("tyre_8");
		Play.Frames(1);
		Assert.Equal("UnlockTyre_en", Play.Texture("alert"));
		Assert.Contains("2000", Play.Texts());
		Play.Click("btn_VehicleBuyCancel");

		Play.Click("tab_Paint");
		Assert.Contains("2500", Play.Texts());
		// An owned paint changes both the body and the reflection texture. It also moves the
		// colour border onto its swatch and saves selectedColour1.
		Play.Click("paint_2");
		Play.Frames(1);
		Assert.Equal("paint_1_2", Paint(1).name);
		Assert.Equal("paint_1_2", Play.Find("bike_1_reflection").GetComponent<Renderer>().material.mainTexture.name);
		Assert.Equal(Play.Inset("paint_2").x, Play.Inset("colourBorder").x);
		Assert.Equal(2, Play.Pref("selectedColour1"));

		Play.Click("paint_4");
		Play.Frames(1);
		Assert.Equal("UnlockPaint_en", Play.Texture("alert"));
		Assert.Contains("1000", Play.Texts());
		// Cancelling the paint 4 alert keeps paint 2 selected and shown.
		Play.Click("btn_VehicleBuyCancel");
		Assert.Equal(2, VehicleDisplayRotation.selectedColour);
		Assert.Equal("paint_1_2", Paint(1).name);

		Play.Click("paint_4");
		// Confirming pays 1000 of the 2000 and marks paintStatus1_4 as owned. It then applies the
		// paint and swaps the swatch to its owned texture.
		Play.Click("btn_VehicleBuyConfirm");
		Play.Frames(1);
		Assert.Equal(1, Play.Pref("paintStatus1_4"));
		Assert.Equal(1000, Play.Pref("availableCash"));
		Assert.Equal("paint_1_4", Paint(1).name);
		Assert.Equal(4, Play.Pref("selectedColour1"));
		Assert.Equal("paint_4", Play.Texture("paint_4"));
	}

	[Fact]
	public void UpgradesCostMoreEachStepAndStopAtTheMaximum()
	{
		StartWithCash(3000);
		Play.Click("tab_Upgrade");
		Assert.True(Play.Gui("upgrade_speed").enabled);
		Assert.Contains("500", Play.Texts());
		// Speed upgrades cost 500, then 1000, then 1500, and each raises the stat by 5 from 35.
		// The three together take exactly the 3000 budget.
		foreach (var (price, stat) in new[] { (500, 40), (1000, 45), (1500, 50) })
		{
			Play.Click("upgrade_speed");
			Play.Frames(1);
			Assert.Equal("UnlockSpeed_en", Play.Texture("alert"));
			Assert.Contains(price.ToString(), Play.Texts());
			Play.Click("btn_VehicleBuyConfirm");
			Assert.Equal(stat, Play.Pref("speedPercernt1"));
			Assert.Equal((float)stat, Play.Inset("speedBar").width);
			Assert.Contains(stat.ToString(), Play.Texts());
		}
		Assert.Equal(0, Play.Pref("availableCash"));
		// After the third step the next price is -1 and the button shows the maxed image. A
		// further click selects no upgrade and opens no alert.
		Assert.Equal(-1, VehicleDisplayRotation.upgradePrice[1]);
		Assert.Equal("upgrade_maxed_1", Play.Texture("upgrade_speed"));
		Play.Click("upgrade_speed");
		Assert.Equal(0, VehicleDisplayRotation.selectedUpgrade);
		Assert.Null(Host.Find("alert"));
	}

	[Fact]
	public void LeavingTheGarage()
	{
		Play.Start("VehicleSelection");
		// Back and Shop change level only after the frames shut, so they wait 30 frames. Play
		// loads at once.
		Play.ClickAndWait("btn_VS_Back");
		Assert.Equal("Menu", Host.Level);
		Play.Start("VehicleSelection");
		Play.ClickAndWait("btn_VehicleDisplayShop");
		Assert.Equal("Shop", Host.Level);
		Play.Start("VehicleSelection");
		Play.Click("btn_VehiclePlay");
		Assert.Matches("^GamePlay_[1-4]$", Host.Level);
	}
}
