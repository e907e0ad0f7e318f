// The level builders: each scene's objects as the engine would load them, with only the fields
// that the scripts use, blank placeholder art (named textures with a size), sizes for bounds,
// and the game's own components. Layouts are for a 480 x 320 screen; AdjustGUI scales them.
using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Host calls Build with a level name once Start has registered it as the level builder.
/// </summary>
public static class Levels
{
	/// <summary>
	/// Eight codes whose order is used twice: as the flag buttons' btnNumber and as the order of
	/// every Language texture array.
	/// </summary>
	public static readonly string[] Codes = { "en", "fr", "de", "it", "es", "zh", "ja", "ar" };

	/// <summary>A GamePlay level's MobileControls follows this (the start's --mobile).</summary>
	public static bool MobileControls;

	/// <summary>
	/// Gathers each GUITexture that Gui makes during one Build. It is cleared at the start of Build
	/// and handed to AdjustGUI at the end, so AdjustGUI gets exactly the textures of the level just
	/// built.
	/// </summary>
	static readonly List<GUITexture> guis = new List<GUITexture>();

	/// <summary>Resets the engine stand-in and makes this the level builder.</summary>
	public static void Start(bool mobile)
	{
		Host.Reset();
		Host.SetMobile(mobile);
		// Kept here as well because Ride reads it later, whenever a GamePlay level is built.
		MobileControls = mobile;
		Host.SetLevelBuilder(Build);
	}

	public static bool Build(string level)
	{
		// Accepts the five menu scenes or GamePlay_ followed by an integer. For example,
		// "GamePlay_3" passes because Substring(9) is "3", while "GamePlay_x" fails TryParse, so
		// Build returns false without building anything.
		bool known = level == "Menu" || level == "Options" || level == "VehicleSelection" || level == "ThemeSelection" || level == "Shop"
			|| level.StartsWith("GamePlay_") && int.TryParse(level.Substring(9), out _);
		if (!known) return false;
		guis.Clear();
		// Each level but Menu gets Language and Music here; Menu calls Common itself once its own
		// component exists.
		if (level != "Menu") Common();
		switch (level)
		{
			case "Menu": Menu(); break;
			case "Options": Options(); break;
			case "VehicleSelection": Garage(); break;
			case "ThemeSelection": Themes(); break;
			case "Shop": Shop(); break;
			// Only GamePlay_ names reach the default, since other unknown names returned above;
			// every ride number gets the same Ride layout.
			default: Ride(); break;
		}
		// AdjustGUI is added last so that its TextureArray holds every Gui the level made; its
		// text arrays are empty, so it scales only textures.
		var adjust = Obj("AdjustGUI").AddComponent<AdjustGUI>();
		adjust.TextureArray = guis.ToArray();
		adjust.TextArray1 = new GUIText[0];
		adjust.TextArray2 = new GUIText[0];
		adjust.BigFont1 = new Font { name = "BigFont1" };
		adjust.BigFont2 = new Font { name = "BigFont2" };
		return true;
	}

	// ---- helpers ----

	static Texture2D Tex(string name, int width = 64, int height = 32) => new Texture2D(width, height) { name = name };

	static AudioClip Clip(string name) => new AudioClip { name = name };

	/// <summary>
	/// The position is set after parenting, so x, y and z are local to the parent when one is
	/// given.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GUITexture Gui(string name, float x, float y, float w, float h, Transform parent = null, string texture = null)
	{
		var gui = Obj(name, parent).AddComponent<GUITexture>();
		// The texture takes the object's name unless another name is passed, and its pixel size is
		// the inset's size truncated to int.
		gui.texture = Tex(texture ?? name, (int)w, (int)h);
		gui.pixelInset = new Rect(x, y, w, h);
		// Registering here is what puts a texture into AdjustGUI's list; Button, Localized, Static
		// and Alert all come through Gui.
		guis.Add(gui);
		return gui;
	}

	/// <summary>
	/// Adding the script T to the texture's own object lets mouse events on that texture reach T.
	/// </summary>
	static T Button<T>(string name, float x, float y, float w, float h, Transform parent = null) where T : Component =>
		Gui(name, x, y, w, h, parent).gameObject.AddComponent<T>();

