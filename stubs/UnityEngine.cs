// Stand-in for the Unity engine (4.x API): only the members that the game's scripts and the host
// call. It keeps one scene of objects, runs frames as Unity's player loop does, keeps GUI controls
// as a list instead of drawing them, and prints one line where the engine would play a sound, load
// a level, open an address, quit or destroy an object.
using System;
using System.Collections.Generic;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {
	public class Object {
		public static void Destroy(Object obj) {
			Console.WriteLine("[destroy] " + ((GameObject)obj).name);
			Engine.destroyed.Add((GameObject)obj);
		}
	}

	public class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			// As under Unity's serializer, a style field is never null.
			foreach (var field in typeof(T).GetFields())
				if (field.FieldType == typeof(GUIStyle)) field.SetValue(component, new GUIStyle { name = field.Name });
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return (T)components.Find(c => c is T);
		}

		/// <summary>Calls the named method on each script of the object, as Unity does.</summary>
		public void SendMessage(string methodName, object value) {
			foreach (var component in components.ToArray()) Engine.Call(component, methodName, value);
		}

		/// <summary>The object of the scene with that name, active or not; null once destroyed.</summary>
		public static GameObject Find(string name) {
			return Engine.objects.Find(o => o.name == name);
		}

		internal IEnumerable<Component> Components { get { return components.ToArray(); } }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}

	public class Collider : Component { }

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	/// <summary>Play prints the object's name, and nothing while AudioListener.volume is 0.</summary>
	public class AudioSource : Component {
		public void Play() {
			if (AudioListener.volume > 0) Console.WriteLine("[sound] " + gameObject.name);
		}
	}

	/// <summary>Position and rotation in world space; with no parents, localRotation is rotation.</summary>
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }

		public void Translate(float x, float y, float z) {
			position = Vector3.From(N.Vector3.Transform(new N.Vector3(x, y, z), rotation.q) + position.v);
		}

		/// <summary>Turns by Euler angles in degrees, z then x then y, about the object's own axes.</summary>
		public void Rotate(float x, float y, float z) {
			const float rad = MathF.PI / 180;
			rotation = new Quaternion(rotation.q * N.Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad));
		}

		public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 back { get { return new Vector3(0, 0, -1); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 operator *(Vector3 a, float d) { return From(a.v * d); }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			var toTarget = target.v - current.v;
			float distance = toTarget.Length();
			if (distance <= maxDistanceDelta || distance == 0) return target;
			return From(current.v + toTarget / distance * maxDistanceDelta);
		}

		public static float Distance(Vector3 a, Vector3 b) { return N.Vector3.Distance(a.v, b.v); }

		internal N.Vector3 v { get { return new N.Vector3(x, y, z); } }
		internal static Vector3 From(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		internal Quaternion(N.Quaternion q) : this(q.X, q.Y, q.Z, q.W) { }
		internal N.Quaternion q { get { return new N.Quaternion(x, y, z, w); } }

		/// <summary>Turns from towards to by at most maxDegreesDelta.</summary>
		public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta) {
			float dot = Math.Min(Math.Abs(N.Quaternion.Dot(from.q, to.q)), 1);
			float angle = 2 * MathF.Acos(dot) * 180 / MathF.PI;
			if (angle == 0) return to;
			return new Quaternion(N.Quaternion.Slerp(from.q, to.q, Math.Min(1, maxDegreesDelta / angle)));
		}
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		internal bool Contains(float px, float py) { return px >= x && px < x + width && py >= y && py < y + height; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
	}

	public enum TextAnchor { UpperLeft, UpperCenter }

	public enum KeyCode { Escape = 27 }

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public string name = "";
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
	}

	/// <summary>A control drawn in a frame: its kind, rect, text and style.</summary>
	public class Control {
		public string kind, text, style;
		public Rect rect;
	}

	public static class GUI {
		static void Draw(string kind, Rect rect, string text, GUIStyle style) {
			Engine.controls.Add(new Control { kind = kind, rect = rect, text = text, style = style.name });
		}

		public static void Box(Rect position, string text, GUIStyle style) { Draw("Box", position, text, style); }
		public static void Label(Rect position, string text, GUIStyle style) { Draw("Label", position, text, style); }

		/// <summary>True in the frame of a tap inside it; the first button hit uses the tap up.</summary>
		public static bool Button(Rect position, string text, GUIStyle style) {
			Draw("Button", position, text, style);
			if (Input.tapUsed || !Input.GetMouseButtonDown(0) || !position.Contains(Input.tapX, Input.tapY)) return false;
			Input.tapUsed = true;
			return true;
		}
	}

	public static class Screen {
		public static int width { get; set; }
		public static int height { get; set; }
	}

	public static class Time {
		internal static float step;
		public static float timeScale = 1;
		public static float deltaTime { get { return step * timeScale; } }
	}

	public static class Input {
		internal static bool tap, tapUsed;
		internal static float tapX, tapY;
		internal static KeyCode? key;

		public static bool GetKey(KeyCode k) { return key == k; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && tap; }
	}

	public static class Application {
		public static void LoadLevel(string name) {
			Console.WriteLine("[load] " + name);
			Engine.levelToLoad = name;
		}

		public static void OpenURL(string url) { Console.WriteLine("[url] " + url); }

		public static void Quit() {
			Console.WriteLine("[quit]");
			Engine.quit = true;
		}
	}

	/// <summary>Ints and floats by key, in memory for the run; a missing key reads 0.</summary>
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0; }
		public static void SetFloat(string key, float value) { values[key] = value; }
	}

	public static class Mathf {
		public static float Round(float f) { return MathF.Round(f); }
	}

	public class WWW {
		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
	}

	/// <summary>The host's side of the stand-in: Unity's player loop, one frame at a time.</summary>
	public static class Engine {
		/// <summary>Set by the host: builds the objects of the named scene.</summary>
		public static Action<string> buildScene;
		public static bool quit;
		public static string levelLoaded;
		public static List<Control> controls = new List<Control>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static string levelToLoad;

		/// <summary>A new run: empty PlayerPrefs, timeScale 1, and the first scene built.</summary>
		public static void Start(string firstLevel) {
			PlayerPrefs.values.Clear();
			Time.timeScale = 1;
			AudioListener.volume = 1;
			quit = false;
			Load(firstLevel);
		}

		static void Load(string name) {
			objects.Clear();
			levelLoaded = name;
			buildScene(name);
		}

		/// <summary>Runs one frame of step seconds with the given tap (GUI coordinates) and held key.</summary>
		public static void Frame(float step, float[] tap, KeyCode? key) {
			Time.step = step;
			Input.tap = tap != null;
			Input.tapUsed = false;
			if (tap != null) { Input.tapX = tap[0]; Input.tapY = tap[1]; }
			Input.key = key;
			levelLoaded = null;
			var scripts = new List<MonoBehaviour>();
			foreach (var o in objects.ToArray())
				if (o.activeSelf)
					foreach (var c in o.Components)
						if (c is MonoBehaviour) scripts.Add((MonoBehaviour)c);
			foreach (var s in scripts)
				if (!s.started) { s.started = true; Call(s, "Start", null); }
			foreach (var s in scripts) Call(s, "Update", null);
			controls = new List<Control>();
			foreach (var s in scripts) Call(s, "OnGUI", null);
			objects.RemoveAll(destroyed.Contains);
			destroyed.Clear();
			if (levelToLoad != null) { Load(levelToLoad); levelToLoad = null; }
		}

		/// <summary>Calls a script's method by name, as Unity does, with value if it takes one.</summary>
		internal static void Call(Component script, string methodName, object value) {
			var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}
}
