// A plain stand-in for the Unity engine, not Unity: only the members that src/ calls, and in Engine
// the least that the host (example/) needs to build scenes, run frames and hand on taps, keys and hits.
// GUI draws nothing: it writes each call of a frame as a line of text.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public enum KeyCode { Escape }
	public enum PlayMode { StopAll }
	public enum AndroidActivityIndicatorStyle { Large }
	public enum SystemLanguage { English, German, Spanish, French, Japanese, Italian, Russian, Portuguese, Turkish, Indonesian, Chinese, Unknown }

	public class Object {
		public string name;
		
		/// <summary>
		/// Unity's Destroy takes any Object, such as a component or an asset; this stub casts to
		/// GameObject, so anything else throws InvalidCastException, and the object only leaves the
		/// scene list at the end of the first frame whose time reaches the delay.
		/// </summary>
		public static void Destroy(Object obj, float t) {
			Engine.destroys.Add(((GameObject)obj, Time.time + t));
		}
	}

	public class GameObject : Object {
		public bool active = true;
		public string tag = @"Untagged";
		internal List<Component> components = new List<Component>();
		
		public GameObject(string name) {
			this.name = name;
			Engine.scene.Add(this);
			AddComponent(typeof(Transform));
		}
		
		public Component AddComponent(System.Type type) {
			Screen.constructing = true;
			Component component = (Component)System.Activator.CreateInstance(type);
			Screen.constructing = false;
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public Transform transform { get { return GetComponent<Transform>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		
		public static GameObject Find(string name) {
			return Engine.scene.Find(o => o.active && o.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return gameObject.animation; } }
		public string tag { get { return gameObject.tag; } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }
		/// <summary>
		/// Unity finds the named coroutine even when its method is private; GetMethod here finds
		/// only a public method, so a private name gives null and the call throws.
		/// </summary>
		public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)GetType().GetMethod(methodName).Invoke(this, null)); }
		public static void print(object message) { Engine.Log(System.Convert.ToString(message)); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 forward;
		
		/// <summary>
		/// Unity's LookAt turns the transform's rotation; this stub only stores the unit direction
		/// in forward, and keeps the old forward when the target is at the position.
		/// </summary>
		public virtual void LookAt(Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			if (d.magnitude > 0) forward = d * (1 / d.magnitude);
		}
	}

	public class GUIText : Component {
		public string text = string.Empty;
	}

	public class Animation : Component {
		public virtual void Play(string animation, PlayMode mode) {
			Engine.Log(gameObject.name + @" animation plays " + animation);
		}
	}

	public class Texture : Object {}
	public class Texture2D : Texture {}
	public class AudioClip : Object {}

	public class GUIStyle {
		/// <summary>
		/// Unity's conversion looks the name up among the current GUI skin's styles; this stub
		/// ignores the string and gives a new empty style.
		/// </summary>
		public static implicit operator GUIStyle(string str) { return new GUIStyle(); }
	}

	public class GUISkin : Object {
		public GUIStyle label = new GUIStyle();
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public class Collision {
		public Component other;
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public struct Vector3 {
		public float x, y, z;
		
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public float magnitude { get { return (float)System.Math.Sqrt(x * x + y * y + z * z); } }
		
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 d = target - current;
			return d.magnitude <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / d.magnitude);
		}
	}

	public struct Rect {
		public float x, y, width, height;
		
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		
		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, @"({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height);
		}
	}

	public static class GUI {
		public static GUISkin skin;
		
		public static void Label(Rect position, string text, GUIStyle style) { Draw(@"Label", '"' + text + '"', position); }
		public static void Box(Rect position, string text, GUIStyle style) { Draw(@"Box", '"' + text + '"', position); }
		public static void DrawTexture(Rect position, Texture image) { Draw(@"DrawTexture", image.name, position); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(image.name, position); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Button('"' + text + '"', position); }
		
		static void Draw(string call, string content, Rect position) { Engine.gui.Add(call + @" " + content + @" " + position); }
		
		// The first button that holds the frame's tap takes it.
		static bool Button(string content, Rect r) {
			Draw(@"Button", content, r);
			if (Engine.tap == null) return false;
			Vector3 tap = Engine.tap.Value;
			if (tap.x < r.x || tap.x > r.x + r.width || tap.y < r.y || tap.y > r.y + r.height) return false;
			Engine.tap = null;
			return true;
		}
	}

	public static class Screen {
		// Set while a script is constructed: the engine refuses screen queries from a constructor or field initializer.
		internal static bool constructing;
		public static int width { get { return Size(800); } }
		public static int height { get { return Size(480); } }
		
		static int Size(int size) {
			if (!constructing) return size;
			Engine.Log(@"Error: Screen is not allowed to be called from a MonoBehaviour constructor or field initializer");
			return 0;
		}
	}

	public static class Application {
		public static int loadedLevel;
		
		// The machine's UI language by its English name, e.g. "German (Germany)"; Unknown where none fits.
		public static SystemLanguage systemLanguage {
			get {
				SystemLanguage language;
				return System.Enum.TryParse(CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0], out language) ? language : SystemLanguage.Unknown;
			}
		}
		
		public static void LoadLevel(int index) { Engine.pending = index; }
		public static void LoadLevel(string name) { Engine.pending = name; }
		
		public static void Quit() {
			Engine.Log(@"Application quits");
			Engine.quit = true;
		}
	}

	// A key=value text file in the working folder, read on first use and written on each change.
	public static class PlayerPrefs {
		const string file = @"PlayerPrefs.txt";
		static Dictionary<string, int> prefs;
		
		static Dictionary<string, int> Prefs {
			get {
				if (prefs == null) prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
				return prefs;
			}
		}
		
		public static int GetInt(string key) {
			int value;
			return Prefs.TryGetValue(key, out value) ? value : 0;
		}
		
		public static void SetInt(string key, int value) {
			Prefs[key] = value;
			File.WriteAllLines(file, Prefs.Select(p => p.Key + @"=" + p.Value));
		}
		
		public static void DeleteAll() {
			Prefs.Clear();
			File.Delete(file);
		}
	}

	public static class Input {
		public static bool GetKeyDown(KeyCode key) { return Engine.down == key; }
		public static bool GetKeyUp(KeyCode key) { return Engine.up == key; }
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Time {
		/// <summary>
		/// Fixed at one thirtieth of a second in this stub, where Unity measures each frame.
		/// </summary>
		public const float deltaTime = 1f / 30;
		public static float time;
	}

	public static class Handheld {
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { Engine.Log(@"Handheld activity indicator style " + style); }
		public static void StartActivityIndicator() { Engine.Log(@"Handheld activity indicator starts"); }
	}

	// The host's side: the scene's objects, the frame and what the host hands on to it.
	public static class Engine {
		public static List<GameObject> scene = new List<GameObject>();
		// Builds the scene of a build index or name and gives its index.
		public static System.Func<object, int> build;
		public static Vector3? tap;
		public static KeyCode? down, up;
		public static bool quit;
		public static List<string> log = new List<string>();
		public static List<string> gui = new List<string>();
		internal static object pending;
		internal static List<(GameObject obj, float at)> destroys = new List<(GameObject, float)>();
		static List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static string shown;
		
		public static void Log(string line) {
			log.Add(line);
			System.Console.WriteLine(line);
		}
		
		public static void Load(object level) {
			Log(@"Scene " + level + @" loads");
			scene.Clear();
			destroys.Clear();
			routines.Clear();
			started.Clear();
			Application.loadedLevel = build(level);
			Send(@"Awake");
		}
		
		// Calls the method of that name on each script of each active object that declares it.
		public static void Send(string method, params object[] args) {
			foreach (MonoBehaviour script in Scripts()) Call(script, method, args);
		}
		
		public static void Frame() {
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour script in Scripts()) if (started.Add(script)) Call(script, @"Start");
			Send(@"Update");
			List<(MonoBehaviour owner, IEnumerator routine, float at)> due = routines.FindAll(r => r.at <= Time.time);
			routines.RemoveAll(due.Contains);
			foreach (var r in due) if (scene.Contains(r.owner.gameObject)) Resume(r.owner, r.routine);
			gui.Clear();
			Send(@"OnGUI");
			foreach (GameObject o in scene) if (o.active && o.guiText != null) gui.Add(@"GUIText " + o.name + @" """ + o.guiText.text + '"');
			string lines = string.Join("\n", gui);
			if (lines != shown) System.Console.WriteLine(@"[" + Time.time.ToString(@"0.00", CultureInfo.InvariantCulture) + @" s]" + (lines == string.Empty ? string.Empty : "\n" + lines));
			shown = lines;
			foreach (var d in destroys.FindAll(d => d.at <= Time.time)) {
				destroys.Remove(d);
				scene.Remove(d.obj);
			}
			tap = null;
			down = up = null;
			if (pending != null) {
				object level = pending;
				pending = null;
				Load(level);
			}
		}
		
		internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext()) routines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
		}
		
		static List<MonoBehaviour> Scripts() {
			return scene.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}
		
		static void Call(MonoBehaviour script, string method, params object[] args) {
			System.Reflection.MethodInfo m = script.GetType().GetMethod(method);
			if (m != null) m.Invoke(script, args);
		}
	}
}
