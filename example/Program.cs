// The start: does the engine's part for the game's scripts. It loads Menu (or the level named),
// then every level the game asks for, runs frames of 1/60 s and reads commands from standard
// input until it ends:
//   click|press|release|hover|leave NAME, drag NAME X Y, key AXIS VALUE, jump, tilt X,
//   wait N, show (textures, texts, 3D bodies, the camera, sounds, ads), prefs
// --mobile runs it as a phone would; --screen WxH sets the device's screen (480x320 without it).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GoogleMobileAds.Api;
using StandIn;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		bool mobile = args.Contains("--mobile");
		int screen = Array.IndexOf(args, "--screen") + 1;
		string level = args.Where((a, i) => !a.StartsWith("--") && (screen == 0 || i != screen)).FirstOrDefault() ?? "Menu";
		Levels.Start(mobile);
		// As a phone's own side does, the device's language ("fr-FR" from LANG=fr_FR.UTF-8) is saved for Menu's first run.
		Host.Prefs.TryAdd("language", Environment.GetEnvironmentVariable("LANG")?.Split('.')[0].Replace('_', '-') ?? CultureInfo.CurrentUICulture.Name);
		if (screen > 0)
		{
			var size = args.ElementAtOrDefault(screen)?.Split('x');
			if (size?.Length != 2 || !int.TryParse(size[0], out int width) || !int.TryParse(size[1], out int height))
			{
				Console.WriteLine("--screen takes WIDTHxHEIGHT, such as 960x640");
				return 1;
			}
			Host.SetScreen(width, height);
		}
		if (!Host.LoadLevel(level)) return 1;
		Host.Frame();
		Console.WriteLine($"level {Host.Level}");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			if (!Run(words)) Console.WriteLine("  ? " + line.Trim());
		}
		return 0;
	}

	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	static bool Mouse(string name, string message)
	{
		bool got = Host.Mouse(name, message);
		if (!got) Console.WriteLine($"  {name} is not there to take {message}");
		Host.Frame();
		return true;
	}

	static bool Run(string[] w)
	{
		string before = Host.Level;
		bool ok = true;
		switch (w[0])
		{
			case "click" when w.Length == 2: Mouse(w[1], "OnMouseDown"); Mouse(w[1], "OnMouseUpAsButton"); break;
			case "press" when w.Length == 2: Mouse(w[1], "OnMouseDown"); break;
			case "release" when w.Length == 2: Mouse(w[1], "OnMouseUpAsButton"); break;
			case "hover" when w.Length == 2: Mouse(w[1], "OnMouseEnter"); break;
			case "leave" when w.Length == 2: Mouse(w[1], "OnMouseExit"); break;
			case "drag" when w.Length == 4: Host.SetMousePosition(Number(w[2]), Number(w[3])); Mouse(w[1], "OnMouseDrag"); break;
			case "key" when w.Length == 3: Host.SetAxis(w[1], Number(w[2])); Host.Frame(); break;
			case "jump": Host.ButtonUp("Jump"); Host.Frame(); break;
			case "tilt" when w.Length == 2: Host.Tilt(Number(w[1])); Host.Frame(); break;
			case "wait" when w.Length == 2: Host.Frames(int.Parse(w[1])); break;
			case "show": Show(); break;
			case "prefs": foreach (var p in Host.Prefs) Console.WriteLine($"  {p.Key} = {p.Value}"); break;
			default: ok = false; break;
		}
		if (Host.Level != before) Console.WriteLine($"level {Host.Level}");
		return ok;
	}

	static void Show()
	{
		Console.WriteLine($"  level {Host.Level}");
		foreach (var go in Host.Objects.Where(o => o.activeInHierarchy))
		{
			var gui = go.GetComponent<GUITexture>();
			if (gui != null && gui.enabled)
				Console.WriteLine($"  texture {go.name}: {gui.texture?.name ?? "-"} {Host.ScreenRect(gui)}");
			var text = go.GetComponent<GUIText>();
			if (text != null && text.enabled && text.text.Length > 0)
				Console.WriteLine($"  text {text.pixelOffset}: {text.text.Replace("\n", " | ")}");
			var body = go.renderer;
			if (body != null)
			{
				var c = body.material.color;
				var mesh = go.GetComponent<MeshFilter>()?.mesh.vertices;
				Console.WriteLine($"  body {go.name}: {Place(go.transform)} {body.material.mainTexture?.name ?? "-"} colour ({c.r:F2}, {c.g:F2}, {c.b:F2})"
					+ (mesh?.Length > 0 ? $" waves {mesh.Min(v => v.y):F2} to {mesh.Max(v => v.y):F2}" : ""));
			}
			else if (go.name == "Camera") Console.WriteLine("  camera " + Place(go.transform));
			foreach (var sound in Host.Components<AudioSource>(go))
				Console.WriteLine($"  sound {go.name}: {sound.clip?.name ?? "-"} volume {sound.volume:F2}" + (sound.isPlaying ? " playing" : ""));
		}
		foreach (var banner in GoogleMobileAd.Banners.Values) Console.WriteLine($"  ad banner {banner.id}: {banner.anchor} {banner.size}");
		if (GoogleMobileAd.InterstitialsShown > 0) Console.WriteLine($"  ad interstitials shown: {GoogleMobileAd.InterstitialsShown}");
	}

	/// <summary>
	/// Where an object stands, and its turn where a script turns it or its parents: the stand-in's
	/// children do not turn with their parent, so the turn drawn is theirs and their parents'.
	/// </summary>
	static string Place(Transform transform)
	{
		var turn = Quaternion.identity;
		for (var t = transform; t != null; t = t.parent) turn = t.rotation * turn;
		return $"{transform.position}" + (turn.Equals(Quaternion.identity) ? "" : " turn " + turn.eulerAngles);
	}
}