	/// <summary>A button that shows the localized texture of serial and shrinks when pressed.</summary>
	static T Localized<T>(string name, int serial, float x, float y, float w, float h, Transform parent = null) where T : Component
	{
		var button = Button<T>(name, x, y, w, h, parent);
		// The same serial goes to every back button (8) and to the menu, garage, theme and shop
		// play buttons (1).
		button.gameObject.AddComponent<ZoomingGUINew>().serial = serial;
		return button;
	}

	static GameObject Static(string name, int serial, float x, float y, float w, float h, Transform parent = null)
	{
		var gui = Gui(name, x, y, w, h, parent);
		// StaticGUI gets a serial but no button script; it serves titles and result images.
		gui.gameObject.AddComponent<StaticGUI>().serial = serial;
		return gui.gameObject;
	}

	static Transform LabelPrefab()
	{
		var go = Obj("label");
		go.AddComponent<GUIText>();
		// Each call makes a new prefab, so every scene that needs labels gets its own, which
		// ThemeSelection passes to AKLabel.
		return Host.Prefab(go.transform);
	}

	static Transform AdPrefab()
	{
		var go = Obj("AdMob");
		// A prefab holding LocalAdManager, handed to Menu and GamePlay as Ad_Mob_prefab.
		go.AddComponent<LocalAdManager>();
		return Host.Prefab(go.transform);
	}

	static GameObject Framed(string name, out GUITexture frameLeft, out GUITexture frameRight)
	{
		var go = Obj(name);
		// The audio source sits on the object that gets the screen script, because scripts such as
		// ThemeSelection play their sounds through their own audio.
		go.AddComponent<AudioSource>();
		// Each half covers half of the 480 x 320 layout, the left from x 0 and the right from x
		// 240.
		frameLeft = Gui("frameLeft", 0, 0, 240, 320);
		frameRight = Gui("frameRight", 240, 0, 240, 320);
		return go;
	}

	/// <summary>The alert image that shows StaticAlertGUI.currentAlert's localized picture (34 to 41).</summary>
	static GUITexture Alert(Transform parent)
	{
		// Centred across the 480 width: 90 + 300 + 90.
		var alert = Gui("alert", 90, 80, 300, 170, parent);
		var images = alert.gameObject.AddComponent<StaticAlertGUI>();
		images.serial1 = 34; images.serial2 = 35; images.serial3 = 36; images.serial4 = 37;
		images.serial5 = 38; images.serial6 = 39; images.serial7 = 40; images.serial8 = 41;
		return alert;
	}

	static Renderer Body(string name, Transform parent, float x, float y, float z)
	{
		// The renderer's bounds are centred on the object with the given size, and its material is
		// named after the object.
		var renderer = Obj(name, parent).AddComponent<Renderer>();
		renderer.bounds = new Bounds(Vector3.zero, new Vector3(x, y, z));
		renderer.material = new Material { name = name };
		return renderer;
	}

	// ---- levels ----

	static void Common()
	{
		// Each instance Texture2D[] field of Language gets eight textures, one per code in Codes
		// order, named from the field name minus its first four characters; a field named
		// "img_Title" would get "Title_en" to "Title_ar".
		var language = Obj("Language").AddComponent<Language>();
		foreach (var field in typeof(Language).GetFields().Where(f => !f.IsStatic && f.FieldType == typeof(Texture2D[])))
			field.SetValue(language, Codes.Select(code => Tex(field.Name.Substring(4) + "_" + code)).ToArray());
		Obj("Music").AddComponent<MusicPlayingScipt>().bgMusic = Clip("bgMusic");
	}

