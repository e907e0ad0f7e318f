using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example does, through its level builders, from a fresh state.</summary>
public static class Play
{
	/// <summary>The game's static state as a new process has it, and the stand-in reset.</summary>
	public static void Fresh(bool mobile = false)
	{
		foreach (var (field, value) in Initial) field.SetValue(null, value);
		Levels.Start(mobile);
	}

	/// <summary>Every static field of the game's classes with the value it has before any script runs.</summary>
	static readonly List<(FieldInfo, object)> Initial = typeof(Menu).Assembly.GetTypes()
		.Where(t => !t.IsGenericTypeDefinition)
		.SelectMany(t =>
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
			return t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly);
		})
		.Select(f => (f, f.GetValue(null))).ToList();

	public static void Start(string level, bool mobile = false, params (string key, int value)[] prefs)
	{
		Fresh(mobile);
		foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
		Load(level);
	}

	public static void Load(string level)
	{
		Assert.True(Host.LoadLevel(level));
		Host.Frame();
	}

	public static void Frames(int count) => Host.Frames(count);

	public static void Send(string name, string message)
	{
		Assert.True(Host.Mouse(name, message), $"{name} did not take {message}");
		Host.Frame();
	}

	public static void Press(string name) => Send(name, "OnMouseDown");
	public static void Release(string name) => Send(name, "OnMouseUpAsButton");
	public static void Click(string name) { Press(name); Release(name); }

	/// <summary>Clicks and waits for the screen's frames to shut and the next level to load.</summary>
	public static void ClickAndWait(string name) { Click(name); Frames(30); }

	public static GameObject Find(string name) => Host.Find(name) ?? throw new Exception(name + " is not in " + Host.Level);
	public static GUITexture Gui(string name) => Find(name).guiTexture;
	public static string Texture(string name) => Gui(name).texture.name;
	public static Rect Inset(string name) => Gui(name).pixelInset;

	/// <summary>The texts that stand visible on screen.</summary>
	public static List<string> Texts() => Host.Objects.Where(o => o.activeInHierarchy && o.guiText != null && o.guiText.enabled)
		.Select(o => o.guiText.text).ToList();

	public static int Pref(string key) => PlayerPrefs.GetInt(key);
}
