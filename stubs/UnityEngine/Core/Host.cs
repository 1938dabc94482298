// The host's part of the stand-in engine (no Unity counterpart): the scene, the frame loop, messages by name,
// coroutines and Invoke, input for the next frame, GUI clicks and the recorded screen, and a reset between runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public class Control { public string kind, text; public Rect rect; public override string ToString() { return "[" + kind + "] " + text; } }
		class Timer { public MonoBehaviour target; public string method; public float time, repeat; }

		static List<GameObject> scene = new List<GameObject>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<Timer> timers = new List<Timer>();
		static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static string pendingClick, clickNow, typedNow, pendingTyped, pendingLoad;
		static Vector2? pendingPoint, pointNow;

		public const float FrameStep = 0.02f;
		public static readonly List<string> Log = new List<string>();
		public static readonly List<string> Loads = new List<string>();
		public static List<Control> Controls = new List<Control>();
		public static string[] Scenes = new string[0];
		public static readonly Dictionary<string, Object> Prefabs = new Dictionary<string, Object>();

		public static void Reset()
		{
			foreach (GameObject g in scene.ToArray()) if (g && g.transform.parent == null) DestroyNow(g);
			scene = new List<GameObject>(); coroutines = new List<Coroutine>(); timers = new List<Timer>(); doomed = new List<KeyValuePair<Object, float>>();
			Log.Clear(); Loads.Clear(); Controls = new List<Control>(); Scenes = new string[0]; Prefabs.Clear();
			pendingClick = clickNow = typedNow = pendingTyped = pendingLoad = null; pendingPoint = pointNow = null;
			Time.Reset(); Input.Reset(); PlayerPrefs.DeleteAll(); Application.Reset();
			GUI.changed = false; GUI.skin = null; GUI.color = Color.white; GUI.matrix = Matrix4x4.identity;
			UnityEngine.Screen.SetResolution(1024, 768, false);
		}

		// ---- input for the next frame
		public static void Press(string key) { Input.Press(key); }
		public static void Hold(string key) { Input.Hold(key, true); }
		public static void Release(string key) { Input.Hold(key, false); }
		public static void TypeText(string text) { pendingTyped = text; }
		public static void Mouse(Vector3 position) { Input.mousePositionNext = position; }
		public static void MouseButton(int button, bool down) { Input.Hold("mouse " + button, down); }
		public static void Touches(params Touch[] touches) { Input.touchesNext = touches; }
		public static void Acceleration(Vector3 a) { Input.acceleration = a; }
		public static void Click(string label) { pendingClick = label; }
		public static void ClickAt(Vector2 guiPoint) { pendingPoint = guiPoint; }
		public static string TakeTypedText() { string t = typedNow; typedNow = null; return t; }

		// ---- physics and mouse messages a test asks for, sent to a named object
		public static void Message(string objectName, string message, object value = null)
		{
			GameObject g = GameObject.Find(objectName);
			if (g == null) throw new ArgumentException("no active object named " + objectName);
			g.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
		}

		// ---- the frame loop
		public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }
		public static void Frame()
		{
			Time.Advance();
			WWW.Settle();
			Input.BeginFrame(pendingTyped);
			typedNow = pendingTyped; pendingTyped = null;
			clickNow = pendingClick; pendingClick = null; pointNow = pendingPoint; pendingPoint = null;
			if (clickNow != null && ClickNgui(clickNow)) clickNow = null;
			foreach (MonoBehaviour b in Running()) if (!b.started && Live(b)) { b.started = true; StartRoutine(b, Call(b, "Start", null), "Start"); }
			// Sent once a frame here, unlike Unity, which sends FixedUpdate as many times as fixed
			// steps fit in the elapsed time, possibly none.
			Each("FixedUpdate");
			foreach (Timer t in timers.ToArray())
			{
				if (t.time > Time.time || !timers.Contains(t)) continue;
				if (t.repeat < 0) timers.Remove(t); else t.time += Math.Max(t.repeat, 0.0001f);
				if (t.target) Call(t.target, t.method, null);
			}
			Each("Update");
			StepCoroutines();
			Each("LateUpdate");
			Controls = new List<Control>();
			// Each OnGUI runs once a frame here, unlike Unity, which calls it once for each GUI
			// event, such as layout, repaint and input.
			Each("OnGUI");
			if (clickNow != null || pointNow != null) Debug.Log("Host: nothing to click at " + (clickNow ?? pointNow.ToString()));
			EndFrame();
		}
		static IEnumerable<MonoBehaviour> Running() { return scene.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>(); }
		static bool Live(MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }
		static void Each(string message) { foreach (MonoBehaviour b in Running()) if (Live(b) && b.started) Call(b, message, null); }

		static void EndFrame()
		{
			foreach (KeyValuePair<Object, float> d in doomed.ToArray())
				if (d.Value <= Time.time) { doomed.Remove(d); DestroyNow(d.Key); }
			if (pendingLoad != null)
			{
				string level = pendingLoad; pendingLoad = null;
				// Loading only destroys the roots that are not kept, and nothing of the named
				// scene is built, unlike Unity, which creates the new scene's objects here.
				foreach (GameObject g in scene.ToArray()) if (g && g.transform.parent == null && !g.keepOnLoad) DestroyNow(g);
				Loads.Add(level);
				Debug.Log("Loaded level " + level);
				Time.LevelLoaded();
				foreach (GameObject g in scene.ToArray()) if (g) g.SendMessage("OnLevelWasLoaded", Application.loadedLevel, SendMessageOptions.DontRequireReceiver);
			}
		}
		internal static void LoadLevel(string name) { pendingLoad = name; }
		internal static bool Loading { get { return pendingLoad != null; } }

		// ---- GUI
		public static bool RecordControl(string kind, string text, Rect rect)
		{
			Controls.Add(new Control { kind = kind, text = text, rect = rect });
			// A click at a point goes to the first control there that takes clicks (labels, textures, boxes and windows do not).
			bool passive = kind == "label" || kind == "texture" || kind == "box" || kind == "window";
			bool hit = (clickNow != null && text == clickNow) || (!passive && pointNow.HasValue && rect.Contains(pointNow.Value));
			if (hit) { clickNow = null; pointNow = null; }
			return hit;
		}
		internal static Vector2? ClickPoint { get { return pointNow; } }
		public static string Screen() { return string.Join("\n", Controls.Select(c => c.ToString())); }
		static bool ClickNgui(string label)
		{
			GameObject target = scene.FirstOrDefault(g => g.activeInHierarchy && g.name == label && g.collider)
				?? scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => c.GetType().Name == "UILabel" && Equals(c.GetType().GetProperty("text")?.GetValue(c) ?? c.GetType().GetField("text")?.GetValue(c), label)).Select(c => c.GetComponentInParent<Collider>()?.gameObject ?? c.gameObject).FirstOrDefault();
			if (target == null) return false;
			foreach (GameObject g in scene.ToArray()) if (g != target) g.SendMessage("OnSelect", false, SendMessageOptions.DontRequireReceiver);
			target.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);
			target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			return true;
		}

		// ---- the scene and the object model
		internal static void Register(GameObject g) { scene.Add(g); }
		internal static IEnumerable<GameObject> SceneObjects() { return scene.Where(g => g); }
		public static Object Placeholder(Type type, string name)
		{
			if (type == typeof(GameObject)) return new GameObject(name, true);
			if (typeof(Component).IsAssignableFrom(type)) return new GameObject(name, true).AddComponent(type);
			Object o = (Object)(type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
				? Activator.CreateInstance(type, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type));
			o.name = name;
			return o;
		}
		internal static Type FindType(string name)
		{
			return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null)
				?? AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } }).FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
		}

		internal static Component AddComponent(GameObject g, Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type t in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
					if (t != null && g.GetComponent(t) == null) AddComponent(g, t);
			Component c = (Component)Activator.CreateInstance(type, true);
			if (type.Assembly != typeof(Object).Assembly) Serialized(c);
			c.owner = g;
			g.components.Add(c);
			if (g.activeInHierarchy) Wake(c);
			return c;
		}
		// As a scene's serialized data, a script's public or [SerializeField] strings, arrays and lists are never null.
		static void Serialized(Component c)
		{
			for (Type t = c.GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.GetValue(c) != null || f.IsInitOnly || f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
					if (f.FieldType == typeof(string)) f.SetValue(c, "");
					else if (f.FieldType.IsArray && f.FieldType.GetArrayRank() == 1) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
					else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
				}
		}
		static void Wake(Component c)
		{
			if (c.awoken) return;
			c.awoken = true;
			if (!(c is MonoBehaviour)) return;
			Call(c, "Awake", null);
			if (c && ((Behaviour)c).enabled && c.gameObject.activeInHierarchy) Call(c, "OnEnable", null);
		}
		internal static void ActivationChanged(GameObject g, bool was)
		{
			if (g.isAsset || was == g.activeInHierarchy) return;
			foreach (GameObject each in g.Tree(true).ToList())
				foreach (Component c in each.components.ToArray())
				{
					if (!(c is Behaviour b)) continue;
					if (g.activeInHierarchy) { if (!c.awoken) Wake(c); else if (b.enabled && each.activeInHierarchy) Call(c, "OnEnable", null); }
					else if (c.awoken && b.enabled)
					{
						Call(c, "OnDisable", null);
						if (c is MonoBehaviour m) StopCoroutines(m, r => true);
					}
				}
		}

		internal static void ScheduleDestroy(Object o, float time) { doomed.Add(new KeyValuePair<Object, float>(o, time)); }
		/// <summary>
		/// A Transform falls through to the last branch and is only flagged destroyed while it
		/// stays on its object, unlike Unity, which refuses to destroy a Transform and logs an
		/// error.
		/// </summary>
		internal static void DestroyNow(Object o)
		{
			if (!o) return;
			if (o is GameObject g)
			{
				foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in g.components.ToArray()) Unhook(c);
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				g.destroyed = true;
				scene.Remove(g);
			}
			else if (o is Component c && !(o is Transform)) { Unhook(c); c.owner.components.Remove(c); }
			else o.destroyed = true;
		}
		static void Unhook(Component c)
		{
			if (c is MonoBehaviour m && c.awoken)
			{
				if (m.enabled && m.gameObject.activeInHierarchy) Call(m, "OnDisable", null);
				Call(m, "OnDestroy", null);
				StopCoroutines(m, r => true);
			}
			c.destroyed = true;
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null) { Object copy = original.CloneShallow(); copy.name = original.name + "(Clone)"; return copy; }
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject clone = CopyTree(source, null, map);
			clone.name = source.name + "(Clone)";
			if (position.HasValue) clone.transform.position = position.Value;
			if (rotation.HasValue) clone.transform.rotation = rotation.Value;
			foreach (Object o in map.Values) if (o is Component c) Relink(c, map);
			foreach (GameObject g in map.Values.OfType<GameObject>()) Register(g);
			if (clone.activeInHierarchy) foreach (GameObject g in clone.Tree(false).ToList()) foreach (Component c in g.components.ToArray()) Wake(c);
			return map[original];
		}
		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(source.name, true) { tag = source.tag, layer = source.layer, activeSelfFlag = source.activeSelfFlag };
			g.isAsset = false;
			g.components.Clear();
			map[source] = g;
			foreach (Component c in source.components)
			{
				Component copy = Copy(c);
				copy.owner = g;
				if (copy is Transform t) SetParentRaw(t, parent);
				g.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, g.transform, map);
			return g;
		}
		// Unity copies what it serializes: the engine's own state, and a script's public or [SerializeField] fields
		// (arrays and lists copied, events and other private state left as a new instance has them).
		static Component Copy(Component c)
		{
			Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
			for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool engine = t.Assembly == typeof(Object).Assembly;
					if (f.IsInitOnly || f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					if (engine ? (t == typeof(Component) || t == typeof(MonoBehaviour)) : !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
					object v = f.GetValue(c);
					if (v is Array a) v = a.Clone();
					else if (v is IList list && v.GetType().IsGenericType) v = Activator.CreateInstance(v.GetType(), list);
					f.SetValue(copy, v);
				}
			copy.name = c.name;
			return copy;
		}
		static void SetParentRaw(Transform t, Transform parent)
		{
			typeof(Transform).GetField("parentTransform", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(t, parent);
			if (parent != null) parent.children.Add(t);
		}
		static void Relink(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly) continue;
					object v = f.GetValue(c);
					// Only fields holding an Object or an Object array are pointed at the copies,
					// so lists keep pointing at the originals, unlike Unity, which remaps
					// references in serialized lists too.
					if (v is Object o && map.TryGetValue(o, out Object n)) f.SetValue(c, n);
					else if (v is Object[] arr && arr.Any(x => x != null && map.ContainsKey(x)))
					{
						Array copy = (Array)arr.Clone();
						for (int i = 0; i < copy.Length; i++) if (arr[i] != null && map.TryGetValue(arr[i], out Object m)) copy.SetValue(m, i);
						f.SetValue(c, copy);
					}
				}
		}

		// ---- messages by name, on any access level
		static MethodInfo Method(Type type, string name, bool withValue)
		{
			string key = type.FullName + ":" + name + ":" + withValue;
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				MethodInfo[] candidates = t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition).ToArray();
				found = candidates.FirstOrDefault(m => m.GetParameters().Length == (withValue ? 1 : 0)) ?? candidates.FirstOrDefault();
			}
			return methods[key] = found;
		}
		internal static object Call(Component c, string name, object value) { return Invoke(c, name, value, false, out bool _); }
		static object Invoke(Component c, string name, object value, bool routines, out bool found)
		{
			MethodInfo m = Method(c.GetType(), name, value != null);
			found = m != null;
			if (m == null) return null;
			try
			{
				ParameterInfo[] ps = m.GetParameters();
				object result = m.Invoke(m.IsStatic ? null : c, ps.Length == 0 ? null : new[] { value ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) });
				if (routines && result is IEnumerator routine && c is MonoBehaviour b) return StartRoutine(b, routine, name);
				return result;
			}
			catch (TargetInvocationException e) { Exception(c, name, e.InnerException); }
			catch (ArgumentException e) { Exception(c, name, e); }
			return null;
		}
		static void Exception(Component c, string name, Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + " (in " + c.GetType().Name + "." + name + ")\n" + e.StackTrace); }

		internal static void Send(IEnumerable<GameObject> targets, string name, object value, SendMessageOptions options)
		{
			bool any = false;
			foreach (GameObject g in targets.ToList())
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour && c) { Invoke(c, name, value, true, out bool found); any |= found; }
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		// ---- coroutines and Invoke
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (routine == null) return null;
			return StartRoutine(owner, routine, name);
		}
		static Coroutine StartRoutine(MonoBehaviour owner, object routine, string name)
		{
			if (!(routine is IEnumerator e)) return null;
			Coroutine c = new Coroutine { owner = owner, routine = e, methodName = name };
			c.stack.Push(e);
			coroutines.Add(c);
			Step(c);
			return c;
		}
		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in coroutines.Where(c => c.owner == (object)owner && which(c)).ToList()) { c.done = true; coroutines.Remove(c); }
		}
		static void StepCoroutines() { foreach (Coroutine c in coroutines.ToArray()) if (!c.done && Ready(c.waiting)) Step(c); }
		static bool Ready(object w)
		{
			switch (w)
			{
				case WaitForSeconds s: return Time.time >= s.until;
				case Coroutine c: return c.done;
				case WWW www: return www.isDone;
				case AsyncOperation a: return a.isDone;
				// WaitForEndOfFrame and WaitForFixedUpdate land here, so they resume in the
				// coroutine pass after Update like a yield of null, unlike Unity, which resumes
				// them at the end of the frame and after the physics step.
				default: return true;
			}
		}
		static void Step(Coroutine c)
		{
			while (c.stack.Count > 0)
			{
				if (!c.owner) { c.done = true; break; }
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Exception(c.owner, c.methodName ?? "coroutine", e); more = false; c.stack.Clear(); break; }
				if (!more) { c.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
				if (y is WaitForSeconds s) s.until = Time.time + s.seconds;
				c.waiting = y;
				return;
			}
			c.done = true;
			coroutines.Remove(c);
		}
		internal static void Invoke(MonoBehaviour target, string method, float time, float repeat) { timers.Add(new Timer { target = target, method = method, time = Time.time + time, repeat = repeat }); }
		internal static void CancelInvoke(MonoBehaviour target, string method) { timers.RemoveAll(t => t.target == (object)target && (method == null || t.method == method)); }
		internal static bool IsInvoking(MonoBehaviour target, string method) { return timers.Any(t => t.target == (object)target && t.method == method); }
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal object waiting;
		internal bool done;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
	}
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds, until;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