	static void Menu()
	{
		var menu = Framed("Menu", out var left, out var right).AddComponent<Menu>();
		menu.frameLeft = left;
		menu.frameRight = right;
		menu.closeSound = Clip("closeSound");
		menu.Ad_Mob_prefab = AdPrefab();
		Common(); // the scene's script order wakes Menu, which picks a first run's language, before Language
		Localized<btn_MenuPlay>("btn_MenuPlay", 1, 170, 170, 140, 40);
		Localized<btn_MenuOptions>("btn_MenuOptions", 2, 170, 120, 140, 40);
		Localized<btn_MenuHighscore>("btn_MenuHighscore", 3, 170, 70, 140, 40);
		var page = Obj("LanguagePage").transform;
		Static("languageTitle", 0, 140, 260, 200, 40, page);
		// Two rows of four flags: i % 4 picks the column, 110 apart from x 30, and i / 4 picks the
		// row at y 160 or 80. For example, i 5 ("ja") sits at x 140, y 80.
		for (int i = 0; i < 8; i++)
		{
			float x = 30 + i % 4 * 110, y = 160 - i / 4 * 80;
			var flag = Button<LanguageSetter>("lang_" + Codes[i], x, y, 90, 60, page);
			flag.btnNumber = i;
			// The border reaches 4 px past each edge: 90 + 8 = 98 wide and 60 + 8 = 68 tall.
			flag.border = Gui("border_" + Codes[i], x - 4, y - 4, 98, 68, page);
			flag.gameObject.AddComponent<SelectingGUIButtons>().glowTexture = Tex("lang_" + Codes[i] + "_glow", 90, 60);
		}
		// The page's back button and the menu's language button hold the same page transform.
		Localized<btn_MenuBack>("btn_MenuBack", 8, 20, 10, 100, 36, page).languagePage = page;
		var languageButton = Button<btn_MenuLanguage>("btn_MenuLanguage", 420, 260, 48, 48);
		languageButton.languagePage = page;
		languageButton.gameObject.AddComponent<ZoomingGUIButtons>().glowTexture = Tex("btn_MenuLanguage_glow", 48, 48);
	}

	static void Options()
	{
		var options = Framed("Options", out var left, out var right).AddComponent<Options>();
		options.frameLeft = left;
		options.frameRight = right;
		options.closeSound = Clip("closeSound");
		Static("optionsTitle", 43, 140, 260, 200, 40);
		// Option 1 steering: tilt or touch; 2 acceleration: manual or auto; 3 music and 4 sound: on or off.
		int[,] serials = { { 4, 7 }, { 6, 5 }, { 24, 25 }, { 24, 25 } };
		// Options 1 to 4 step down 50 px from y 200, so option 4 sits at y 50; row i - 1 of
		// serials gives serial1 and serial2.
		for (int i = 1; i <= 4; i++)
		{
			var option = Button<btn_Options>("btn_Options" + i, 250, 250 - i * 50, 120, 40);
			option.btnNumber = i;
			option.serial1 = serials[i - 1, 0];
			option.serial2 = serials[i - 1, 1];
		}
		Localized<btn_OptionsBack>("btn_OptionsBack", 8, 20, 10, 100, 36);
	}

