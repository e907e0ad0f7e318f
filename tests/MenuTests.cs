/*
 * Checks the menu, language and options screens through the Play helpers. It covers the defaults
 * written on first start, device-language detection, the language picker, option toggles and their
 * effect on sound and music, and AdjustGUI scaling for a larger screen. Level changes from these
 * screens wait for the frames to shut, so the tests click and then advance frames before reading
 * Host.Level.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// The four option prefs, which the menu writes as 1 on first start.
	/// </summary>
	static string[] Options => new[] { "option1", "option2", "option3", "option4" };

	[Fact]
	public void MenuSavesDefaultsOpensAndNavigatesOnceTheFramesShut()
	{
		Play.Start("Menu");
		Assert.All(Options, o => Assert.Equal(1, Play.Pref(o)));
		Assert.Equal(0, Play.Pref("mylanguage"));
		// After 40 frames the side frames have settled at x 1 and -1.
		Play.Frames(40);
		Assert.Equal(1f, Play.Find("frameRight").transform.position.x, 3);
		Assert.Equal(-1f, Play.Find("frameLeft").transform.position.x, 3);

		// Highscore leaves both the level and the frames where they were.
		Play.ClickAndWait("btn_MenuHighscore");
		Assert.Equal("Menu", Host.Level);
		Assert.Equal(1f, Play.Find("frameRight").transform.position.x, 3);

		// Options loads only once 30 frames have passed, not on the click itself.
		Play.Click("btn_MenuOptions");
		Assert.Equal("Menu", Host.Level);
		Play.Frames(30);
		Assert.Equal("Options", Host.Level);

		Play.Start("Menu");
		Play.ClickAndWait("btn_MenuPlay");
		Assert.Equal("VehicleSelection", Host.Level);
	}

	[Fact]
	public void FirstRunTakesTheDevicesLanguageWhenTheGameHasIt()
	{
		// German is saved as language 2 and gets the German Play image. pt-BR falls back to
		// English, which is 0.
		foreach (var (device, saved, play) in new[] { ("de-DE", 2, "Play_de"), ("pt-BR", 0, "Play_en") })
		{
			// The reset comes before the device language is set, so the menu's first run reads
			// that language.
			Play.Fresh();
			Host.Prefs["language"] = device;
			Play.Load("Menu");
			Assert.Equal(saved, Play.Pref("mylanguage"));
			Assert.Equal(play, Play.Texture("btn_MenuPlay"));
		}
	}

	[Fact]
	public void LanguagePagePicksALanguageAndReloadsTheMenu()
	{
		Play.Start("Menu");
		Assert.Null(Host.Find("LanguagePage"));
		Play.Click("btn_MenuLanguage");
		Assert.NotNull(Host.Find("LanguagePage"));
		var rest = Play.Inset("lang_fr");
		// Language buttons shrink on press like the other GUI buttons.
		Play.Press("lang_fr");
		Assert.Equal(rest.width * 0.945f, Play.Inset("lang_fr").width, 3);
		Assert.Equal(rest.x + rest.width * 0.0275f, Play.Inset("lang_fr").x, 3);
		Play.Release("lang_fr");
		Assert.Equal(rest.width, Play.Inset("lang_fr").width, 3);
		Play.Frames(30);

		// Releasing French saves 1, closes the page and reloads the menu, so the Play button shows
		// its French texture.
		Assert.Equal(1, Play.Pref("mylanguage"));
		Assert.Null(Host.Find("LanguagePage"));
		Assert.Equal("Play_fr", Play.Texture("btn_MenuPlay"));
		Play.Click("btn_MenuLanguage");
		Assert.Equal("Language_fr", Play.Texture("languageTitle"));
		// Only the chosen language's border is enabled.
		Assert.Equal(new[] { "fr" }, Levels.Codes.Where(c => Play.Gui("border_" + c).enabled));

		// Back closes the page and keeps the language.
		Play.Click("btn_MenuBack");
		Assert.Null(Host.Find("LanguagePage"));
		Play.Frames(30);
		Assert.Equal(1, Play.Pref("mylanguage"));
		Assert.Equal("Play_fr", Play.Texture("btn_MenuPlay"));
	}

	[Fact]
	public void OptionsToggleBetweenOnAndOffAndLeaveAnUnsavedOptionAlone()
	{
		Play.Start("Options", false, ("option1", 1), ("option2", 1), ("option3", 1));
		Assert.Equal("Tilt_en", Play.Texture("btn_Options1"));
		// option1 toggles between 1 (the Tilt image) and 2 (the Touch image).
		Play.Click("btn_Options1");
		Assert.Equal(2, Play.Pref("option1"));
		Assert.Equal("Touch_en", Play.Texture("btn_Options1"));
		Play.Click("btn_Options1");
		Assert.Equal(1, Play.Pref("option1"));
		Assert.Equal("Tilt_en", Play.Texture("btn_Options1"));

		Assert.Equal("Off_en", Play.Texture("btn_Options4"));
		// option4 has no saved value here, so a click stores 0 and the Off image stays.
		Play.Click("btn_Options4");
		Assert.Equal(0, Play.Pref("option4"));
		Assert.Equal("Off_en", Play.Texture("btn_Options4"));

		Play.ClickAndWait("btn_OptionsBack");
		Assert.Equal("Menu", Host.Level);
	}

	[Fact]
	public void SoundOptionMutesTheScreens()
	{
		Play.Start("Menu");
		Assert.Equal(1f, Play.Find("Menu").audio.volume);
		Play.ClickAndWait("btn_MenuOptions");
		Play.Click("btn_Options4");
		// An option4 value of 2 mutes the menu's audio source once the menu is shown again.
		Assert.Equal(2, Play.Pref("option4"));
		Play.ClickAndWait("btn_OptionsBack");
		Assert.Equal(0f, Play.Find("Menu").audio.volume);
	}

	[Fact]
	public void OneMusicPlayerLivesThroughLoadsAndFollowsTheMusicOption()
	{
		Play.Start("Menu");
		var music = Play.Find("Music").audio;
		Assert.True(music.isPlaying);
		Play.ClickAndWait("btn_MenuOptions");
		// Only one Music object exists after the load, and it is the same source.
		Assert.Single(Host.Objects, o => o.name == "Music");
		Assert.Same(music, Play.Find("Music").audio);
		Assert.True(music.isPlaying);

		// Option 3 switches the music off and back on.
		Play.Click("btn_Options3");
		Assert.False(music.isPlaying);
		Play.Click("btn_Options3");
		Assert.True(music.isPlaying);

		// Loading a ride stops the music within two frames.
		Play.Load("GamePlay_1");
		Play.Frames(2);
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void AdjustGUIScalesFrom480x320AndRemovesItself()
	{
		Play.Fresh();
		// At 960×640, double the 480×320 base, the insets double: (340, 340, 280, 80) is (170,
		// 170, 140, 40) at the base.
		Host.SetScreen(960, 640);
		Play.Load("Menu");
		var inset = Play.Inset("btn_MenuPlay");
		Assert.Equal((340f, 340f, 280f, 80f), (inset.x, inset.y, inset.width, inset.height));
		// AdjustGUI removes its own component after scaling.
		Assert.Null(Play.Find("AdjustGUI").GetComponent<AdjustGUI>());

		var go = new GameObject("texts");
		// The object starts inactive so the arrays are filled before AdjustGUI acts on activation.
		// A TextArray1 text has its offset doubled and takes BigFont1.
		go.SetActive(false);
		var big = go.AddComponent<GUIText>();
		big.pixelOffset = new Vector2(10, 20);
		var adjust = go.AddComponent<AdjustGUI>();
		adjust.TextureArray = new GUITexture[0];
		adjust.TextArray1 = new[] { big };
		adjust.TextArray2 = new GUIText[0];
		adjust.BigFont1 = new Font { name = "big" };
		go.SetActive(true);
		Assert.Equal((20f, 40f), (big.pixelOffset.x, big.pixelOffset.y));
		Assert.Equal("big", big.font.name);
	}
}
