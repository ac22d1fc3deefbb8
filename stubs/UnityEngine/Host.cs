// Stand-in for Unity's engine (UnityEngine): the player loop, scenes and resources, driven by the host through Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static event Action onReset;

		public static List<Exception> Errors { get; } = new List<Exception>();

		public static void Reset()
		{
			Engine.DestroyAll(Engine.Roots(true));
			Engine.FlushDetach();
			Engine.Clear();
			Errors.Clear();
			onReset?.Invoke();
		}

		public static void RegisterScene(string name, Action build) => Engine.scenes[name] = build;

		public static GameObject RegisterPrefab(string path, Action<GameObject> build)
		{
			Engine.prefabDepth++;
			GameObject go;
			try
			{
				int slash = path.LastIndexOf('/');
				go = new GameObject(slash < 0 ? path : path.Substring(slash + 1));
				build?.Invoke(go);
			}
			finally
			{
				Engine.prefabDepth--;
			}
			Engine.resources[path] = go;
			return go;
		}

		public static void LoadScene(string name) => Engine.LoadScene(name);

		public static string CurrentScene => Engine.currentScene;

		public static void Frame(float dt) => Engine.Frame(dt);

		public static void AddFrameHook(Action hook) => Engine.hooks.Add(hook);

		public static void PressKey(KeyCode key) => Engine.pendingKeys.Add(key);

		public static bool QuitRequested => Engine.quit;

		public static List<GameObject> Objects
		{
			get
			{
				var list = new List<GameObject>();
				foreach (GameObject go in Engine.objects)
					if (!go.destroyed) list.Add(go);
				return list;
			}
		}

		public static string PathOf(GameObject go)
		{
			if (ReferenceEquals(go, null)) return null;
			var parts = new List<string>();
			for (Transform t = go.transform; t != null; t = t.parentValue) parts.Add(t.gameObject.name);
			parts.Reverse();
			return string.Join("/", parts);
		}
	}

	static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Component> bodies = new List<Component>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>();
		internal static readonly List<Action> hooks = new List<Action>();
		internal static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly List<Transform> pendingDetach = new List<Transform>();
		static readonly List<Component> deferredComponents = new List<Component>();
		internal static int prefabDepth;
		internal static bool building;
		internal static bool quit;
		internal static string currentScene;
		static bool inEndOfFrame;
		static string pendingScene;
		static AsyncOperation pendingOperation;

		internal static void Clear()
		{
			objects.Clear();
			behaviours.Clear();
			bodies.Clear();
			coroutines.Clear();
			scenes.Clear();
			resources.Clear();
			placeholders.Clear();
			pendingKeys.Clear();
			keysDown.Clear();
			pendingDetach.Clear();
			deferredComponents.Clear();
			prefabDepth = 0;
			building = false;
			quit = false;
			currentScene = null;
			pendingScene = null;
			pendingOperation = null;
			Time.ResetClock();
		}

		internal static void Report(Exception e)
		{
			if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
			Host.Errors.Add(e);
			Console.WriteLine(e.GetType().FullName + ": " + e.Message + Environment.NewLine + e.StackTrace);
		}

		// ---- messages

		static readonly Dictionary<(Type, string), MethodInfo> messageCache = new Dictionary<(Type, string), MethodInfo>();

		static MethodInfo FindMessage(Type type, string name)
		{
			if (messageCache.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
			{
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (mi.Name == name && mi.GetParameters().Length == 0 && !mi.IsGenericMethodDefinition)
					{
						m = mi;
						break;
					}
				}
			}
			messageCache[(type, name)] = m;
			return m;
		}

		internal sealed class Messages
		{
			internal MethodInfo update;
			internal MethodInfo fixedUpdate;
		}

		static readonly Dictionary<Type, Messages> tables = new Dictionary<Type, Messages>();

		internal static Messages MessagesOf(MonoBehaviour mb)
		{
			if (mb.messages != null) return mb.messages;
			Type t = mb.GetType();
			if (!tables.TryGetValue(t, out Messages m))
			{
				m = new Messages { update = FindMessage(t, "Update"), fixedUpdate = FindMessage(t, "FixedUpdate") };
				tables[t] = m;
			}
			mb.messages = m;
			return m;
		}

		internal static void Send(Component c, string name)
		{
			if (!(c is MonoBehaviour)) return;
			Call(c, FindMessage(c.GetType(), name));
		}

		static void Call(Component c, MethodInfo m)
		{
			if (m == null || !(c is MonoBehaviour mb)) return;
			try
			{
				object r = m.Invoke(c, null);
				if (r is IEnumerator e && !mb.destroyed) StartCoroutine(mb, e, null);
			}
			catch (Exception e)
			{
				Report(e);
			}
		}

		// ---- lifecycle

		internal static void Register(List<GameObject> created)
		{
			foreach (GameObject go in created)
			{
				if (go.isAsset) continue;
				objects.Add(go);
				foreach (Component c in go.components) Track(c);
			}
			if (created.Count == 0 || created[0].isAsset) return;
			GameObject root = created[0];
			if (building)
			{
				foreach (GameObject go in created)
					foreach (Component c in go.components) Defer(c);
			}
			else if (root.activeInHierarchy) Activate(root);
		}

		static void Track(Component c)
		{
			if (c is MonoBehaviour mb) behaviours.Add(mb);
			if (c is Rigidbody2D) bodies.Add(c);
		}

		static void Defer(Component c)
		{
			if (c is Transform) return;
			c.deferred = true;
			deferredComponents.Add(c);
		}

		internal static void Added(Component c)
		{
			GameObject go = c.gameObjectValue;
			if (go.isAsset) return;
			Track(c);
			if (building) Defer(c);
			else if (go.activeInHierarchy) Wake(c);
		}

		static void Wake(Component c)
		{
			if (c.destroyed || c.deferred || c.gameObjectValue.isAsset) return;
			if (!c.awoken)
			{
				c.awoken = true;
				Send(c, "Awake");
				if (c.destroyed) return;
			}
			if (c is Behaviour b && b.enabled && !b.enableNotified && b.gameObjectValue.activeInHierarchy)
			{
				b.enableNotified = true;
				Send(b, "OnEnable");
			}
		}

		static void Sleep(Component c)
		{
			if (c is Behaviour b && b.enableNotified)
			{
				b.enableNotified = false;
				Send(b, "OnDisable");
			}
		}

		internal static List<GameObject> Tree(GameObject root, bool activeOnly)
		{
			var list = new List<GameObject>();
			var stack = new Stack<GameObject>();
			stack.Push(root);
			while (stack.Count > 0)
			{
				GameObject go = stack.Pop();
				if (go.destroyed || (activeOnly && !go.activeSelfValue && !ReferenceEquals(go, root))) continue;
				list.Add(go);
				List<Transform> kids = go.transform.children;
				for (int i = kids.Count - 1; i >= 0; i--) stack.Push(kids[i].gameObject);
			}
			return list;
		}

		internal static void Activate(GameObject root)
		{
			foreach (GameObject go in Tree(root, true))
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray()) Wake(c);
			}
		}

		internal static void Deactivate(GameObject root)
		{
			foreach (GameObject go in Tree(root, true))
			{
				foreach (Component c in go.components.ToArray())
				{
					Sleep(c);
					if (c is MonoBehaviour mb) StopCoroutines(mb, co => true);
				}
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b.destroyed || b.gameObjectValue == null || b.gameObjectValue.isAsset || !b.awoken || b.deferred) return;
			if (b.enabled)
			{
				if (!b.enableNotified && b.gameObjectValue.activeInHierarchy)
				{
					b.enableNotified = true;
					Send(b, "OnEnable");
				}
			}
			else Sleep(b);
		}

		// ---- destruction

		internal static void Destroy(Object obj)
		{
			// Destruction happens at once in this stub: OnDestroy runs, the object is marked
			// destroyed and a component leaves its GameObject's list during this call. Unity waits
			// until after the current Update loop to destroy the object. Only the unparenting of
			// destroyed roots waits, until FlushDetach.
			if (Object.IsNull(obj)) return;
			if ((obj as GameObject ?? (obj as Component)?.gameObjectValue)?.isAsset == true)
			{
				Debug.LogError("Destroying assets is not permitted to avoid data loss.");
				return;
			}
			if (obj is GameObject go) DestroyAll(new List<GameObject> { go });
			else if (obj is Transform t) DestroyAll(new List<GameObject> { t.gameObject });
			else if (obj is Component c)
			{
				Sleep(c);
				if (c.awoken) Send(c, "OnDestroy");
				Kill(c);
				c.gameObjectValue.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		internal static List<GameObject> Roots(bool all)
		{
			var list = new List<GameObject>();
			foreach (GameObject go in objects)
				if (!go.destroyed && go.transform.parentValue == null && (all || !go.dontDestroy)) list.Add(go);
			return list;
		}

		internal static void DestroyAll(List<GameObject> roots)
		{
			var trees = new List<List<GameObject>>();
			foreach (GameObject r in roots)
				if (!r.destroyed) trees.Add(Tree(r, false));
			foreach (GameObject r in roots)
				if (!r.destroyed && !r.isAsset && r.activeInHierarchy) Deactivate(r);
			foreach (var tree in trees)
				foreach (GameObject go in tree)
					foreach (Component c in go.components.ToArray())
						if (c.awoken && !c.destroyed) Send(c, "OnDestroy");
			foreach (var tree in trees)
			{
				foreach (GameObject go in tree)
				{
					foreach (Component c in go.components) Kill(c);
					go.destroyed = true;
					objects.Remove(go);
				}
			}
			foreach (GameObject r in roots)
				if (r.transform.parentValue != null) pendingDetach.Add(r.transform);
		}

		static void Kill(Component c)
		{
			c.destroyed = true;
			if (c is MonoBehaviour mb)
			{
				StopCoroutines(mb, co => true);
				behaviours.Remove(mb);
			}
			if (c is Rigidbody2D) bodies.Remove(c);
		}

		internal static void FlushDetach()
		{
			foreach (Transform t in pendingDetach) t.Attach(null);
			pendingDetach.Clear();
		}

		// ---- scenes

		internal static void LoadScene(string name)
		{
			if (!scenes.TryGetValue(name, out Action build))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
				return;
			}
			DestroyAll(Roots(false));
			FlushDetach();
			currentScene = name;
			building = true;
			deferredComponents.Clear();
			try
			{
				build?.Invoke();
			}
			finally
			{
				building = false;
			}
			var list = deferredComponents.ToArray();
			deferredComponents.Clear();
			foreach (Component c in list) c.deferred = false;
			foreach (Component c in list)
				if (!c.destroyed && c.gameObjectValue.activeInHierarchy) Wake(c);
		}

		internal static void QueueScene(string name, AsyncOperation op)
		{
			pendingScene = name;
			pendingOperation = op;
			op?.Queue();
		}

		// ---- coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (owner.destroyed || owner.gameObjectValue.isAsset || !owner.gameObjectValue.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
		{
			foreach (Coroutine co in coroutines)
				if (!co.done && ReferenceEquals(co.owner, owner) && match(co)) co.done = true;
		}

		static void Step(Coroutine co)
		{
			bool more;
			try
			{
				more = co.routine.MoveNext();
			}
			catch (Exception e)
			{
				co.done = true;
				Report(e);
				return;
			}
			if (co.done) return;
			if (!more)
			{
				co.done = true;
				return;
			}
			object y = co.routine.Current;
			co.wait = y;
			co.yieldFrame = Time.frameCount;
			co.yieldedAtEnd = inEndOfFrame;
			if (y is WaitForSeconds w) co.resumeTime = Time.time + w.seconds;
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			if (co.wait is WaitForEndOfFrame)
				return endOfFrame && !(co.yieldFrame == Time.frameCount && co.yieldedAtEnd);
			if (endOfFrame || co.yieldFrame >= Time.frameCount) return false;
			return !(co.wait is WaitForSeconds) || Time.time >= co.resumeTime;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			inEndOfFrame = endOfFrame;
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (co.owner.destroyed)
				{
					co.done = true;
					continue;
				}
				if (Ready(co, endOfFrame)) Step(co);
			}
			inEndOfFrame = false;
			coroutines.RemoveAll(c => c.done);
		}

		// ---- the player loop

		internal static void Frame(float dt)
		{
			if (dt < 0f) dt = 0f;
			FlushDetach();
			Time.Advance(dt);
			keysDown.Clear();
			keysDown.UnionWith(pendingKeys);
			pendingKeys.Clear();

			RunStarts();
			// Fixed steps run until fixed time catches up with frame time, with no cap. A large dt
			// therefore runs many FixedUpdate passes in one frame. Unity limits this catch-up with
			// Time.maximumDeltaTime.
			while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f)
			{
				Time.BeginFixed();
				foreach (MonoBehaviour mb in behaviours.ToArray())
				{
					MethodInfo m = MessagesOf(mb).fixedUpdate;
					if (m != null && Live(mb)) Call(mb, m);
				}
				foreach (Component c in bodies.ToArray())
					if (!c.destroyed && c.gameObjectValue.activeInHierarchy) ((Rigidbody2D)c).Step(Time.fixedDeltaTime);
				Time.EndFixed();
			}
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				MethodInfo m = MessagesOf(mb).update;
				if (m != null && Live(mb)) Call(mb, m);
			}
			RunCoroutines(false);
			foreach (Action hook in hooks.ToArray())
			{
				try
				{
					hook();
				}
				catch (Exception e)
				{
					Report(e);
				}
			}
			RunCoroutines(true);
			keysDown.Clear();

			if (pendingScene != null && (pendingOperation == null || pendingOperation.allowSceneActivation))
			{
				string name = pendingScene;
				AsyncOperation op = pendingOperation;
				pendingScene = null;
				pendingOperation = null;
				LoadScene(name);
				op?.Finish();
			}
			FlushDetach();
		}

		static bool Live(MonoBehaviour mb) => !mb.destroyed && mb.started && mb.enabled && mb.gameObjectValue.activeInHierarchy;

		static void RunStarts()
		{
			for (int pass = 0; pass < 10; pass++)
			{
				bool any = false;
				foreach (MonoBehaviour mb in behaviours.ToArray())
				{
					if (mb.started || mb.destroyed || !mb.awoken || mb.deferred || !mb.enabled || !mb.gameObjectValue.activeInHierarchy) continue;
					mb.started = true;
					any = true;
					Send(mb, "Start");
				}
				if (!any) break;
			}
		}

		// ---- resources

		internal static Object Load(string path, Type type)
		{
			if (path == null) return null;
			if (resources.TryGetValue(path, out Object found) && !Object.IsNull(found) && (type == null || type.IsInstanceOfType(found))) return found;
			// If no resource is registered for the path, or it has the wrong type, this stub makes
			// a placeholder instead of returning null as Unity's Resources.Load does. The
			// placeholder is cached per type and path, so the same object comes back on later
			// loads.
			return Placeholder(path, type);
		}

		static Object Placeholder(string path, Type type)
		{
			if (type == null || type == typeof(Object))
			{
				string p = path.ToLowerInvariant();
				type = p.Contains("sound") || p.Contains("bgm") || p.Contains("sfx") || p.Contains("audio") ? typeof(AudioClip) : typeof(GameObject);
			}
			string key = type.FullName + ":" + path;
			if (placeholders.TryGetValue(key, out Object ph)) return ph;
			int slash = path.LastIndexOf('/');
			string name = slash < 0 ? path : path.Substring(slash + 1);
			Object made = null;
			if (type == typeof(GameObject))
			{
				prefabDepth++;
				try { made = new GameObject(name); }
				finally { prefabDepth--; }
			}
			else if (type == typeof(Sprite)) made = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f), 100f);
			else if (type == typeof(Texture2D)) made = new Texture2D(4, 4);
			else if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				made = (Object)Activator.CreateInstance(type, true);
			if (made == null) return null;
			made.name = name;
			placeholders[key] = made;
			return made;
		}
	}
}
