/*
 * Plays the ThemeSelection scene through its alert flow: a locked theme opens an alert whose
 * confirm spends cash and unlocks the theme when it is affordable, and otherwise only closes the
 * alert; an unlocked theme starts gameplay; back and shop buttons change level.
 */
using StandIn;
using Xunit;

public class ThemeSelectionTests
{
	[Fact]
	public void ConfirmBuysALockedThemeAndAnUnlockedOneStartsTheRide()
	{
		// Theme 1 starts unlocked and 25000 covers theme 2, so confirm takes 10000 and leaves
		// 15000.
		Play.Start("ThemeSelection", false, ("themeStatus_1", 1), ("availableCash", 25000));
		Play.Click("btn_ThemeBuySelect_2");
		Play.Frames(1);
		Assert.Equal(7, StaticAlertGUI.currentAlert);
		Assert.Equal("UnlockTheme_en", Play.Texture("alert"));
		Assert.Contains("10000", Play.Texts());

		Play.Click("btn_ThemeBuyConfirm");
		Assert.Equal(15000, Play.Pref("availableCash"));
		Assert.Equal(1, Play.Pref("themeStatus_2"));
		Assert.Null(Host.Find("alert"));
		Assert.Contains("15000", Play.Texts());
		// Once bought, the button shows the theme's own texture.
		Assert.Equal("theme_2", Play.Texture("btn_ThemeBuySelect_2"));

		Play.Click("btn_ThemeBuySelect_1");
		Assert.Equal(1, Play.Pref("selectedTheme"));
		Assert.Equal("GamePlay_1", Host.Level);
	}

	[Fact]
	public void WithoutTheCashTheAlertAsksForCashAndConfirmBuysNothing()
	{
		Play.Start("ThemeSelection", false, ("availableCash", 5000));
		Play.Click("btn_ThemeBuySelect_3");
		Play.Frames(1);
		// With only 5000, theme 3 gets alert 8 with the cash texture instead of alert 7.
		Assert.Equal(8, StaticAlertGUI.currentAlert);
		Assert.Equal("UnlockCash_en", Play.Texture("alert"));
		Play.Click("btn_ThemeBuyConfirm");
		Assert.Equal(5000, Play.Pref("availableCash"));
		Assert.Equal(0, Play.Pref("themeStatus_3"));
		Assert.Null(Host.Find("alert"));

		Play.Click("btn_ThemeBuySelect_3");
		Assert.NotNull(Host.Find("alert"));
		Play.Click("btn_ThemeBuyCancel");
		Assert.Null(Host.Find("alert"));

		Play.ClickAndWait("btn_ThemeBack");
		Assert.Equal("VehicleSelection", Host.Level);
		Play.Start("ThemeSelection");
		Play.ClickAndWait("btn_ThemeDisplayShop");
		Assert.Equal("Shop", Host.Level);
	}
}
