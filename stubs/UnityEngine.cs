// Stand-in for the Unity engine (namespaces UnityEngine, UnityEngine.UI, Boo.Lang.Runtime and
// UnityScript.Lang). It is not the engine: it holds only the types and members that the game's
// scripts call, plus a small runtime (scene, lifecycle messages, coroutines, Instantiate, Destroy,
// level loads) driven by the Host class below. Members that only serve drawing just hold values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool IsDead => destroyed;

		static bool Dead(Object o) => ReferenceEquals(o, null) || o.IsDead;
		public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Dead(o);
		/// <summary>
		/// Gives just the name, or the type name when the name is null, whereas Unity's ToString
		/// gives the name followed by the type in parentheses.
		/// </summary>
		public override string ToString() => name ?? GetType().Name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Scene.Clone(original, position, rotation);
		public static void Destroy(Object obj) => Scene.Destroy(obj);
		public static void DontDestroyOnLoad(Object obj) => Scene.RootOf(obj).keep = true;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true, keep, asset;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			AddComponent(typeof(Transform));
			Scene.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public bool activeSelf => activeSelfValue;
		public bool activeInHierarchy => activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => SetActive(value); }
		public void SetActive(bool value)
		{
			activeSelfValue = value;
			// Only sends Awake to components not yet woken; Unity also sends OnEnable on
			// activation and OnDisable on deactivation, and this stub never sends either.
			if (value) Scene.AwakeAll(this);
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour mb && !Scene.building && !asset && activeInHierarchy) Scene.Awake(mb);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public void SendMessage(string methodName)
		{
			// A message that no component answers passes silently here, while Unity's SendMessage
			// by default logs an error when nothing receives it.
			foreach (var c in components.ToArray()) if (c is MonoBehaviour mb) Scene.Send(mb, methodName);
		}

		public GUITexture guiTexture => GetComponent<GUITexture>();
		public GUIText guiText => GetComponent<GUIText>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal override bool IsDead => destroyed || gameObject == null || gameObject.destroyed;
		public Transform transform => gameObject.transform;
		public new string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public bool active { get => gameObject.active; set => gameObject.active = value; }
		internal Component Copy() => (Component)MemberwiseClone();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
		public GUITexture guiTexture => gameObject.guiTexture;
		public GUIText guiText => gameObject.guiText;
		public AudioSource audio => gameObject.audio;
		public Animation animation => gameObject.animation;
		public Renderer renderer => gameObject.renderer;
		public Collider collider => gameObject.collider;
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field, so changing it sends no OnEnable or OnDisable as in Unity. Scene.Live
		/// skips disabled behaviours, so their coroutines pause until re-enabled, whereas Unity
		/// keeps running a disabled behaviour's coroutines and stops them for good when the object
		/// is deactivated.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<IEnumerator> routines = new List<IEnumerator>();
		internal Dictionary<IEnumerator, float> waits = new Dictionary<IEnumerator, float>();

		/// <summary>
		/// Any yielded value other than WaitForSeconds, including a nested Coroutine or
		/// IEnumerator, just resumes on the next frame, whereas Unity waits for the nested routine
		/// to finish.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (Scene.Step(this, routine)) routines.Add(routine);
			return new Coroutine();
		}
		public static void print(object message) => Debug.Log(message);
	}

	public sealed class Coroutine { }

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		Vector3 local;
		Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			// Adds only the parent's position: the parent's rotation and scale, which Unity
			// applies to the local position, are ignored, and there is no scale at all.
			get => parentValue == null ? local : parentValue.position + local;
			set => local = parentValue == null ? value : value - parentValue.position;
		}
		public Vector3 localPosition { get => local; set => local = value; }
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
		public Transform parent
		{
			get => parentValue;
			set
			{
				Vector3 p = position;
				parentValue?.children.Remove(this);
				parentValue = value;
				value?.children.Add(this);
				position = p;
			}
		}
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public TextAnchor anchor;
		public TextAlignment alignment;
		public FontStyle fontStyle;
		public Material material = new Material();
		public Vector2 pixelOffset;
		public Font font;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Font : Object { }
	public class AudioClip : Object { }

	public struct Bounds
	{
		public Vector3 size;
		/// <summary>
		/// Keeps only the size and drops the center, which Unity's Bounds keeps.
		/// </summary>
		public Bounds(Vector3 center, Vector3 size) { this.size = size; }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
		public Bounds bounds;
	}

	public class Collider : Component
	{
		public Bounds bounds;
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		/// <summary>
		/// Does nothing, whereas Unity computes the mesh's normals from its triangles.
		/// </summary>
		public void RecalculateNormals() { }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}

	public class AnimationState
	{
		public int layer;
		public AnimationBlendMode blendMode;
		public WrapMode wrapMode;
		public bool enabled;
		public float weight, normalizedTime;
	}

	public class Animation : Behaviour
	{
		internal Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out var s)) return null;
				return s;
			}
		}
		public void AddClip(string name) => states[name] = new AnimationState();
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1, pitch = 1;
		public bool loop, playOnAwake;
		public AudioClip clip;
		public AudioRolloffMode rolloffMode;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Sets isPlaying even with no clip, and it stays true until Stop or Pause; in Unity a
		/// source without a clip does not play, and isPlaying turns false when a non-looping clip
		/// ends.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void Pause() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum AudioRolloffMode { Logarithmic, Linear, Custom }
	public enum AnimationBlendMode { Blend, Additive }
	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }

	public static class PlayerPrefs
	{
		/// <summary>
		/// Held in memory only, so values are lost when the program ends, unlike Unity's
		/// PlayerPrefs, which persist them; Host.Reset clears them.
		/// </summary>
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
	}

	public static class Application
	{
		internal static string pendingLevel;
		public static int targetFrameRate;
		public static bool isMobilePlatform { get; internal set; }
		public static void LoadLevel(string name) => pendingLevel = name;
	}

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly HashSet<string> buttonsUp = new HashSet<string>();
		public static Vector3 acceleration { get; internal set; }
		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// An axis never set gives 0 here, and an unknown button in GetButtonUp gives false; Unity
		/// throws an ArgumentException for an axis or button that is not set up in its input
		/// settings.
		/// </summary>
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
		public static bool GetButtonUp(string buttonName) => buttonsUp.Contains(buttonName);
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 480;
		public static int height { get; internal set; } = 320;
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; } = 1 / 60f;
	}

	public static class Random
	{
		internal static System.Random rng = new System.Random(1);
		public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
		/// <summary>
		/// Never returns max, since NextDouble stays below 1, while Unity's float Range includes
		/// max. The numbers come from System.Random, so a given seed yields a different sequence
		/// than Unity's.
		/// </summary>
		public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
		public static int RandomRange(int min, int max) => Range(min, max);
	}

	public static class Mathf
	{
		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Sqrt(float f) => (float)Math.Sqrt(f);
		public static float Min(float a, float b) => a < b ? a : b;
		public static float Max(float a, float b) => a > b ? a : b;
		public static float Clamp01(float v) => v < 0 ? 0 : v > 1 ? 1 : v;
		public static float SmoothStep(float from, float to, float t)
		{
			t = Clamp01(t);
			t = -2f * t * t * t + 3f * t * t;
			return to * t + from * (1f - t);
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 Lerp(Vector2 a, Vector2 b, float t) { t = Mathf.Clamp01(t); return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t); }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public override string ToString() => $"({x:F1}, {y:F1})";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		static Quaternion Axis(float deg, float ax, float ay, float az)
		{
			double h = deg * Math.PI / 360, s = Math.Sin(h);
			return new Quaternion((float)(ax * s), (float)(ay * s), (float)(az * s), (float)Math.Cos(h));
		}
		// The engine applies z, then x, then y.
		public static Quaternion Euler(float x, float y, float z) => Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1);
		// In degrees from -180 to 180, where the engine gives 0 to 360: the same turn.
		public Vector3 eulerAngles
		{
			get
			{
				float Degrees(double radians) => (float)(radians * 180 / Math.PI);
				return new Vector3(Degrees(Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
					Degrees(Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y))),
					Degrees(Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z))));
			}
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
			var q = new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t, a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}

		internal static Quaternion LookRotation(Vector3 d)
		{
			double yaw = Math.Atan2(d.x, d.z) * 180 / Math.PI;
			double pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI;
			return Euler((float)pitch, (float)yaw, 0);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString() => $"({x:F1}, {y:F1}, {width:F1}, {height:F1})";
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1, 1);
		public static Color black => new Color(0, 0, 0, 1);
		public static Color yellow => new Color(1, 0.92156863f, 0.015686275f, 1);
	}

	public static class Resources
	{
		// Loads Resources/<path>.png from the program's folder; width and height come from the
		// PNG header (bytes 16 to 23, big-endian).
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file)) return null;
			byte[] head = new byte[24];
			using (var s = File.OpenRead(file)) if (s.Read(head, 0, 24) < 24) return null;
			int Read(int i) => head[i] << 24 | head[i + 1] << 16 | head[i + 2] << 8 | head[i + 3];
			return new Texture2D(Read(16), Read(20)) { name = Path.GetFileName(path) };
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	/// <summary>The runtime: the current scene, lifecycle messages, clones and destroys.</summary>
	internal static class Scene
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static bool building;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static void Send(MonoBehaviour mb, string name)
		{
			var key = (mb.GetType(), name);
			if (!methods.TryGetValue(key, out var m))
			{
				for (var t = mb.GetType(); m == null && t != null; t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[key] = m;
			}
			if (m?.Invoke(mb, null) is IEnumerator routine) mb.StartCoroutine(routine);
		}

		internal static void Awake(MonoBehaviour mb)
		{
			if (mb.awoken || mb.IsDead) return;
			mb.awoken = true;
			Send(mb, "Awake");
		}

		internal static void AwakeAll(GameObject go)
		{
			if (building || go.asset || !go.activeInHierarchy) return;
			foreach (var c in go.components.ToArray()) if (c is MonoBehaviour mb) Awake(mb);
			foreach (var child in go.transform.children.ToArray()) AwakeAll(child.gameObject);
		}

		internal static GameObject RootOf(Object obj)
		{
			var t = (obj as GameObject)?.transform ?? ((Component)obj).transform;
			while (t.parent != null) t = t.parent;
			return t.gameObject;
		}

		internal static IEnumerable<MonoBehaviour> Live() => objects.ToArray()
			.Where(go => !go.destroyed && go.activeInHierarchy)
			.SelectMany(go => go.components.ToArray()).OfType<MonoBehaviour>()
			.Where(mb => !mb.IsDead && mb.enabled);

		/// <summary>Runs a coroutine to its next yield; false once it has ended.</summary>
		internal static bool Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (!routine.MoveNext()) return false;
			if (routine.Current is WaitForSeconds w) owner.waits[routine] = Time.time + w.seconds;
			return true;
		}

		internal static void RunCoroutines()
		{
			foreach (var mb in Live().ToArray())
				foreach (var r in mb.routines.ToArray())
				{
					if (mb.waits.TryGetValue(r, out float until))
					{
						if (Time.time < until - 1e-4f) continue;
						mb.waits.Remove(r);
					}
					if (!mb.IsDead && !Step(mb, r)) mb.routines.Remove(r);
				}
		}

		internal static void Destroy(Object obj)
		{
			if (!ReferenceEquals(obj, null) && !doomed.Contains(obj)) doomed.Add(obj);
		}

		internal static void Kill(GameObject go)
		{
			if (go.destroyed) return;
			foreach (var child in go.transform.children.ToArray()) Kill(child.gameObject);
			foreach (var c in go.components.ToArray()) KillComponent(c);
			go.destroyed = true;
			objects.Remove(go);
		}

		static void KillComponent(Component c)
		{
			if (c.destroyed) return;
			if (c is MonoBehaviour mb && mb.awoken) Send(mb, "OnDestroy");
			c.destroyed = true;
			if (c is MonoBehaviour m) m.routines.Clear();
		}

		internal static void FlushDestroys()
		{
			while (doomed.Count > 0)
			{
				var obj = doomed[0];
				doomed.RemoveAt(0);
				if (obj is GameObject go) { if (!go.asset) Kill(go); }
				else if (obj is Component c && !(c is Transform)) { KillComponent(c); c.gameObject.components.Remove(c); }
			}
		}

		internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (original as GameObject) ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>();
			var pairs = new List<(GameObject from, GameObject to)>();
			GameObject Copy(GameObject from, Transform parent)
			{
				var to = new GameObject(parent == null ? from.name + "(Clone)" : from.name) { tag = from.tag, activeSelfValue = from.activeSelfValue };
				map[from] = to;
				map[from.transform] = to.transform;
				to.transform.rotation = from.transform.rotation;
				if (parent != null) { to.transform.parent = parent; to.transform.localPosition = from.transform.localPosition; }
				pairs.Add((from, to));
				foreach (var child in from.transform.children) Copy(child.gameObject, to.transform);
				return to;
			}
			var root = Copy(source, null);
			root.transform.position = position;
			root.transform.rotation = rotation;
			var clones = new List<Component>();
			foreach (var (from, to) in pairs)
				foreach (var c in from.components.Skip(1))
				{
					var copy = c.Copy();
					map[c] = copy;
					to.components.Add(copy);
					clones.Add(copy);
					if (copy is MonoBehaviour mb) { mb.awoken = mb.started = false; mb.routines = new List<IEnumerator>(); mb.waits = new Dictionary<IEnumerator, float>(); }
					var material = (c as Renderer)?.material ?? (c as GUIText)?.material;
					if (material != null && !map.ContainsKey(material))
						map[material] = new Material { name = material.name, color = material.color, mainTexture = material.mainTexture };
				}
			foreach (var copy in clones) Remap(copy, map);
			foreach (var (_, to) in pairs) foreach (var c in to.components.Skip(1)) c.gameObject = to;
			AwakeAll(root);
			return original is GameObject ? root : (Object)map[original];
		}

		static void Remap(Component copy, Dictionary<object, object> map)
		{
			for (var t = copy.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(copy);
					if (v is Object o && map.TryGetValue(o, out var n)) f.SetValue(copy, n);
					else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
					{
						if (!a.Cast<object>().Any(e => e != null && map.ContainsKey(e))) continue;
						var b = (Array)a.Clone();
						for (int i = 0; i < b.Length; i++) if (b.GetValue(i) is object e && map.TryGetValue(e, out var m)) b.SetValue(m, i);
						f.SetValue(copy, b);
					}
				}
		}
	}
}

namespace UnityEngine.UI
{
	public class RawImage : Behaviour { }
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static bool op_Equality(object lhs, object rhs) => Equals(lhs, rhs);
	}
}

namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(Array a) => a.Length;
	}
}