	static void Garage()
	{
		// The turntable at the origin carries the sound source, a 6 x 1 x 6 collider and the
		// garage script.
		var turntable = Obj("VehicleDisplayRotation", null, 0, 0, 0);
		turntable.AddComponent<AudioSource>();
		turntable.AddComponent<Collider>().bounds = new Bounds(Vector3.zero, new Vector3(6, 1, 6));
		var garage = turntable.AddComponent<VehicleDisplayRotation>();
		garage.closeSound = Clip("closeSound");
		garage.cashSound = Clip("cashSound");
		garage.currentlyDisplayedCar = 1;
		garage.labelPrefab = LabelPrefab();
		garage.font = new Font { name = "font" };
		garage.vehiclesArray = new Transform[8];
		garage.vehiclesReflectonArray = new Transform[8];
		// Bikes numbered 1 to 8 go to index n - 1 of both arrays, each with a reflection body, a
		// tyre body, eight paints and eight tyres.
		for (int n = 1; n <= 8; n++)
		{
			var bike = Body("bike_" + n, turntable.transform, 2, 1.5f, 4);
			var reflection = Body("bike_" + n + "_reflection", turntable.transform, 2, 1.5f, 4);
			var links = bike.gameObject.AddComponent<VehicleTextureLinks>();
			links.reflection = reflection.transform;
			links.mtrl = Body("bike_" + n + "_tyres", bike.transform, 2, 1, 4).material;
			// ToArray runs the Select at once, while n still holds this pass's value, so the names
			// carry the right bike number.
			links.textures = Enumerable.Range(1, 8).Select(k => (Texture)Tex("paint_" + n + "_" + k, 256, 256)).ToArray();
			links.tyres = Enumerable.Range(1, 8).Select(k => (Texture)Tex("tyre_" + k, 64, 64)).ToArray();
			garage.vehiclesArray[n - 1] = bike.transform;
			garage.vehiclesReflectonArray[n - 1] = reflection.transform;
		}
		garage.frameLeft = Gui("frameLeft", 0, 0, 240, 320);
		garage.frameRight = Gui("frameRight", 240, 0, 240, 320);
		// Bars sit 20 px apart at y 250, 230 and 210; each max line starts 2 px below its bar and
		// is 12 px tall.
		garage.speedBar = Gui("speedBar", 20, 250, 100, 8);
		garage.handlingBar = Gui("handlingBar", 20, 230, 100, 8);
		garage.breakBar = Gui("breakBar", 20, 210, 100, 8);
		garage.speedMaxLine = Gui("speedMaxLine", 20, 248, 2, 12);
		garage.handlingMaxLine = Gui("handlingMaxLine", 20, 228, 2, 12);
		garage.breakMaxLine = Gui("breakMaxLine", 20, 208, 2, 12);
		Static("upgradeBars", 42, 20, 200, 100, 70);
		garage.cashGui = Gui("cash_icon", 380, 290, 20, 20);

		// This group parents the tabs, paints, tyres, upgrades and the play button, so they share
		// one parent transform.
		var features = garage.featuresGroup = Obj("featuresGroup").transform;
		garage.colourBorder = Gui("colourBorder", 0, 0, 40, 40, features);
		garage.tyreBorder = Gui("tyreBorder", 0, 0, 40, 40, features);
		for (int n = 2; n <= 4; n++)
		{
			// Tabs 2 to 4 take their names from the array ("Paint", "Tyres", "Upgrade"), sit 90 px
			// apart from x 20 and get btnType 1 with serials 10 to 12.
			var tab = Button<btn_VehicleSelection>("tab_" + new[] { "", "", "Paint", "Tyres", "Upgrade" }[n], 20 + (n - 2) * 90, 120, 80, 30, features);
			tab.btnType = 1;
			tab.btnNumber = n;
			tab.serial = 8 + n;
			tab.glowTexture = Tex("tab_glow_" + n, 80, 30);
		}
		// Type 2 is paint and type 3 is tyres, eight of each, 45 px apart; both rows use y 70.
		for (int type = 2; type <= 3; type++)
			for (int n = 1; n <= 8; n++)
			{
				var item = Button<btn_VehicleSelection>((type == 2 ? "paint_" : "tyre_") + n, 20 + (n - 1) * 45, 70, 40, 40, features);
				item.btnType = type;
				item.btnNumber = n;
				item.labelPrefab = garage.labelPrefab;
				item.glowTexture = Tex((type == 2 ? "paint_locked_" : "tyre_locked_") + n, 40, 40);
			}
		for (int n = 1; n <= 3; n++)
		{
			// Upgrades are btnType 4, numbered speed 1, handling 2 and brake 3, and serials 13 to
			// 15 go to both the button and its ZoomingGUINew.
			var upgrade = Button<btn_VehicleSelection>("upgrade_" + new[] { "", "speed", "handling", "brake" }[n], 20 + (n - 1) * 110, 60, 100, 50, features);
			upgrade.btnType = 4;
			upgrade.btnNumber = n;
			upgrade.serial = 12 + n;
			upgrade.labelPrefab = garage.labelPrefab;
			upgrade.glowTexture = Tex("upgrade_maxed_" + n, 100, 50);
			upgrade.gameObject.AddComponent<ZoomingGUINew>().serial = 12 + n;
		}

		// The lock group holds the lock image and the buy button.
		garage.lockGroup = Obj("lockGroup").transform;
		Gui("lock", 200, 150, 80, 80, garage.lockGroup);
		Localized<btn_VehicleBuyAlert>("btn_VehicleBuyAlert", 16, 190, 70, 100, 40, garage.lockGroup);

		garage.alertGroup = Obj("alertGroup").transform;
		Alert(garage.alertGroup);
		// Confirm and get-coins both sit at x 120, y 90 in the alert group; their textures are
		// kept as buyButton and getcoinsButton.
		garage.buyButton = Localized<btn_VehicleBuyConfirm>("btn_VehicleBuyConfirm", 16, 120, 90, 100, 36, garage.alertGroup).guiTexture;
		Localized<btn_VehicleBuyCancel>("btn_VehicleBuyCancel", 17, 260, 90, 100, 36, garage.alertGroup);
		garage.getcoinsButton = Localized<btn_VehicleDisplayShop>("btn_GetCoins", 18, 120, 90, 100, 36, garage.alertGroup).guiTexture;

		Button<btn_VehicleNext>("btn_VehicleNext", 430, 150, 40, 40);
		Button<btn_VehiclePrev>("btn_VehiclePrev", 10, 150, 40, 40);
		Localized<btn_VS_Back>("btn_VS_Back", 8, 10, 280, 80, 30);
		Button<btn_VehicleDisplayShop>("btn_VehicleDisplayShop", 300, 280, 60, 30);
		Localized<btn_VehiclePlay>("btn_VehiclePlay", 1, 380, 10, 90, 40, features);
		// The camera stands 10 up and 10 back and follows the turntable.
		Obj("Camera", null, 0, 10, -10).AddComponent<SmoothFollowCopy>().target = turntable.transform;
		Obj("VehicleSelection").AddComponent<VehicleSelection>();
	}

