// Stand-in for the Unity engine (not Unity's code): the host's part that Unity's player does.
// It keeps the scene and prefabs, runs the frame loop (Start, FixedUpdate, physics, mouse,
// Update, destroys), copies prefabs and forwards the player's clicks and keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Every scene object, children included, in creation order.</summary>
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static string levelToLoad;
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static HashSet<GameObject> hovered = new HashSet<GameObject>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Seconds of one frame before Time.timeScale.</summary>
		public static float frameTime = 0.02f;

		/// <summary>Keeps the hierarchy as a prefab, outside the scene: no messages, no Find, no physics.</summary>
		public static GameObject Prefab(GameObject root)
		{
			foreach (GameObject o in Hierarchy(root)) {
				o.inScene = false;
				objects.Remove(o);
			}
			return root;
		}

		/// <summary>Runs frames as Unity's player does.</summary>
		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++) {
				Time.deltaTime = frameTime * Time.timeScale;
				Time.time += Time.deltaTime;
				List<MonoBehaviour> scripts = Scripts();
				foreach (MonoBehaviour mb in scripts) {
					if (!mb.started && Live(mb)) {
						mb.started = true;
						Call(mb, "Start");
					}
				}
				// As in Unity, physics stands still while time is frozen.
				if (Time.deltaTime > 0) {
					Each(scripts, "FixedUpdate");
					Physics();
				}
				Mouse();
				Each(scripts, "Update");
				EndFrame();
			}
		}

		/// <summary>Steps until the condition holds or maxFrames have run; tells whether it holds.</summary>
		public static bool StepUntil(Func<bool> condition, int maxFrames)
		{
			for (int i = 0; i < maxFrames && !condition(); i++) {
				Step();
			}
			return condition();
		}

		/// <summary>A click: OnMouseDown reaches an active object only while it has an enabled collider.</summary>
		public static void Click(GameObject target)
		{
			if (target.Live && target.components.Exists(c => c is Collider2D col && col.enabled)) {
				Send(target, "OnMouseDown");
			}
		}

		/// <summary>The key counts as pressed during the next frame.</summary>
		public static void PressKey(KeyCode key)
		{
			Input.keysDown.Add(key);
		}

		/// <summary>Empties the scene and resets the engine's own state, so each test starts clean.</summary>
		public static void Clear()
		{
			foreach (GameObject o in objects.ToArray()) {
				Kill(o);
			}
			objects.Clear();
			destroyQueue.Clear();
			touching.Clear();
			hovered.Clear();
			Input.keysDown.Clear();
			Input.mousePosition = new Vector3();
			levelToLoad = null;
			Application.loadedLevelName = null;
			Application.quitRequested = false;
			AudioListener.pause = false;
			Time.timeScale = 1;
			Time.time = 0;
		}

		static List<MonoBehaviour> Scripts()
		{
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool Live(MonoBehaviour mb) { return mb.enabled && !mb.destroyed && mb.go.Live; }

		static void Each(List<MonoBehaviour> scripts, string method)
		{
			foreach (MonoBehaviour mb in scripts) {
				if (mb.started && Live(mb)) Call(mb, method);
			}
		}

		static IEnumerable<GameObject> Hierarchy(GameObject root)
		{
			return new[] { root }.Concat(root.transform.children.SelectMany(c => Hierarchy(c.gameObject)));
		}

		/// <summary>Moves bodies by velocity, then sends Enter, Stay and Exit for overlapping colliders.</summary>
		static void Physics()
		{
			foreach (GameObject o in objects.ToArray()) {
				Rigidbody2D rb = o.GetComponent<Rigidbody2D>();
				if (rb != null && o.Live) {
					o.transform.position += (Vector3)(rb.velocity * Time.deltaTime);
				}
			}
			List<Collider2D> cols = Physics2D.Colliders();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < cols.Count; i++) {
				for (int j = i + 1; j < cols.Count; j++) {
					if (cols[i].go != cols[j].go && Physics2D.Overlap(cols[i], cols[j])) {
						now.Add((cols[i], cols[j]));
					}
				}
			}
			foreach ((Collider2D a, Collider2D b) in now) {
				if (!touching.Contains((a, b))) Both(a, b, "OnTriggerEnter2D");
				Both(a, b, "OnTriggerStay2D");
			}
			foreach ((Collider2D a, Collider2D b) in touching) {
				if (!now.Contains((a, b))) Both(a, b, "OnTriggerExit2D");
			}
			touching = now;
		}

		static void Both(Collider2D a, Collider2D b, string method)
		{
			if (a.go.Live) Send(a.go, method, b);
			if (b.go.Live) Send(b.go, method, a);
		}

		/// <summary>OnMouseOver each frame to what the mouse is over, OnMouseExit on leaving.</summary>
		static void Mouse()
		{
			HashSet<GameObject> now = new HashSet<GameObject>(Physics2D.Colliders()
				.Where(c => Physics2D.Overlap(Input.mousePosition, 0, c)).Select(c => c.go));
			foreach (GameObject o in hovered) {
				if (!now.Contains(o) && o.Live) Send(o, "OnMouseExit");
			}
			foreach (GameObject o in now) {
				Send(o, "OnMouseOver");
			}
			hovered = now;
		}

		static void EndFrame()
		{
			Input.keysDown.Clear();
			foreach (Object obj in destroyQueue.ToArray()) {
				if (obj is GameObject o) {
					Kill(o);
				} else if (obj is Component c) {
					c.destroyed = true;
					c.go.components.Remove(c);
				}
			}
			destroyQueue.Clear();
			if (levelToLoad != null) {
				foreach (GameObject o in objects.ToArray()) {
					Kill(o);
				}
				Application.loadedLevelName = levelToLoad;
				levelToLoad = null;
			}
		}

		static void Kill(GameObject root)
		{
			root.transform.parent = null;
			foreach (GameObject o in Hierarchy(root).ToList()) {
				o.destroyed = true;
				o.components.ForEach(c => c.destroyed = true);
				objects.Remove(o);
			}
		}

		/// <summary>Calls the method on every enabled script of the object.</summary>
		internal static void Send(GameObject target, string method, params object[] args)
		{
			foreach (MonoBehaviour mb in target.components.OfType<MonoBehaviour>().ToArray()) {
				if (mb.enabled) Call(mb, method, args);
			}
		}

		static void Call(MonoBehaviour mb, string method, params object[] args)
		{
			(Type, string) key = (mb.GetType(), method);
			if (!methods.TryGetValue(key, out MethodInfo m)) {
				m = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[key] = m;
			}
			if (m != null && m.GetParameters().Length == args.Length) {
				m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}

		/// <summary>Awake once and OnEnable, for scripts that come alive in the scene.</summary>
		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken) {
				mb.awoken = true;
				Call(mb, "Awake");
			}
			Call(mb, "OnEnable");
		}

		internal static void Wake(GameObject root)
		{
			foreach (GameObject o in Hierarchy(root).Where(o => o.activeInHierarchy).ToList()) {
				foreach (MonoBehaviour mb in o.components.OfType<MonoBehaviour>().ToArray()) Wake(mb);
			}
		}

		/// <summary>
		/// Instantiate: copies the hierarchy (active states, names, tags, local transforms) and each
		/// component's public fields. References inside the hierarchy point at the copies; arrays and
		/// lists are new; other references stay.
		/// </summary>
		internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = Clone(original, null, map);
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Key is Component && !(pair.Key is Transform)) {
					foreach (FieldInfo f in pair.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
						f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
					}
				}
			}
			root.transform.position = position;
			root.transform.rotation = rotation;
			Wake(root);
			return root;
		}

		static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject o = new GameObject(original.name) { tag = original.tag };
			o.activeSelf = original.activeSelf;
			o.transform.parent = parent;
			o.transform.localPosition = original.transform.localPosition;
			o.transform.localScale = original.transform.localScale;
			o.transform.rotation = original.transform.rotation;
			map[original] = o;
			map[original.transform] = o.transform;
			foreach (Component c in original.components) {
				if (!(c is Transform)) {
					Component copy = (Component)Activator.CreateInstance(c.GetType());
					o.Attach(copy);
					map[c] = copy;
				}
			}
			foreach (Transform child in original.transform.children) {
				Clone(child.gameObject, o.transform, map);
			}
			return o;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object obj) {
				return map.TryGetValue(obj, out Object copy) ? copy : obj;
			}
			if (value is Array array) {
				Array a = (Array)array.Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			if (value is IList list && value.GetType().IsGenericType) {
				IList l = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) l.Add(Remap(item, map));
				return l;
			}
			return value;
		}
	}
}
