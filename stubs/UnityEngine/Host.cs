// Stand-in for the Unity engine's player loop (not Unity itself): what the host program does for
// the scripts. It registers scenes and prefabs, loads scenes, runs frames (Awake, OnEnable, Start,
// triggers, Update, coroutines, OnGUI, destruction, level loads), feeds input and prints the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Lines go to standard error when Echo is set, else into Lines.</summary>
		public static bool Echo = true;
		public static readonly List<string> Lines = new List<string>();

		internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Collider> colliders = new List<Collider>();
		internal static string pendingLevel;
		internal static bool BuildingPrefab;
		internal static readonly List<string> guiLines = new List<string>();
		internal static int guiButtons, guiClick;
		internal static Toggle clickedToggle;

		class Routine { public MonoBehaviour owner; public IEnumerator body; public float resumeAt; }

		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<string> sceneNames = new List<string>();
		static readonly List<Action> sceneBuilders = new List<Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
		static readonly Queue<Touch[]> touchQueue = new Queue<Touch[]>();
		static int nextGuiClick;
		static bool building;

		public static void Reset()
		{
			sceneObjects.Clear(); behaviours.Clear(); colliders.Clear(); destroyQueue.Clear(); routines.Clear();
			sceneNames.Clear(); sceneBuilders.Clear(); Resources.prefabs.Clear(); Lines.Clear(); guiLines.Clear();
			touching.Clear(); nextKeys.Clear(); touchQueue.Clear(); Input.keysUp.Clear();
			pendingLevel = Application.loadedLevelName = null; building = BuildingPrefab = false; nextGuiClick = guiClick = 0;
			Time.time = 0; Time.timeScale = 1; Application.logCallback = null;
			PlayerPrefs.Forget();
			Soomla.Store.SoomlaStore.Reset();
			Social.Reset();
			Advertisements.Advertisement.Reset();
		}

		public static void Line(string text)
		{
			if (Echo) Console.Error.WriteLine(text);
			else Lines.Add(text);
		}

		// Scenes and prefabs

		public static void RegisterScene(string name, Action build) { sceneNames.Add(name); sceneBuilders.Add(build); }
		public static void RegisterPrefab(string name, Object prefab) { Resources.prefabs[name] = prefab; }

		/// <summary>Objects made inside build are a prefab: no scene object, no messages.</summary>
		public static GameObject Prefab(Func<GameObject> build)
		{
			BuildingPrefab = true;
			try { return build(); } finally { BuildingPrefab = false; }
		}

		public static void LoadFirstScene() { Load(sceneNames[0], false); }

		static void Load(string name, bool sendLoaded)
		{
			int index = sceneNames.IndexOf(name);
			if (index < 0) { Debug.LogError("Level '" + name + "' is not in the build"); return; }
			Line("load scene " + name);
			foreach (GameObject go in sceneObjects.ToArray())
				if (go.transform.parent == null && !go.keptOnLoad && !go.destroyed) DestroyNow(go);
			Application.loadedLevelName = name;
			int first = sceneObjects.Count;
			building = true;
			try { sceneBuilders[index](); } finally { building = false; }
			Wake(sceneObjects.Skip(first).ToList());
			if (sendLoaded)
				foreach (MonoBehaviour b in behaviours.ToArray())
					if (!b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnLevelWasLoaded", index);
		}

		// The frame

		public static void Frame(float seconds = 1f / 60)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.keysUp = nextKeys;
			nextKeys = new HashSet<KeyCode>();
			Input.frameTouches = touchQueue.Count > 0 ? touchQueue.Dequeue() : new Touch[0];
			guiClick = nextGuiClick;
			nextGuiClick = 0;

			RunStarts();
			Triggers();
			// Only Start, Update and OnGUI reach the scripts in a frame; Unity also sends
			// FixedUpdate and LateUpdate, which this loop never calls.
			foreach (MonoBehaviour b in behaviours.ToArray()) if (Runs(b)) Call(b, "Update");
			foreach (Routine r in routines.ToArray())
			{
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (Time.time >= r.resumeAt && !Step(r)) routines.Remove(r);
			}
			guiLines.Clear();
			guiButtons = 0;
			foreach (MonoBehaviour b in behaviours.ToArray()) if (Runs(b)) Call(b, "OnGUI");

			foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
			destroyQueue.Clear();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level, true);
			}
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds * 60); i++) Frame();
		}

		static bool Runs(MonoBehaviour b) { return !b.destroyed && b.started && b.enabled && b.gameObject.activeInHierarchy; }

		static void RunStarts()
		{
			while (true)
			{
				List<MonoBehaviour> due = behaviours.FindAll(b => !b.started && b.awoken && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy);
				if (due.Count == 0) return;
				foreach (MonoBehaviour b in due)
				{
					b.started = true;
					Call(b, "Start");
				}
			}
		}

		// Lifecycle

		internal static void Added(Component c)
		{
			if (!c.gameObject.inScene) return;
			if (c is Collider collider) colliders.Add(collider);
			if (!(c is MonoBehaviour b)) return;
			behaviours.Add(b);
			if (!building && c.gameObject.activeInHierarchy) Wake(new List<GameObject> { c.gameObject });
		}

		static void Wake(List<GameObject> objects)
		{
			List<MonoBehaviour> list = objects.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in list)
				if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) { b.awoken = true; Call(b, "Awake"); }
			foreach (MonoBehaviour b in list) EnabledChanged(b);
		}

		internal static void EnabledChanged(MonoBehaviour b)
		{
			if (building || !b.awoken || b.destroyed || !b.gameObject.inScene) return;
			bool on = b.enabled && b.gameObject.activeInHierarchy;
			if (on == b.enableSent) return;
			b.enableSent = on;
			Call(b, on ? "OnEnable" : "OnDisable");
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (building || !go.inScene) return;
			List<GameObject> subtree = go.transform.Subtree().ToList();
			if (nowActive) { Wake(subtree); return; }
			foreach (MonoBehaviour b in subtree.SelectMany(o => o.components.OfType<MonoBehaviour>())) EnabledChanged(b);
			routines.RemoveAll(r => subtree.Contains(r.owner.gameObject));
		}

		internal static void QueueDestroy(Object o) { if (!destroyQueue.Contains(o)) destroyQueue.Add(o); }

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			List<GameObject> subtree = o is GameObject go ? go.transform.Subtree().ToList() : new List<GameObject>();
			List<Component> parts = o is Component c ? new List<Component> { c } : subtree.SelectMany(g => g.components).ToList();
			foreach (MonoBehaviour b in parts.OfType<MonoBehaviour>())
			{
				if (b.enableSent) { b.enableSent = false; Call(b, "OnDisable"); }
				if (b.awoken) Call(b, "OnDestroy");
			}
			foreach (Component part in parts)
			{
				part.destroyed = true;
				part.gameObject.components.Remove(part);
				if (part is MonoBehaviour b) behaviours.Remove(b);
				if (part is Collider collider) colliders.Remove(collider);
			}
			routines.RemoveAll(r => r.owner.destroyed);
			foreach (GameObject g in subtree) { g.destroyed = true; sceneObjects.Remove(g); }
			if (o is GameObject root)
			{
				root.transform.parentTransform?.children.Remove(root.transform);
				root.transform.parentTransform = null;
			}
		}

		// Messages

		static MethodInfo Method(Type type, string name)
		{
			MethodInfo found;
			if (methods.TryGetValue((type, name), out found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			methods[(type, name)] = found;
			return found;
		}

		static bool Call(MonoBehaviour b, string name, object value = null)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m == null) return false;
			ParameterInfo[] p = m.GetParameters();
			try
			{
				if (p.Length == 0) m.Invoke(b, null);
				else if (value is IConvertible && !p[0].ParameterType.IsInstanceOfType(value)) m.Invoke(b, new[] { Convert.ChangeType(value, p[0].ParameterType) });
				else m.Invoke(b, new[] { value });
			}
			catch (Exception e)
			{
				Exception inner = (e as TargetInvocationException)?.InnerException ?? e;
				Line("exception " + inner.GetType().Name + ": " + inner.Message + " in " + b.GetType().Name + "." + name + "\n" + inner.StackTrace);
				Application.logCallback?.Invoke(inner.Message, inner.StackTrace, LogType.Exception);
			}
			return true;
		}

		internal static void Message(List<GameObject> targets, string name, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (GameObject go in targets)
				if (go.activeInHierarchy)
					foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) received |= Call(b, name, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		// Coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (Step(r)) routines.Add(r);
			return new Coroutine();
		}

		static bool Step(Routine r)
		{
			try
			{
				if (!r.body.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Line("exception " + e.GetType().Name + ": " + e.Message + " in a coroutine of " + r.owner.GetType().Name + "\n" + e.StackTrace);
				return false;
			}
			// Only WaitForSeconds delays a coroutine here, and any other yielded value, a
			// Coroutine included, just sets resumeAt to the current time, whereas Unity waits for
			// a yielded coroutine to finish. So a coroutine started during Update that yields null
			// is stepped a second time in the same frame by the routine loop after Update, since
			// Time.time >= resumeAt already holds, while Unity resumes it on the next frame.
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.resumeAt = wait == null ? Time.time : Time.time + wait.seconds;
			return true;
		}

		// Physics: a trigger that starts or stops overlapping another live collider

		static void Triggers()
		{
			List<Collider> live = colliders.Where(c => c.Live).ToList();
			Dictionary<Collider, (Vector3, Vector3)> bounds = new Dictionary<Collider, (Vector3, Vector3)>();
			foreach (Collider c in live) { Vector3 min, max; c.Bounds(out min, out max); bounds[c] = (min, max); }
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (Collider trigger in live.Where(c => c.isTrigger))
			{
				(Vector3 aMin, Vector3 aMax) = bounds[trigger];
				foreach (Collider other in live)
				{
					if (other == trigger || now.Contains((other, trigger))) continue;
					(Vector3 bMin, Vector3 bMax) = bounds[other];
					// Overlap is tested on world axis-aligned bounds, and edges that only touch do
					// not count, so a rotated box or a sphere counts by its enclosing box. Unlike
					// Unity, neither collider needs a Rigidbody, and OnTriggerStay is never sent.
					if (aMin.x < bMax.x && bMin.x < aMax.x && aMin.y < bMax.y && bMin.y < aMax.y && aMin.z < bMax.z && bMin.z < aMax.z)
						now.Add((trigger, other));
				}
			}
			HashSet<(Collider, Collider)> before = touching;
			touching = now;
			foreach ((Collider a, Collider b) in now) if (!before.Contains((a, b))) TriggerMessage("OnTriggerEnter", a, b);
			foreach ((Collider a, Collider b) in before) if (!now.Contains((a, b)) && a.Live && b.Live) TriggerMessage("OnTriggerExit", a, b);
		}

		static void TriggerMessage(string name, Collider a, Collider b)
		{
			foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToArray()) Call(m, name, b);
			if (b.Live && a.Live)
				foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToArray()) Call(m, name, a);
		}

		// Instantiate: the hierarchy with its components and their fields, references inside it
		// pointing to the clones

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool wasBuilding = building, wasPrefab = BuildingPrefab;
			building = true;
			BuildingPrefab = false;
			GameObject copy;
			try
			{
				copy = CloneTree(source, map);
				copy.name = source.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> pair in map.ToArray())
					if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
				if (position.HasValue) copy.transform.position = position.Value;
				if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			}
			finally { building = wasBuilding; BuildingPrefab = wasPrefab; }
			if (!building && copy.activeInHierarchy) Wake(copy.transform.Subtree().ToList());
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			copy.tag = source.tag;
			copy.selfActive = source.selfActive;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
				if (!(c is Transform)) map[c] = copy.AddComponent(c.GetType());
			foreach (Transform child in source.transform.children)
			{
				Transform childCopy = CloneTree(child.gameObject, map).transform;
				childCopy.parentTransform = copy.transform;
				copy.transform.children.Add(childCopy);
			}
			return copy;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.DeclaringType == typeof(MonoBehaviour) || f.Name == "parentTransform") continue;
					// Every instance field is copied, private and non-serialized ones too, and a
					// reference value that is neither a cloned Object nor an array of Objects,
					// such as a list, stays shared with the original. Unity's Instantiate copies
					// only serialized fields and gives the clone its own lists and arrays.
					object value = f.GetValue(from);
					Object o = value as Object;
					Array array = value as Array;
					if (o != null && map.ContainsKey(o)) value = map[o];
					else if (array != null && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
					{
						Array copied = (Array)array.Clone();
						for (int i = 0; i < copied.Length; i++)
						{
							Object item = copied.GetValue(i) as Object;
							if (item != null && map.ContainsKey(item)) copied.SetValue(map[item], i);
						}
						value = copied;
					}
					f.SetValue(to, value);
				}
		}

		// Input, as the host feeds it for the next frame

		public static void PressKey(KeyCode key) { nextKeys.Add(key); }

		public static void Swipe(float x, float y)
		{
			touchQueue.Enqueue(new[] { new Touch { phase = TouchPhase.Began } });
			touchQueue.Enqueue(new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(x, y) } });
			touchQueue.Enqueue(new[] { new Touch { phase = TouchPhase.Ended } });
		}

		public static void ClickGui(int number) { nextGuiClick = number; }

		/// <summary>What a button's click sends: SendMessage(method, arg) to the active object named so.</summary>
		public static bool Click(string objectName, string method, object arg = null)
		{
			GameObject go = GameObject.Find(objectName);
			if (go == null) { Line("no active object " + objectName); return false; }
			go.SendMessage(method, arg);
			return true;
		}

		public static bool ClickToggle(string objectName)
		{
			GameObject go = GameObject.Find(objectName);
			Toggle toggle = go == null ? null : go.GetComponent<Toggle>();
			if (toggle == null || !toggle.enabled) { Line("no active toggle " + objectName); return false; }
			clickedToggle = toggle;
			try { toggle.isOn = !toggle.isOn; } finally { clickedToggle = null; }
			return true;
		}

		// The screen

		public static string Screen()
		{
			StringBuilder s = new StringBuilder("scene " + Application.loadedLevelName + "\n");
			List<GameObject> shown = sceneObjects.FindAll(go => go.activeInHierarchy);
			foreach (GameObject go in shown)
				foreach (Component c in go.components)
				{
					if (c is Text text && text.enabled) s.Append("text " + go.name + ": " + text.text + "\n");
					else if (c is Toggle toggle) s.Append("toggle " + go.name + ": " + (toggle.isOn ? "on" : "off") + "\n");
					else if (c is Button button && button.enabled) s.Append("button " + go.name + "\n");
				}
			foreach (string line in guiLines) s.Append(line + "\n");
			foreach (GameObject go in shown)
			{
				Renderer r = go.GetComponent<Renderer>();
				if (r != null && r.enabled)
				{
					Vector3 p = go.transform.position;
					s.Append("world " + go.name + " " + p.x.ToString("0.##") + " " + p.y.ToString("0.##") + " " + p.z.ToString("0.##") + "\n");
				}
			}
			return s.ToString();
		}
	}
}