	static void Themes()
	{
		var themes = Framed("ThemeSelection", out var left, out var right).AddComponent<ThemeSelection>();
		themes.frameLeft = left;
		themes.frameRight = right;
		themes.closeSound = Clip("closeSound");
		themes.cashSound = Clip("cashSound");
		themes.labelPrefab = LabelPrefab();
		// One full-screen hideBg is shared by all four theme buttons.
		var hideBg = Gui("hideBg", 0, 0, 480, 320).transform;
		for (int n = 1; n <= 4; n++)
		{
			// Themes 1 to 4 stand 115 px apart, and btnNumber runs 1 to 4, the same range as
			// ThemeSelection's price indices.
			var theme = Button<btn_ThemeBuySelect>("btn_ThemeBuySelect_" + n, 20 + (n - 1) * 115, 130, 100, 100);
			theme.btnNumber = n;
			theme.hideBg = hideBg;
			theme.normalTexture = Tex("theme_" + n, 100, 100);
			theme.glowTexture = Tex("theme_" + n + "_glow", 100, 100);
			theme.lockNormalTexture = Tex("theme_" + n + "_locked", 100, 100);
			theme.lockGlowTexture = Tex("theme_" + n + "_locked_glow", 100, 100);
		}
		themes.alertGroup = Obj("alertGroup").transform;
		Alert(themes.alertGroup);
		// Confirm and cancel are children of the alert group, which ThemeSelection hides on Start.
		Localized<btn_ThemeBuyConfirm>("btn_ThemeBuyConfirm", 16, 120, 90, 100, 36, themes.alertGroup);
		Localized<btn_ThemeBuyCancel>("btn_ThemeBuyCancel", 17, 260, 90, 100, 36, themes.alertGroup);
		Localized<btn_ThemeBack>("btn_ThemeBack", 8, 10, 280, 80, 30);
		Button<btn_ThemeDisplayShop>("btn_ThemeDisplayShop", 300, 280, 60, 30);
		Localized<btn_StartGame_111>("btn_StartGame_111", 1, 380, 10, 90, 40);
	}

	static void Shop()
	{
		var shop = Framed("Shop", out var left, out var right).AddComponent<Shop>();
		shop.frameLeft = left;
		shop.frameRight = right;
		shop.closeSound = Clip("closeSound");
		shop.bonusSound = Clip("bonusSound");
		shop.labelPrefab = LabelPrefab();
		var packs = new GUITexture[4];
		for (int n = 1; n <= 4; n++)
		{
			// Four coin packs, 115 px apart, each with its number 1 to 4; they are also handed to
			// Shop as btn1 to btn4.
			packs[n - 1] = Gui("btn_ShopBuyCoins_" + n, 20 + (n - 1) * 115, 110, 100, 120);
			packs[n - 1].gameObject.AddComponent<btn_ShopBuyCoins>().btnNumber = n;
		}
		shop.btn1 = packs[0]; shop.btn2 = packs[1]; shop.btn3 = packs[2]; shop.btn4 = packs[3];
		shop.alertGroup = Obj("alertGroup").transform;
		// The shop's alert is a plain texture, without Alert's StaticAlertGUI.
		Gui("alert_purchased", 90, 80, 300, 170, shop.alertGroup);
		Localized<btn_ShopOk>("btn_ShopOk", 27, 190, 90, 100, 36, shop.alertGroup);
		shop.hideBg = Gui("hideBg", 0, 0, 480, 320).transform;
		Localized<btn_ShopBack>("btn_ShopBack", 8, 10, 280, 80, 30);
		Localized<btn_ShopPlay>("btn_ShopPlay", 1, 380, 10, 90, 40);
		var inApp = Obj("InAppHandler").AddComponent<InAppHandler>();
		inApp.alert_PurchasedSucessful = Obj("alert_PurchasedSucessful").AddComponent<RawImage>();
		inApp.loading = Obj("loading").AddComponent<RawImage>();
		Obj("LocalPaymentManager").AddComponent<LocalPaymentManager>();
	}

