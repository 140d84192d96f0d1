// A plain stand-in for the Unity engine, which is not rebuilt here: only the types and members that
// the game's scripts and the other stubs call, and the engine's behaviour that they rely on (the
// script lifecycle, scaled time, Invoke and coroutines, messages by method name, scene loading,
// PlayerPrefs kept in a file). It draws nothing, plays no sound (each sound prints a line) and
// simulates no collisions: the host (example/) builds the scenes, runs the frames and delivers the
// input and the physics contacts through Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		// As in the engine, a destroyed object compares equal to null and tests false.
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>
		/// Takes effect at the end of the frame, as in the engine.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (!ReferenceEquals(obj, null) && !Host.doomed.Contains(obj))
				Host.doomed.Add(obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this, name = name };
			components.Add(transform);
			Host.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Wakes or enables the components of every object whose activeInHierarchy changes, and
		/// disables them the other way.
		/// </summary>
		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			List<GameObject> tree = transform.Tree();
			bool[] was = tree.Select(o => o.activeInHierarchy).ToArray();
			activeSelf = value;
			for (int i = 0; i < tree.Count; i++)
				if (was[i] != tree[i].activeInHierarchy)
					foreach (Component c in tree[i].components.ToArray())
						Host.Activate(c, !was[i]);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			if (!Host.loading && activeInHierarchy)
				Host.Activate(c, true);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().Where(c => !c.destroyed).ToArray(); }

		/// <summary>
		/// Calls the method of that name on every script of the object that has one.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				Host.Send(c, methodName, value);
		}

		public static GameObject Find(string name) { return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray(); }
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value)
					return;
				on = value;
				if (awoken && gameObject.activeInHierarchy)
					Host.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Runs on scaled time: nothing invoked fires while Time.timeScale is 0.
		/// </summary>
		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(new Host.Pending { owner = this, method = methodName, due = Time.time + time });
		}

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)Host.Method(GetType(), methodName).Invoke(this, null));
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Host.Step(new Host.Pending { owner = this, routine = routine });
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		Transform up;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return up; }
			set
			{
				if (!(up is null))
					up.children.Remove(this);
				up = value;
				if (!(value is null))
					value.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return up is null ? localPosition : up.position + up.rotation * localPosition; }
			set { localPosition = up is null ? value : Quaternion.Inverse(up.rotation) * (value - up.position); }
		}

		public Quaternion rotation
		{
			get { return up is null ? localRotation : up.rotation * localRotation; }
			set { localRotation = up is null ? value : Quaternion.Inverse(up.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		/// <summary>
		/// Moves in the object's own space, as the engine's default is.
		/// </summary>
		public void Translate(Vector3 translation) { position = position + rotation * translation; }
		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		internal List<GameObject> Tree()
		{
			List<GameObject> tree = new List<GameObject> { gameObject };
			foreach (Transform child in children)
				tree.AddRange(child.Tree());
			return tree;
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		/// <summary>
		/// Rotates about z, then x, then y, as the engine does.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z) { return Axis(0f, 1f, 0f, y) * Axis(1f, 0f, 0f, x) * Axis(0f, 0f, 1f, z); }

		static Quaternion Axis(float ax, float ay, float az, float degrees)
		{
			double half = degrees * Math.PI / 360.0, s = Math.Sin(half);
			return new Quaternion((float)(ax * s), (float)(ay * s), (float)(az * s), (float)Math.Cos(half));
		}

		public Vector3 eulerAngles
		{
			get
			{
				double ex = Math.Asin(Math.Max(-1.0, Math.Min(1.0, 2.0 * (w * x - y * z))));
				double ey = Math.Atan2(2.0 * (x * z + w * y), 1.0 - 2.0 * (x * x + y * y));
				double ez = Math.Atan2(2.0 * (x * y + w * z), 1.0 - 2.0 * (x * x + z * z));
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}

		static float Degrees(double radians) { return (float)((radians * 180.0 / Math.PI % 360.0 + 360.0) % 360.0); }

		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			                      a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			                      a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			                      a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Cross(u, v) * 2f;
			return v + t * q.w + Cross(u, t);
		}

		static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Math.Max(0f, Math.Min(1f, t));
			double dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0.0)
			{
				b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
				dot = -dot;
			}
			double wa = 1.0 - t, wb = t;
			if (dot < 0.9995)
			{
				double theta = Math.Acos(dot);
				wa = Math.Sin(wa * theta) / Math.Sin(theta);
				wb = Math.Sin(wb * theta) / Math.Sin(theta);
			}
			Quaternion q = new Quaternion((float)(wa * a.x + wb * b.x), (float)(wa * a.y + wb * b.y), (float)(wa * a.z + wb * b.z), (float)(wa * a.w + wb * b.w));
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#} x {3:0.#})", x, y, width, height); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public static Color yellow { get { return new Color(1f, 0.92f, 0.016f, 1f); } }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static float Round(float f) { return (float)Math.Round(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
	}

	public static class Random
	{
		static System.Random generator = new System.Random();
		public static int Range(int min, int max) { return generator.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public enum ScreenOrientation { Portrait, Landscape }

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 800;
		public static ScreenOrientation orientation;
	}

	public enum KeyCode { Space, UpArrow, DownArrow, RightArrow, LeftArrow }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>
	/// What the host sets for the coming frame: the keys held, a key's first frame, a click and its
	/// position, and the touches.
	/// </summary>
	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		internal static bool clicked;
		internal static List<Touch> touches = new List<Touch>();
		public static bool multiTouchEnabled;
		public static Vector3 mousePosition { get; internal set; }
		public static bool anyKey { get { return held.Count > 0 || clicked || touches.Count > 0; } }
		public static int touchCount { get { return touches.Count; } }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && clicked; }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get { return Array.IndexOf(Host.scenes, loadedLevelName); } }

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name) { Host.pendingLoad = name; }
		public static void LoadLevel(int index) { LoadLevel(Host.scenes[index]); }

		/// <summary>
		/// Everything is local, so every level has streamed.
		/// </summary>
		public static float GetStreamProgressForLevel(int levelIndex) { return 1f; }
	}

	/// <summary>
	/// Kept in one plain file, a key and its value a line, so that they persist from one run of the
	/// program to the next.
	/// </summary>
	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";
		static Dictionary<string, string> data;
		static string readFrom;

		static Dictionary<string, string> Data
		{
			get
			{
				if (data == null || readFrom != path)
				{
					readFrom = path;
					data = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				}
				return data;
			}
		}

		public static bool HasKey(string key) { return Data.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { string v; int i; return Data.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : defaultValue; }
		public static void SetInt(string key, int value) { SetString(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static string GetString(string key) { string v; return Data.TryGetValue(key, out v) ? v : ""; }

		public static void SetString(string key, string value)
		{
			Data[key] = value;
			File.WriteAllLines(path, data.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public static class Resources
	{
		/// <summary>
		/// The game's sound files are not here: each name gives a blank clip of that name.
		/// </summary>
		public static Object Load(string path) { return new AudioClip { name = path }; }
	}

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	/// <summary>
	/// Sound is a device: each Play prints a line naming the clip, or the source's object.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float until = -1f;
		public bool isPlaying { get { return Time.realtimeSinceStartup < until; } }

		public void Play()
		{
			until = Time.realtimeSinceStartup + (clip is null ? 1f : clip.length);
			Debug.Log("sound: " + (clip is null ? name : clip.name));
		}

		public void Stop() { until = -1f; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Debug.Log("sound: " + clip.name); }
	}

	public class ParticleSystem : Component
	{
		public void Play() { Debug.Log("particles: " + name); }
	}

	public class AnimationState
	{
		public float length, time, speed = 1f;
		public bool loop;
		public float normalizedTime { get { return time / length; } }
	}

	/// <summary>
	/// Clips that the host names, each with a length and whether it loops. A clip that does not
	/// loop stops playing at its end.
	/// </summary>
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string current;

		public void AddClip(string clipName, float length, bool loop) { states[clipName] = new AnimationState { length = length, loop = loop }; }
		public AnimationState this[string clipName] { get { return states[clipName]; } }
		public bool IsPlaying(string clipName) { return current == clipName && (states[current].loop || states[current].time < states[current].length); }

		public void CrossFade(string clipName, float fadeLength)
		{
			if (!IsPlaying(clipName))
				states[clipName].time = 0f;
			current = clipName;
		}

		void Update()
		{
			if (current != null)
				states[current].time += Time.deltaTime * states[current].speed;
		}
	}

	/// <summary>
	/// A free body: forces and gravity change its velocity, and its velocity moves it. Collisions
	/// are not simulated (the host delivers the contacts), so gravity takes a body no lower than
	/// the height the scene placed it at, the surface that it rests on.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f, drag;
		public bool useGravity = true;
		float floor;

		void Awake()
		{
			floor = transform.position.y;
		}

		/// <summary>
		/// A force acts for one physics step of 0.02 s.
		/// </summary>
		public void AddForce(Vector3 force) { velocity = velocity + force * (0.02f / mass); }

		void Update()
		{
			if (useGravity)
				velocity.y -= 9.81f * Time.deltaTime;
			velocity = velocity * Math.Max(0f, 1f - drag * Time.deltaTime);
			Vector3 p = transform.position + velocity * Time.deltaTime;
			if (useGravity && p.y < floor)
			{
				p.y = floor;
				velocity.y = 0f;
			}
			transform.position = p;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
		public Rigidbody rigidbody;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider { }

	public class CharacterController : Collider { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class SkinnedMeshRenderer : Renderer { }

	/// <summary>
	/// A blank placeholder of the given size: the game's pictures are not here.
	/// </summary>
	public class Texture : Object
	{
		public int width, height;
		public Texture(int width, int height) { this.width = width; this.height = height; name = "blank " + width + "x" + height; }
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;
		public Color color = Color.white;

		/// <summary>
		/// The inset placed at the object's position in screen pixels.
		/// </summary>
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { GameObject o = GameObject.FindGameObjectWithTag("MainCamera"); return o is null ? null : o.GetComponent<Camera>(); } }
	}

	/// <summary>
	/// The stand-in's side of the engine host: example/ hands it the scenes and their builder, runs
	/// the frames and delivers input and contacts through these members.
	/// </summary>
	public static class Host
	{
		internal class Pending
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float due;
		}

		public static string[] scenes = new string[0];
		public static Action<string> build;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static List<Pending> invokes = new List<Pending>(), routines = new List<Pending>();
		internal static string pendingLoad;
		internal static bool loading;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>
		/// The scene's objects, the inactive ones too.
		/// </summary>
		public static IReadOnlyList<GameObject> Objects { get { return objects; } }

		/// <summary>
		/// Runs one frame: Start for the scripts that have not started, Update, the invokes and the
		/// coroutines that are due, then the end of the frame.
		/// </summary>
		public static void Frame(float seconds)
		{
			Time.unscaledDeltaTime = seconds;
			Time.realtimeSinceStartup += seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach (Component c in Live())
				if (!c.started && Runs(c))
				{
					c.started = true;
					Send(c, "Start");
				}
			foreach (Component c in Live())
				if (c.started && Runs(c))
					Send(c, "Update");
			foreach (Pending p in invokes.Where(p => p.due <= Time.time).OrderBy(p => p.due).ToList())
			{
				invokes.Remove(p);
				if (!p.owner.destroyed)
					Send(p.owner, p.method);
			}
			foreach (Pending p in routines.ToList())
				if (p.due <= Time.time && routines.Contains(p))
					Step(p);
			Input.down.Clear();
			Input.clicked = false;
			Input.touches.Clear();
			Flush();
		}

		/// <summary>
		/// The end of a frame: destroyed objects go, then a level that was asked for is loaded.
		/// </summary>
		public static void Flush()
		{
			foreach (Object o in doomed.ToList())
				Remove(o);
			doomed.Clear();
			if (pendingLoad == null)
				return;
			string scene = pendingLoad;
			pendingLoad = null;
			foreach (GameObject o in objects.Where(o => o.transform.parent is null).ToList())
				Remove(o);
			invokes.Clear();
			routines.Clear();
			Application.loadedLevelName = scene;
			Time.timeSinceLevelLoad = 0f;
			loading = true;
			try { build(scene); }
			finally { loading = false; }
			foreach (GameObject o in objects.ToList())
				foreach (Component c in o.components.ToList())
					if (!c.awoken && o.activeInHierarchy)
						Activate(c, true);
		}

		public static void Key(KeyCode key, bool hold)
		{
			if (!hold)
				Input.held.Remove(key);
			else if (Input.held.Add(key))
				Input.down.Add(key);
		}

		public static void Click(Vector2 position)
		{
			Input.mousePosition = position;
			Input.clicked = true;
		}

		public static void Touch(Vector2 position) { Input.touches.Add(new Touch { position = position, phase = TouchPhase.Began }); }

		/// <summary>
		/// A physics contact (Enter, Stay or Exit) delivered to both objects: OnTrigger… where either
		/// collider is a trigger, else OnCollision….
		/// </summary>
		public static void Contact(GameObject a, GameObject b, string phase)
		{
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			if (ca is null || cb is null)
				throw new InvalidOperationException((ca is null ? a : b).name + " has no collider");
			if (ca.isTrigger || cb.isTrigger)
			{
				a.SendMessage("OnTrigger" + phase, cb);
				b.SendMessage("OnTrigger" + phase, ca);
			}
			else
			{
				a.SendMessage("OnCollision" + phase, new Collision { gameObject = b, rigidbody = b.GetComponent<Rigidbody>() });
				b.SendMessage("OnCollision" + phase, new Collision { gameObject = a, rigidbody = a.GetComponent<Rigidbody>() });
			}
		}

		static List<Component> Live() { return objects.SelectMany(o => o.components).ToList(); }
		static bool Runs(Component c) { return !c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled); }

		internal static void Activate(Component c, bool on)
		{
			bool enabled = !(c is Behaviour b) || b.enabled;
			if (on)
			{
				if (!c.awoken)
				{
					c.awoken = true;
					Send(c, "Awake");
				}
				if (enabled)
					Send(c, "OnEnable");
			}
			else if (c.awoken && enabled)
			{
				Send(c, "OnDisable");
				routines.RemoveAll(p => ReferenceEquals(p.owner, c));
			}
		}

		static void Remove(Object o)
		{
			if (o.destroyed)
				return;
			if (o is Component component)
			{
				Drop(component);
				return;
			}
			GameObject root = (GameObject)o;
			foreach (GameObject g in root.transform.Tree())
			{
				foreach (Component c in g.components.ToList())
					Drop(c);
				g.destroyed = true;
				objects.Remove(g);
			}
			root.transform.parent = null;
		}

		static void Drop(Component c)
		{
			if (c.gameObject.activeInHierarchy)
				Activate(c, false);
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}

		internal static void Step(Pending p)
		{
			bool more;
			try { more = p.routine.MoveNext(); }
			catch (Exception e) { Report(p.owner, e); more = false; }
			routines.Remove(p);
			if (!more)
				return;
			WaitForSeconds wait = p.routine.Current as WaitForSeconds;
			p.due = Time.time + (wait == null ? 0f : wait.seconds);
			routines.Add(p);
		}

		/// <summary>
		/// The method of that name, private ones and those of base classes included, or null.
		/// </summary>
		internal static MethodInfo Method(Type type, string name)
		{
			MethodInfo m;
			if (methods.TryGetValue((type, name), out m))
				return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
			return methods[(type, name)] = m;
		}

		/// <summary>
		/// A message by method name; an exception in the script is printed, and the frame goes on.
		/// </summary>
		internal static void Send(Component c, string name, object value = null)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m == null)
				return;
			try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { Report(c, e.InnerException); }
		}

		static void Report(Component c, Exception e) { Console.WriteLine("exception in " + c.GetType().Name + " on " + c.name + ": " + e.GetType().Name + ": " + e.Message); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}
