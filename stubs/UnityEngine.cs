// Stand-in for the Unity engine (UnityEngine). Plain: no rendering and no sound output, but it runs
// the game's scripts the way Unity does: objects and components, Awake/Start/Update, coroutines,
// Invoke, scene loading by name, 2D box colliders and triggers, PlayerPrefs for the run.
// The host (example/, tests/) registers a builder for each scene and steps frames through Engine;
// it sets touches, tilt and keys on Input for a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

#pragma warning disable 660, 661
namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		public static bool operator ==(Object a, Object b) {
			bool noA = (object)a == null || a.destroyed, noB = (object)b == null || b.destroyed;
			return noA || noB ? noA && noB : (object)a == (object)b;
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be copied here, and only its own components, by a shallow
			// field copy. Unity also accepts a component and copies the whole child hierarchy.
			GameObject o = (GameObject)original;
			GameObject copy = new GameObject(o.name + "(Clone)");
			copy.tag = o.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = o.transform.localScale;
			foreach (Component c in o.components) {
				if (c is Transform) continue;
				Component n = (Component)c.MemberwiseClone();
				n.gameObject = copy;
				n.awoken = n.started = false;
				copy.components.Add(n);
			}
			copy.SetActive(o.activeSelf);
			return copy;
		}

		/// <summary>
		/// Removal is immediate and only for a GameObject here. Unity destroys at the end of the
		/// frame and also accepts a single component.
		/// </summary>
		public static void Destroy(Object obj) { Engine.Remove((GameObject)obj); }
		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).keep = true; }

		public static T[] FindObjectsOfType<T>() where T : Component {
			List<T> found = new List<T>();
			// Inactive objects are searched too, and only the first matching component of each
			// object is found. Unity skips inactive objects and returns every match.
			foreach (GameObject g in Engine.scene) {
				T c = g.GetComponent<T>();
				if (c != null) found.Add(c);
			}
			return found.ToArray();
		}

		public static T FindObjectOfType<T>() where T : Component {
			T[] found = FindObjectsOfType<T>();
			return found.Length > 0 ? found[0] : null;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal bool active = true, keep;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.scene.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) {
			active = value;
			// No OnEnable or OnDisable is sent here, unlike Unity.
			Engine.Wake(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Engine.Wake(this);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}

		/// <summary>
		/// Inactive objects are found here too. Unity's GameObject.Find returns only active ones.
		/// </summary>
		public static GameObject Find(string name) { return Engine.scene.Find(g => g.name == name); }
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awoken, started;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		internal List<Transform> children = new List<Transform>();
		Transform padre;

		public Transform parent {
			get { return padre; }
			// A child's position here stays its own and does not follow its parent, unlike Unity.
			set {
				if (padre != null) padre.children.Remove(this);
				padre = value;
				if (value != null) value.children.Add(this);
			}
		}

		public void Rotate(Vector3 eulerAngles) { rotation.eulerAngles += eulerAngles; }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine(IEnumerator routine) { Engine.Advance(new Routine { owner = this, body = routine }); }
		public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Engine.Call(this, methodName)); }
		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.invokes.Add(new Invocation { owner = this, method = methodName, when = Time.time + time, repeat = repeatRate });
		}
		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.owner == this); }
	}

	class Routine {
		public MonoBehaviour owner;
		public IEnumerator body;
		public int frame;
		public float until;
		public bool endOfFrame;
		public WWW www;
	}

	class Invocation {
		public MonoBehaviour owner;
		public string method;
		public float when, repeat;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public void Normalize() {
			float m = (float)Math.Sqrt(sqrMagnitude);
			if (m > 0) { x /= m; y /= m; z /= m; }
		}
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	// Kept as Euler angles: the game only turns things about z.
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color Lerp(Color a, Color b, float t) {
			t = Math.Max(0, Math.Min(1, t));
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public class Sprite : Object { }

	public class Material : Object {
		public Color color = Color.white;
		/// <summary>
		/// The property name is ignored here: it always gives the one color.
		/// </summary>
		public Color GetColor(string propertyName) { return color; }
	}

	public class Renderer : Component {
		Material mat;
		public Material material { get { if (mat == null) mat = new Material(); return mat; } }
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; bools.TryGetValue(name, out v); return v; }
	}

	public class AudioSource : Behaviour {
		public bool playOnAwake, isPlaying;
		/// <summary>
		/// Nothing stops by itself here: isPlaying stays true until Stop. In Unity it turns false
		/// when a non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		void Awake() { if (playOnAwake) Play(); }
	}

	// Every sound goes through it: volume 0 silences all.
	public static class AudioListener {
		public static float volume = 1;
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
		internal List<Collider2D> touching = new List<Collider2D>();
	}

	public class BoxCollider2D : Collider2D {
		public Vector3 size = new Vector3(1, 1, 0), offset;

		// The box's corners in the world, turned by its object's rotation about the object's position.
		internal Vector3[] Corners() {
			double ang = transform.rotation.eulerAngles.z * Math.PI / 180;
			float cos = (float)Math.Cos(ang), sin = (float)Math.Sin(ang);
			Vector3[] p = new Vector3[4];
			for (int i = 0; i < 4; i++) {
				float x = offset.x + size.x * (i == 1 || i == 2 ? 0.5f : -0.5f), y = offset.y + size.y * (i < 2 ? -0.5f : 0.5f);
				p[i] = transform.position + new Vector3(x * cos - y * sin, x * sin + y * cos, 0);
			}
			return p;
		}
	}

	public struct Ray {
		public Vector3 origin;
	}

	public struct RaycastHit2D {
		public Collider2D collider;
	}

	public static class Physics2D {
		/// <summary>
		/// The distance is ignored here, unlike Unity, which stops the ray at that distance.
		/// </summary>
		public static RaycastHit2D GetRayIntersection(Ray ray, float distance) {
			RaycastHit2D hit = new RaycastHit2D();
			foreach (BoxCollider2D c in Engine.Colliders())
				if (hit.collider == null && Overlap(c, new Vector3[] { ray.origin })) hit.collider = c;
			return hit;
		}

		// Separating axis test between a box and a box, or a point.
		internal static bool Overlap(BoxCollider2D c, Vector3[] b) {
			Vector3[] a = c.Corners();
			return !Apart(a, b, a[1] - a[0]) && !Apart(a, b, a[2] - a[1])
				&& (b.Length < 4 || (!Apart(a, b, b[1] - b[0]) && !Apart(a, b, b[2] - b[1])));
		}

		static bool Apart(Vector3[] a, Vector3[] b, Vector3 axis) {
			float minA = float.MaxValue, maxA = float.MinValue, minB = float.MaxValue, maxB = float.MinValue;
			foreach (Vector3 p in a) { float d = p.x * axis.x + p.y * axis.y; minA = Math.Min(minA, d); maxA = Math.Max(maxA, d); }
			foreach (Vector3 p in b) { float d = p.x * axis.x + p.y * axis.y; minB = Math.Min(minB, d); maxB = Math.Max(maxB, d); }
			return maxA < minB || maxB < minA;
		}
	}

	// Screen and world coordinates are the same.
	public class Camera : Behaviour {
		public static Camera main = new Camera();
		public Ray ScreenPointToRay(Vector3 position) { return new Ray { origin = position }; }
	}

	public static class Mathf {
		public const float Infinity = float.PositiveInfinity;
	}

	public enum TouchPhase { Began, Stationary }

	public enum KeyCode { A, D }

	public struct Touch {
		public TouchPhase phase;
		public int tapCount;
		public Vector3 position;
	}

	// The host sets touches and keys for one frame; the tilt stays until changed.
	public static class Input {
		public static List<Touch> touches = new List<Touch>();
		public static List<KeyCode> keysDown = new List<KeyCode>();
		public static Vector3 acceleration;
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}

	public static class Time {
		public static float deltaTime, time;
	}

	public static class Random {
		static System.Random r = new System.Random();
		public static int Range(int min, int max) { return min < max ? r.Next(min, max) : min; }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		static Dictionary<string, string> strings = new Dictionary<string, string>();
		public static int GetInt(string key) { int v; ints.TryGetValue(key, out v); return v; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static string GetString(string key) { string v; return strings.TryGetValue(key, out v) ? v : ""; }
		public static void SetString(string key, string value) { strings[key] = value; }
		public static void DeleteAll() { ints.Clear(); strings.Clear(); }
	}

	public static class Application {
		public static string loadedLevelName = "";
		public static string openedURL;
		public static void LoadLevel(string name) { Engine.next = name; }
		// Stand-in: keeps the address asked for.
		public static void OpenURL(string url) { openedURL = url; Debug.Log("OpenURL " + url); }
	}

	// Stand-in for the platform's leaderboards and achievements: keeps what was asked.
	public static class Social {
		public static long reportedScore;
		public static string shown;
		public static void ReportScore(long score, string board, Action<bool> callback) {
			reportedScore = score;
			Debug.Log("Social: score " + score + " to " + board);
			callback(true);
		}
		public static void ShowLeaderboardUI() { shown = "leaderboard"; Debug.Log("Social: leaderboard"); }
		public static void ShowAchievementsUI() { shown = "achievements"; Debug.Log("Social: achievements"); }
	}

	public class WWWForm {
		internal Dictionary<string, string> fields = new Dictionary<string, string>();
		public void AddField(string fieldName, string value) { fields[fieldName] = value; }
	}

	// Posts the form for real over HTTP; a coroutine that yields it resumes when it is done.
	public class WWW {
		public string text, error;
		internal volatile bool isDone;

		public WWW(string url, WWWForm form) {
			new HttpClient().PostAsync(url, new FormUrlEncodedContent(form.fields)).ContinueWith(delegate(Task<HttpResponseMessage> t) {
				try {
					t.Result.EnsureSuccessStatusCode();
					text = t.Result.Content.ReadAsStringAsync().Result;
				} catch (Exception e) {
					error = e.GetBaseException().Message;
				}
				isDone = true;
			});
		}
	}

	// The host's side, as the Unity player: scenes by name, and one call a frame.
	public static class Engine {
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static string next;
		static List<Routine> routines = new List<Routine>();
		static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static bool loading;
		static int frame;

		public static void RegisterScene(string name, Action build) { builders[name] = build; }

		// An asset, as a prefab: out of the scene, it never runs; Instantiate copies it.
		public static void Prefab(GameObject asset) { scene.Remove(asset); }

		// Ends the run: every object goes and all that was kept is forgotten.
		public static void Reset() {
			foreach (GameObject g in scene.ToArray()) Remove(g);
			routines.Clear();
			invokes.Clear();
			PlayerPrefs.DeleteAll();
			Input.touches.Clear();
			Input.keysDown.Clear();
			Input.acceleration = Vector3.zero;
			Time.time = 0;
			next = null;
			Application.loadedLevelName = "";
			Application.openedURL = null;
			AudioListener.volume = 1;
			Social.shown = null;
			Social.reportedScore = 0;
			GooglePlayConnection.state = GPConnectionState.STATE_DISCONNECTED;
			GooglePlayManager.instance.shownLeaderBoard = null;
			AndroidNotificationManager.instance.scheduled.Clear();
		}

		public static void Step(float deltaTime) {
			frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (Behaviour b in Live())
				if (!b.started) { b.started = true; Call(b, "Start"); }
			foreach (Behaviour b in Live())
				if (b.started) Call(b, "Update");
			Triggers();
			foreach (Invocation i in invokes.ToArray()) {
				if (i.owner.destroyed) invokes.Remove(i);
				else if (Time.time >= i.when && invokes.Contains(i)) {
					if (i.repeat > 0) i.when += i.repeat;
					else invokes.Remove(i);
					Call(i.owner, i.method);
				}
			}
			Resume(false);
			Resume(true);
			Input.touches.Clear();
			Input.keysDown.Clear();
			if (next != null) Load();
		}

		static void Load() {
			string name = next;
			next = null;
			foreach (GameObject g in scene.ToArray()) if (!g.keep) Remove(g);
			Application.loadedLevelName = name;
			loading = true;
			builders[name]();
			loading = false;
			foreach (GameObject g in scene.ToArray()) Wake(g);
		}

		internal static void Remove(GameObject g) {
			g.destroyed = true;
			scene.Remove(g);
			foreach (Component c in g.components) c.destroyed = true;
			foreach (Transform t in g.transform.children) Remove(t.gameObject);
		}

		// Awake, once, for the components of an object that is active in the scene, and its children.
		internal static void Wake(GameObject g) {
			if (loading || !g.activeInHierarchy || !scene.Contains(g)) return;
			foreach (Component c in g.components.ToArray())
				if (!c.awoken && !c.destroyed) { c.awoken = true; Call(c, "Awake"); }
			foreach (Transform t in g.transform.children.ToArray()) Wake(t.gameObject);
		}

		static List<Behaviour> Live() {
			List<Behaviour> live = new List<Behaviour>();
			foreach (GameObject g in scene.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is Behaviour && c.awoken && ((Behaviour)c).enabled) live.Add((Behaviour)c);
			return live;
		}

		internal static List<BoxCollider2D> Colliders() {
			return Live().FindAll(b => b is BoxCollider2D).ConvertAll(b => (BoxCollider2D)b);
		}

		// OnTriggerEnter2D goes to both objects when two colliders, one a trigger, begin to overlap.
		static void Triggers() {
			List<BoxCollider2D> all = Colliders();
			foreach (BoxCollider2D a in all) {
				List<Collider2D> now = new List<Collider2D>();
				// No Rigidbody2D is needed here for a trigger message, unlike Unity, where one of
				// the two objects must have one. OnTriggerExit2D is never sent.
				foreach (BoxCollider2D b in all)
					if (b != a && (a.isTrigger || b.isTrigger) && Physics2D.Overlap(a, b.Corners())) {
						now.Add(b);
						if (!a.touching.Contains(b))
							foreach (Component c in a.gameObject.components.ToArray()) Call(c, "OnTriggerEnter2D", b);
					}
				a.touching = now;
			}
		}

		static void Resume(bool endOfFrame) {
			foreach (Routine r in routines.ToArray()) {
				// Coroutines here go on while their object is inactive. Unity stops them when the
				// object is deactivated.
				if (r.owner.destroyed) { routines.Remove(r); continue; }
				bool ready = endOfFrame ? r.endOfFrame
					: !r.endOfFrame && r.frame < frame && Time.time >= r.until && (r.www == null || r.www.isDone);
				if (ready) {
					routines.Remove(r);
					Advance(r);
				}
			}
		}

		// Runs a coroutine up to its next yield and notes what it waits for.
		internal static void Advance(Routine r) {
			try {
				if (!r.body.MoveNext()) return;
			} catch (Exception e) {
				Debug.Log(e);
				return;
			}
			object y = r.body.Current;
			r.frame = frame;
			r.www = y as WWW;
			r.endOfFrame = y is WaitForEndOfFrame;
			r.until = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y).seconds : 0;
			routines.Add(r);
		}

		// A message or an Invoke by name, private methods included; an error is logged, as Unity does.
		internal static object Call(Component c, string method, params object[] args) {
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || c.destroyed) return null;
			try {
				return m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Debug.Log(e.InnerException);
				return null;
			}
		}
	}
}