	/// <summary>A bike: Links with its body and tyres, bounds, leaning animation and turning wheels.</summary>
	static Transform Bike(string name, int number, bool player)
	{
		var bike = Obj(name);
		// The collider matches the body's bounds, 0.8 x 1.5 x 2.2.
		bike.AddComponent<Collider>().bounds = new Bounds(Vector3.zero, new Vector3(0.8f, 1.5f, 2.2f));
		var links = bike.AddComponent<Links>();
		links.vehiclenumber = number;
		links.actualBody = Body(name + "_body", bike.transform, 0.8f, 1.5f, 2.2f).transform;
		// Paint and tyre bodies are children of actualBody, so they are placed relative to it.
		links.onlyBody = Body(name + "_paint", links.actualBody, 0.8f, 1, 2).transform;
		links.mtrl = Body(name + "_tyres", links.actualBody, 0.8f, 0.7f, 2).material;
		links.textures = Enumerable.Range(1, 8).Select(k => (Texture)Tex(name + "_paint_" + k, 256, 256)).ToArray();
		// Only player bikes get the LEFT and RIGHT clips, AnimationPlaying and wheels; opponents
		// have only bodies and paint.
		if (player)
		{
			var animation = bike.AddComponent<Animation>();
			animation.AddClip("LEFT");
			animation.AddClip("RIGHT");
			bike.AddComponent<AnimationPlaying>();
			var wheels = Obj(name + "_wheels", links.actualBody);
			wheels.AddComponent<RotateWithSpeed>();
			// The front and back wheels are 0.8 forward and back along z.
			Obj(name + "_wheel_front", wheels.transform, 0, 0, 0.8f);
			Obj(name + "_wheel_back", wheels.transform, 0, 0, -0.8f);
		}
		return Host.Prefab(bike.transform);
	}

