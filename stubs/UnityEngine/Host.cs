// Stand-in for Unity's engine (UnityEngine): the player loop. Host is the one type outside
// Unity's API: the example and the tests build scenes, run frames and reset through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		class InvokeEntry { public MonoBehaviour owner; public string method; public float at; }

		/// <summary>Per-frame work of the stand-in packages (tweens, ad services), run after the scripts' Update.</summary>
		public static readonly List<Action> Tickers = new List<Action>();
		/// <summary>True while a scene is being built: Awake and OnEnable wait until it is done.</summary>
		public static bool Building { get; private set; }
		/// <summary>Called when a script loads a level, with the level's name.</summary>
		public static event Action<string> LevelLoading;
		/// <summary>Called by Reset so stand-ins can clear their static state.</summary>
		public static event Action Cleared;

		/// <summary>Builds a scene: fields set in build are in place before any Awake runs.</summary>
		public static void Build(Action build)
		{
			bool outer = Building;
			Building = true;
			try { build(); }
			finally { Building = outer; }
			// Unity calls Awake and OnEnable as each component is added; here they wait until the
			// outermost Build returns, so a nested Build leaves them to the outer one.
			if (outer) return;
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour && !((MonoBehaviour)c).awake) Activate((MonoBehaviour)c);
		}

		/// <summary>Runs one frame of the given length in seconds (scaled by Time.timeScale).</summary>
		public static void Step(float seconds)
		{
			Time.Advance(seconds);
			foreach (MonoBehaviour mb in Behaviours())
				if (!mb.started && mb.awake && mb.enabled)
				{
					mb.started = true;
					object r = Call(mb, "Start");
					if (r is IEnumerator) StartCoroutine(mb, (IEnumerator)r, null);
				}
			foreach (MonoBehaviour mb in Behaviours()) if (mb.started && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "Update");
			foreach (InvokeEntry e in invokes.ToArray())
			{
				if (e.at > Time.time || !invokes.Contains(e)) continue;
				invokes.Remove(e);
				if (e.owner) Call(e.owner, e.method);
			}
			RunCoroutines(false);
			foreach (Action tick in Tickers.ToArray()) tick();
			foreach (MonoBehaviour mb in Behaviours()) if (mb.started && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "LateUpdate");
			RunCoroutines(true);
			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
				if (d.Value <= Time.time) { destroys.Remove(d); DestroyNow(d.Key); }
		}

		/// <summary>Runs frames of the given length (default 0.02 s) for the given seconds.</summary>
		public static void Run(float seconds, float frame = 0.02f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += frame) Step(frame);
		}

		/// <summary>Unloads the scene, as a level load does: every object goes, with its coroutines and invokes.</summary>
		public static void ClearScene()
		{
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
			objects.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear();
		}

		/// <summary>Clears every object (disabled and destroyed as a scene unload does), coroutine, invoke, time and PlayerPrefs for a fresh run.</summary>
		public static void Reset()
		{
			Building = false;
			ClearScene();
			Time.Reset();
			PlayerPrefs.DeleteAll();
			Application.Reset();
			Physics.ignored.Clear();
			LevelLoading = null;
			if (Cleared != null) Cleared();
		}

		internal static void LoadLevel(string name)
		{
			if (LevelLoading != null) LevelLoading(name);
		}

		internal static void Register(GameObject go) { objects.Add(go); }
		internal static IEnumerable<GameObject> SceneObjects()
		{
			foreach (GameObject go in objects.ToArray()) if (!go.destroyed && !go.isAsset) yield return go;
		}
		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in SceneObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components) if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}

		internal static void Activate(MonoBehaviour mb)
		{
			if (mb.gameObject.isAsset) return;
			if (!mb.awake) { mb.awake = true; Call(mb, "Awake"); }
			if (mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
		}

		internal static MethodInfo FindMethod(Type type, string name, bool withArgument)
		{
			string key = type.FullName + ":" + name + ":" + withArgument;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(All | BindingFlags.DeclaredOnly))
				{
					int n = m.GetParameters().Length;
					if (m.Name == name && (n == 0 || (n == 1 && withArgument))) { if (found == null || n == 1) found = m; }
				}
			methods[key] = found;
			return found;
		}

		internal static object Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, false);
			return m == null ? null : Invoke(m, mb, null);
		}

		internal static object Invoke(MethodInfo m, object target, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); return null; }
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string byName)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, byName = byName };
			c.stack.Push(routine);
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string byName)
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (c.owner == owner && (byName == null || c.byName == byName))
				{ c.done = true; coroutines.Remove(c); }
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (!c.owner) { c.done = true; coroutines.Remove(c); continue; }
				bool ready = endOfFrame ? c.waiting is WaitForEndOfFrame
					: c.frame == Time.frameCount ? false
					: c.waiting is WaitForSeconds ? c.resumeAt <= Time.time
					: c.waiting is Coroutine ? ((Coroutine)c.waiting).done
					: !(c.waiting is WaitForEndOfFrame);
				if (ready) Advance(c);
			}
		}

		static void Advance(Coroutine c)
		{
			while (!c.done)
			{
				IEnumerator top = c.stack.Peek();
				if (!top.MoveNext())
				{
					c.stack.Pop();
					if (c.stack.Count == 0) { c.done = true; coroutines.Remove(c); }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
				c.waiting = y;
				c.frame = Time.frameCount;
				if (y is WaitForSeconds) c.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
				return;
			}
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay)
		{
			invokes.Add(new InvokeEntry { owner = owner, method = method, at = Time.time + delay });
		}

		internal static void ScheduleDestroy(Object obj, float delay) { destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay)); }

		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			GameObject go = obj as GameObject;
			if (!(obj is GameObject) && !(obj is Component)) { obj.destroyed = true; return; }
			if (go == null)
			{
				Component c = (Component)obj;
				Finish(c);
				c.gameObject.components.Remove(c);
				return;
			}
			List<GameObject> tree = new List<GameObject>();
			go.Collect(tree);
			foreach (GameObject g in tree) foreach (Component c in g.components.ToArray()) Finish(c);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			foreach (GameObject g in tree) { g.destroyed = true; objects.Remove(g); }
		}

		static void Finish(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				StopCoroutines(mb, null);
				invokes.RemoveAll(e => e.owner == mb);
				if (mb.awake && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable");
				if (mb.awake) Call(mb, "OnDestroy");
			}
			c.destroyed = true;
		}

		/// <summary>Copies a game object with its children and components; references inside the copy point at the copy.</summary>
		internal static Object Clone(Object original)
		{
			GameObject source = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = null;
			Build(() =>
			{
				copy = CloneTree(source, null, map);
				foreach (Object o in map.Values)
				{
					if (!(o is Component)) continue;
					for (Type t = o.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(All | BindingFlags.DeclaredOnly))
						{
							// Only fields holding an Object directly are pointed at the copy;
							// Objects inside arrays or lists still point into the original, which
							// Unity's Instantiate would remap.
							Object v = f.GetValue(o) as Object;
							Object mapped;
							if (!ReferenceEquals(v, null) && map.TryGetValue(v, out mapped)) f.SetValue(o, mapped);
						}
				}
			});
			copy.name = source.name + "(Clone)";
			return original is GameObject ? copy : map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go.layer = source.layer;
			map[source] = go;
			Transform st = source.transform, t = go.transform;
			map[st] = t;
			t.SetParent(parent, false);
			t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				// MemberwiseClone copies every field, private ones too, and shares arrays, lists
				// and other references with the original; Unity's Instantiate copies serialized
				// fields only, giving the copy its own arrays and lists.
				Component cc = (Component)typeof(object).GetMethod("MemberwiseClone", All).Invoke(c, null);
				cc.owner = go;
				if (cc is MonoBehaviour) { ((MonoBehaviour)cc).awake = false; ((MonoBehaviour)cc).started = false; }
				go.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in st.children.ToArray()) CloneTree(child.gameObject, t, map);
			if (!source.activeSelf) go.SetActive(false);
			return go;
		}
	}

	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale = 1f;

		internal static void Advance(float seconds)
		{
			unscaledDeltaTime = seconds;
			// No cap applies: Unity limits deltaTime by Time.maximumDeltaTime, while this stub
			// passes any step length through.
			deltaTime = seconds * timeScale;
			time += deltaTime;
			frameCount++;
		}
		internal static void Reset() { time = deltaTime = unscaledDeltaTime = 0; frameCount = 0; timeScale = 1f; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Out.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	public static class Application
	{
		static string dataPath;
		/// <summary>Where PlayerPrefs and saved pictures go: the host may set it; else the GAME_DATA_PATH variable, else ./save.</summary>
		public static string persistentDataPath
		{
			get
			{
				if (dataPath == null) dataPath = Environment.GetEnvironmentVariable("GAME_DATA_PATH") ?? System.IO.Path.GetFullPath("save");
				return dataPath;
			}
			set { dataPath = value; PlayerPrefs.Unload(); }
		}
		public static readonly List<string> LoadedLevels = new List<string>();
		public static readonly List<string> OpenedURLs = new List<string>();
		public static bool QuitRequested { get; private set; }

		public static void LoadLevel(string name)
		{
			Debug.Log("LoadLevel: " + name);
			LoadedLevels.Add(name);
			// No scene is replaced, unlike Unity: the name is logged, recorded and passed to
			// LevelLoading, and the objects stay until the host clears them.
			Host.LoadLevel(name);
		}
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); OpenedURLs.Add(url); }
		/// <summary>
		/// Nothing stops: a Unity player would quit, while this only sets QuitRequested.
		/// </summary>
		public static void Quit() { Debug.Log("Application.Quit"); QuitRequested = true; }

		internal static void Reset() { LoadedLevels.Clear(); OpenedURLs.Clear(); QuitRequested = false; }
	}

	public static class Resources
	{
		/// <summary>Missing art: a blank placeholder asset with the path as its name.</summary>
		public static Object Load(string path, Type type)
		{
			// Unity gives null for a path with no asset; this stub always returns a new empty
			// GameObject named by the path, whatever type is asked, marked as an asset so it never
			// wakes or joins the scene.
			GameObject asset = null;
			Host.Build(() => { asset = new GameObject(path); asset.isAsset = true; });
			return asset;
		}
		/// <summary>The scene's loaded objects of type T, active or not.</summary>
		public static T[] FindObjectsOfTypeAll<T>() where T : Object
		{
			List<T> list = new List<T>();
			// Only GameObjects, never assets, match: for a component type the result is empty,
			// while Unity's returns loaded components and assets too.
			foreach (GameObject go in Host.SceneObjects()) if (go is T) list.Add((T)(Object)go);
			return list.ToArray();
		}
	}

	public static class Physics
	{
		internal static readonly List<KeyValuePair<Collider, Collider>> ignored = new List<KeyValuePair<Collider, Collider>>();
		public static void IgnoreCollision(Collider a, Collider b) { IgnoreCollision(a, b, true); }
		public static void IgnoreCollision(Collider a, Collider b, bool ignore)
		{
			ignored.RemoveAll(p => (p.Key == a && p.Value == b) || (p.Key == b && p.Value == a));
			if (ignore) ignored.Add(new KeyValuePair<Collider, Collider>(a, b));
		}
		/// <summary>Whether collisions between the two are ignored (for the host).</summary>
		public static bool GetIgnoreCollision(Collider a, Collider b)
		{
			return ignored.Exists(p => (p.Key == a && p.Value == b) || (p.Key == b && p.Value == a));
		}
	}
}
