/*
 * Checks the shared GUI helpers: buttons that shrink when pressed and restore, the alert that
 * picks its image from StaticAlertGUI.currentAlert, AKButton placing a texture centred on a point,
 * and smooth moves that end exactly on their targets. AssertShrunk holds the press geometry: 94.5%
 * of the size, shifted by 2.75% on each side so the centre stays put.
 */
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

public class GuiHelperTests
{
	static void AssertShrunk(Rect rest, Rect now)
	{
		// For example, a 200-wide button becomes 189 wide and its x moves right by 5.5.
		Assert.Equal(rest.width * 0.945f, now.width, 3);
		Assert.Equal(rest.height * 0.945f, now.height, 3);
		Assert.Equal(rest.x + rest.width * 0.0275f, now.x, 3);
		Assert.Equal(rest.y + rest.height * 0.0275f, now.y, 3);
	}

	[Fact]
	public void ButtonsShrinkOnPressAndComeBackOnReleaseOrLeave()
	{
		Play.Start("Menu");
		var rest = Play.Inset("btn_MenuPlay");
		Play.Press("btn_MenuPlay");
		AssertShrunk(rest, Play.Inset("btn_MenuPlay"));
		// Leaving the button while it is held restores the rest rect without any release.
		Play.Send("btn_MenuPlay", "OnMouseExit");
		Assert.Equal(rest, Play.Inset("btn_MenuPlay"));
		var still = Play.Inset("btn_MenuHighscore");
		Play.Press("btn_MenuHighscore");
		AssertShrunk(still, Play.Inset("btn_MenuHighscore"));
		Play.Release("btn_MenuHighscore");
		Assert.Equal(still, Play.Inset("btn_MenuHighscore"));
		// With flag set to 1, the button no longer shrinks when pressed.
		Play.Find("btn_MenuHighscore").GetComponent<ZoomingGUINew>().flag = 1;
		Play.Press("btn_MenuHighscore");
		Assert.Equal(still, Play.Inset("btn_MenuHighscore"));

		Play.Click("btn_MenuLanguage");
		// Language buttons also glow on hover and go back to normal when the pointer leaves.
		Play.Send("lang_fr", "OnMouseEnter");
		Assert.Equal("lang_fr_glow", Play.Texture("lang_fr"));
		Play.Send("lang_fr", "OnMouseExit");
		Assert.Equal("lang_fr", Play.Texture("lang_fr"));

		Play.Start("Options", false, ("option1", 1));
		rest = Play.Inset("btn_Options1");
		Play.Press("btn_Options1");
		// The options button shrinks the same way. Pressing it and leaving without a release does
		// not toggle option1.
		AssertShrunk(rest, Play.Inset("btn_Options1"));
		Play.Send("btn_Options1", "OnMouseExit");
		Assert.Equal(rest, Play.Inset("btn_Options1"));
		Assert.Equal(1, Play.Pref("option1"));
	}

	[Fact]
	public void AlertShowsTheImageOfTheCurrentAlert()
	{
		Play.Start("VehicleSelection");
		// The alert group is switched on directly, so the alert draws without a purchase click.
		Play.Find("VehicleDisplayRotation").GetComponent<VehicleDisplayRotation>().alertGroup.active = true;
		var names = new[] { "UnlockCar", "UnlockPaint", "UnlockTyre", "UnlockSpeed", "UnlockHandle", "UnlockBraking", "UnlockTheme", "UnlockCash" };
		for (int k = 1; k <= 8; k++)
		{
			// Alerts 1 to 8 map in order to the eight image names in the current language.
			StaticAlertGUI.currentAlert = k;
			Play.Frames(1);
			Assert.Equal(names[k - 1] + "_en", Play.Texture("alert"));
		}
		// With 9, the cash image from alert 8 is still shown.
		StaticAlertGUI.currentAlert = 9;
		Play.Frames(1);
		Assert.Equal("UnlockCash_en", Play.Texture("alert"));
	}

	static void WritePng(string name, int width, int height)
	{
		// Writes only 24 bytes: a fixed run of leading bytes, then width and height as big-endian
		// 16-bit values at bytes 18-19 and 22-23. A width of 100 puts 0 and 100 there.
		var data = new byte[24];
		new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82 }.CopyTo(data, 0);
		data[18] = (byte)(width >> 8); data[19] = (byte)width;
		data[22] = (byte)(height >> 8); data[23] = (byte)height;
		// The file goes under Resources in the test's base directory and is named after the
		// texture.
		Directory.CreateDirectory(Path.Combine(System.AppContext.BaseDirectory, "Resources"));
		File.WriteAllBytes(Path.Combine(System.AppContext.BaseDirectory, "Resources", name + ".png"), data);
	}

	[Fact]
	public void AKButtonCentresItsTexturesOnItsPositionAndScales()
	{
		Play.Start("Menu");
		WritePng("akbutton", 100, 40);
		WritePng("akbutton_glow", 100, 40);
		var prefab = new GameObject("akbutton");
		prefab.AddComponent<GUITexture>();
		Host.Prefab(prefab);
		var button = new AKButton(prefab.transform, "akbutton", "akbutton_glow", new Vector2(200, 300));
		var gui = Play.Gui("akbutton(Clone)");
		// A 100×40 texture centred on (200, 300) starts at (150, 280).
		Assert.Equal(new Rect(150, 280, 100, 40), gui.pixelInset);
		button.setGlow();
		Assert.Equal("akbutton_glow", gui.texture.name);
		button.setNormal();
		Assert.Equal("akbutton", gui.texture.name);
		button.setScale(new Vector2(2, 0.5f));
		// Scaling by (2, 0.5) gives 200×20 about the same centre: 200 - 100 and 300 - 10.
		Assert.Equal(new Rect(100, 290, 200, 20), gui.pixelInset);
		button.setPosition(new Vector2(300, 100));
		// Moving to (300, 100) keeps the scaled size: 300 - 100 and 100 - 10.
		Assert.Equal(new Rect(200, 90, 200, 20), gui.pixelInset);
	}

	[Fact]
	public void SmoothMovesCarryImagesAndLabelsToTheEnd()
	{
		Play.Start("VehicleSelection");
		var screen = Play.Find("VehicleSelection").GetComponent<VehicleSelection>();
		var image = Play.Gui("cash_icon");
		var label = new AKLabel(Play.Find("VehicleDisplayRotation").GetComponent<VehicleDisplayRotation>().labelPrefab, new Vector3(0, 0, 1), "moving", 12);
		screen.StartCoroutine(screen.SmoothMoveImage(image, new Vector2(10, 20), 0.5f));
		screen.StartCoroutine(screen.SmoothMoveText(label, new Vector2(-50, 70), 0.5f));
		// After 5 frames the image is still on its way. By 125 frames both moves have landed
		// exactly on their targets.
		Play.Frames(5);
		Assert.NotEqual(10f, image.pixelInset.x);
		Play.Frames(120);
		Assert.Equal((10f, 20f), (image.pixelInset.x, image.pixelInset.y));
		Assert.Equal((-50f, 70f), (label.position.x, label.position.y));
	}
}