	static void Ride()
	{
		// The camera, 3 up and 6 back, carries GamePlay, SmoothFollowPlayer and the sound source.
		var camera = Obj("Camera", null, 0, 3, -6);
		camera.AddComponent<AudioSource>();
		var ride = camera.AddComponent<GamePlay>();
		camera.AddComponent<SmoothFollowPlayer>();
		ride.MobileControls = MobileControls;
		// Every AudioClip field that GamePlay declares gets a clip named after that field.
		foreach (var field in typeof(GamePlay).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			field.SetValue(ride, Clip(field.Name));
		ride.horns = Enumerable.Range(1, 5).Select(k => Clip("horn" + k)).ToArray();
		ride.airSounds = Enumerable.Range(1, 4).Select(k => Clip("air" + k)).ToArray();
		Transform Road(string name)
		{
			// A 10 x 0.2 x 40 road whose collider copies the renderer's bounds.
			var road = Body(name, null, 10, 0.2f, 40);
			road.gameObject.AddComponent<Collider>().bounds = road.bounds;
			return Host.Prefab(road.transform);
		}
		ride.roadPrefab = Road("road");
		ride.roadPrefab222 = Road("road_bridge");
		ride.Ad_Mob_prefab = AdPrefab();
		// Ten trees indexed 0 to 9, ten opponent prefabs car_1 to car_10, eight player bikes and
		// eight opponent Vehicle slots.
		ride.treePrefab = Enumerable.Range(0, 10).Select(k => Host.Prefab(Body("tree_" + k, null, 1, 3, 1).transform)).ToArray();
		ride.oppVehiclePrefab = Enumerable.Range(1, 10).Select(k => Bike("car_" + k, k, false)).ToArray();
		ride.plrVehiclePrefab = Enumerable.Range(1, 8).Select(k => Bike("bike_" + k, k, true)).ToArray();
		ride.opponents = Enumerable.Range(0, 8).Select(k => new Vehicle()).ToArray();
		ride.player = new Vehicle();
		ride.popUpLabels = new AKLabel[5];
		ride.font = new Font { name = "font" };
		ride.labelPrefab = LabelPrefab();
		ride.myMaterial = new Material { name = "myMaterial" };
		ride.tyremarkright = Obj("tyremarkright").transform;
		ride.tyremarkleft = Obj("tyremarkleft").transform;
		ride.smoke = Obj("smoke").transform;
		ride.smokeRight = Obj("smokeRight").transform;
		ride.smokeLeft = Obj("smokeLeft").transform;

		// The results screen and its buttons: main menu, garage, play again.
		ride.alert = Static("resultsAlert", 28, 90, 60, 300, 220).guiTexture;
		// Results buttons use serials 19 to 21 along the bottom at x 40, 185 and 330.
		ride.btn1 = Localized<btn_GameMainMenu>("btn_GameMainMenu", 19, 40, 10, 110, 36).guiTexture;
		ride.btn2 = Localized<btn_GameGarage>("btn_GameGarage", 20, 185, 10, 110, 36).guiTexture;
		ride.btn3 = Localized<btn_StartGame_111>("btn_StartGame_111", 21, 330, 10, 110, 36).guiTexture;
		ride.instructions1 = Gui("instructions1", 90, 60, 300, 200);
		ride.instructions2 = Gui("instructions2", 90, 60, 300, 200);
		ride.bestScoreStamp = Static("bestScoreStamp", 44, 330, 200, 100, 60).guiTexture;
		// The stats rows use serials 29 to 33, and from stats1 on each row sits 30 px lower.
		ride.stats0 = Static("stats0", 29, 140, 230, 200, 30).guiTexture;
		ride.stats1 = Static("stats1", 30, 100, 180, 280, 26).guiTexture;
		ride.stats2 = Static("stats2", 31, 100, 150, 280, 26).guiTexture;
		ride.stats3 = Static("stats3", 32, 100, 120, 280, 26).guiTexture;
		ride.stats4 = Static("stats4", 33, 100, 90, 280, 26).guiTexture;

		// Pause and its overlay: resume, main menu, restart.
		var pause = Button<btn_PauseGame>("btn_PauseGame", 430, 270, 40, 40);
		var resume = Localized<btn_ResumeGame>("btn_ResumeGame", 23, 185, 150, 110, 36);
		// Pause and resume share the overlay and its three buttons; resume's own texture is btn1.
		pause.alert = resume.alert = Gui("pauseAlert", 90, 60, 300, 200);
		pause.btn1 = resume.btn1 = resume.guiTexture;
		// Main menu and restart reuse btn_GameMainMenu and btn_StartGame_111 under other object
		// names.
		pause.btn2 = resume.btn2 = Localized<btn_GameMainMenu>("btn_PauseMainMenu", 19, 185, 110, 110, 36).guiTexture;
		pause.btn3 = resume.btn3 = Localized<btn_StartGame_111>("btn_PauseRestart", 22, 185, 70, 110, 36).guiTexture;

		// A phone's ride buttons: brake and accelerate on the right, left and right steering on the left.
		if (MobileControls)
			foreach (var (name, x, vertical, horizontal) in new[] { ("btn_SteerLeft", 10, 0, -0.1f), ("btn_SteerRight", 80, 0, 0.1f), ("btn_Brake", 340, -1, 0), ("btn_Accelerate", 410, 1, 0) })
			{
				// 60 px squares along y 10: steering left at x 10, steering right at 80, brake at
				// 340 and accelerate at 410, each with its tuple's values.
				var control = Button<btn_GameControl>(name, x, 10, 60, 60);
				control.vertical = vertical;
				control.horizontal = horizontal;
			}

		var water = Obj("water", null, 0, -6, 40);
		// Sixteen vertices form a 4 x 4 grid 10 apart, with k % 4 as the column and k / 4 as the
		// row; k 6 sits at (20, 0, 10). All start at y 0.
		water.AddComponent<MeshFilter>().mesh.vertices = Enumerable.Range(0, 16).Select(k => new Vector3(k % 4 * 10, 0, k / 4 * 10)).ToArray();
		water.AddComponent<SinusCurveModifier>();
		water.AddComponent<Renderer>();
		// The sign stands 6 right, 1 up and 30 ahead, with a renderer and zTestingScript.
		var sign = Obj("sign", null, 6, 1, 30);
		sign.AddComponent<Renderer>();
		sign.AddComponent<zTestingScript>();
	}
}
