// The host's side of the engine stand-in: not part of the engine's surface. The example program
// and the tests drive the stand-in through it: reset, level builder, level loads, frames, mouse
// messages, input, screen size and platform.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace StandIn
{
	public static class Host
	{
		static Func<string, bool> builder;

		/// <summary>The level now loaded.</summary>
		public static string Level { get; private set; }

		public static void Reset(int seed = 1)
		{
			foreach (var go in Scene.objects.ToArray()) Scene.Kill(go);
			Scene.objects.Clear();
			Scene.doomed.Clear();
			PlayerPrefs.values.Clear();
			Input.axes.Clear();
			Input.buttonsUp.Clear();
			Input.acceleration = Vector3.zero;
			Input.mousePosition = Vector3.zero;
			Application.pendingLevel = null;
			Application.isMobilePlatform = false;
			UnityEngine.Random.rng = new System.Random(seed);
			Time.time = 0;
			Time.deltaTime = 1 / 60f;
			SetScreen(480, 320);
			Level = null;
			GoogleMobileAds.Api.GoogleMobileAd.Reset();
			UM_InAppPurchaseManager.Reset();
			AppsFlyer.Calls.Clear();
		}

		/// <summary>The builder makes a level's objects and answers false for a level it does not know.</summary>
		public static void SetLevelBuilder(Func<string, bool> levelBuilder) => builder = levelBuilder;

		/// <summary>Destroys the scene but for the objects kept through loads, builds the level, then wakes it.</summary>
		public static bool LoadLevel(string name)
		{
			Application.pendingLevel = null;
			var old = Scene.objects.Where(go => !Scene.RootOf(go).keep).ToList();
			var before = Scene.objects.Count;
			Scene.building = true;
			bool known;
			try { known = builder != null && builder(name); }
			finally { Scene.building = false; }
			var built = Scene.objects.Skip(before).ToList();
			if (!known)
			{
				Console.WriteLine($"Level '{name}' is not known; it was not loaded.");
				foreach (var go in built) Scene.Kill(go);
				return false;
			}
			foreach (var go in old) Scene.Kill(go);
			Level = name;
			foreach (var go in built.ToArray()) if (go.transform.parent == null) Scene.AwakeAll(go);
			Scene.FlushDestroys();
			return true;
		}

		/// <summary>
		/// One frame: Start, Update, coroutines, LateUpdate, destroys, a pending load. A level loaded
		/// here gets its Start at once, so the next frame's input meets it started, as in the engine.
		/// </summary>
		public static void Frame(float deltaTime = 1 / 60f)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Starts();
			foreach (var mb in Scene.Live().Where(m => m.started).ToArray()) if (!mb.IsDead) Scene.Send(mb, "Update");
			Scene.RunCoroutines();
			foreach (var mb in Scene.Live().Where(m => m.started).ToArray()) if (!mb.IsDead) Scene.Send(mb, "LateUpdate");
			Scene.FlushDestroys();
			Input.buttonsUp.Clear();
			if (Application.pendingLevel != null && LoadLevel(Application.pendingLevel)) Starts();
		}

		static void Starts()
		{
			foreach (var mb in Scene.Live().ToArray())
				if (!mb.started && !mb.IsDead) { Scene.Awake(mb); mb.started = true; Scene.Send(mb, "Start"); }
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++) Frame();
		}

		/// <summary>The active scene object with that name, or null.</summary>
		public static GameObject Find(string name) => Scene.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);

		/// <summary>An object's components of a type, such as its several sound sources.</summary>
		public static IEnumerable<T> Components<T>(GameObject go) where T : Component => go.components.OfType<T>().Where(c => !c.destroyed);

		public static IEnumerable<GameObject> Objects => Scene.objects.Where(go => !go.destroyed).ToList();

		/// <summary>Takes an object and its children out of the scene as an asset (a prefab).</summary>
		public static T Prefab<T>(T obj) where T : UnityEngine.Object
		{
			var go = (obj as GameObject) ?? ((Component)(object)obj).gameObject;
			foreach (var t in Descendants(go.transform)) { t.gameObject.asset = true; Scene.objects.Remove(t.gameObject); }
			return obj;
		}

		static IEnumerable<Transform> Descendants(Transform t) => new[] { t }.Concat(t.children.SelectMany(Descendants));

		/// <summary>
		/// Sends a mouse message (OnMouseDown, OnMouseUpAsButton, OnMouseEnter, OnMouseExit,
		/// OnMouseDrag) to the named object when it is active and its GUI element, if any, is
		/// enabled and on screen. False when nothing got it.
		/// </summary>
		public static bool Mouse(string objectName, string message)
		{
			var go = Scene.objects.FirstOrDefault(o => o.name == objectName && Hittable(o));
			if (go == null) return false;
			foreach (var c in go.components.ToArray()) if (c is MonoBehaviour mb && !mb.IsDead) Scene.Send(mb, message);
			return true;
		}

		static bool Hittable(GameObject go)
		{
			if (go.destroyed || !go.activeInHierarchy) return false;
			var text = go.GetComponent<GUIText>();
			if (text != null && !text.enabled) return false;
			var gui = go.GetComponent<GUITexture>();
			if (gui == null) return true;
			if (!gui.enabled) return false;
			var r = ScreenRect(gui);
			return r.width > 0 && r.height > 0 && r.x < Screen.width && r.x + r.width > 0 && r.y < Screen.height && r.y + r.height > 0;
		}

		/// <summary>Where a GUI texture stands on screen: its position in screen fractions plus its inset.</summary>
		public static Rect ScreenRect(GUITexture gui)
		{
			var p = gui.transform.position;
			return new Rect(p.x * Screen.width + gui.pixelInset.x, p.y * Screen.height + gui.pixelInset.y, gui.pixelInset.width, gui.pixelInset.height);
		}

		public static void SetAxis(string axis, float value) => Input.axes[axis] = value;
		public static void ButtonUp(string button) => Input.buttonsUp.Add(button);
		public static void Tilt(float x) => Input.acceleration = new Vector3(x, 0, 0);
		public static void SetMousePosition(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);
		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
		public static void SetMobile(bool mobile) => Application.isMobilePlatform = mobile;
		public static IDictionary<string, object> Prefs => PlayerPrefs.values;
	}
}
