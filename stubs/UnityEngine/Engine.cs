// Stand-in for the Unity engine's own loop: object registry, lifecycle messages, frame loop, coroutines,
// invokes, SendMessage, Instantiate/Destroy, scene loading with the host's builders, and scene filling.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every frame advances time by exactly this much, however long it takes to run; Unity
		/// measures each frame's real length.
		/// </summary>
		public const float FrameTime = 1f / 60f;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Component> engineComponents = new List<Component>();
		static readonly List<Component> pendingActivation = new List<Component>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, MethodInfo[]> methodCache = new Dictionary<string, MethodInfo[]>();
		static string pendingLevel;
		static bool loading;

		/// <summary>Exceptions thrown by callbacks; each aborts only its own callback, as in Unity.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();
		public static bool QuitRequested;
		/// <summary>Lets the host set up each placeholder component that scene filling makes.</summary>
		public static Action<Component> OnPlaceholder;

		class InvokeEntry { public MonoBehaviour owner; public string method; public float next; public float rate; public bool cancelled; }

		// ---- scenes ----
		public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }
		public static bool HasScene(string name) { return scenes.ContainsKey(name); }
		internal static void RequestLoad(string name) { pendingLevel = name; }

		/// <summary>Loads a scene at once: destroys the old scene's objects, runs the builder, fills the scene.</summary>
		public static void LoadScene(string name)
		{
			pendingLevel = null;
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
			objects.RemoveAll(o => o.destroyed);
			Physics.ClearContacts();
			Application.loadedLevelName = name;
			Time.levelLoadTime = Time.time;
			Action builder;
			if (!scenes.TryGetValue(name, out builder)) { Debug.LogError("Level '" + name + "' couldn't be loaded: no builder registered."); return; }
			loading = true;
			try { builder(); }
			finally { loading = false; }
			FillScene();
			FlushActivation();
		}

		/// <summary>Makes a prefab: an object outside the scene (never updated or found) that Instantiate copies.</summary>
		public static GameObject NewPrefab(string name) { return new GameObject(name, true); }

		internal static void Register(GameObject go) { objects.Add(go); }
		internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(o => !o.destroyed && !o.isPrefab); }
		public static IEnumerable<GameObject> AllObjects() { return objects.Where(o => !o.destroyed && !o.isPrefab).ToArray(); }

		// ---- frame loop ----
		public static void Frame()
		{
			Time.frameCount++;
			Time.unscaledTime += FrameTime;
			Time.frameDelta = FrameTime * Time.timeScale;
			Time.time += Time.frameDelta;
			Input.BeginFrame();
			RunStarts();
			while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1e-6f)
			{
				Time.fixedTime += Time.fixedDeltaTime;
				Time.inFixedStep = true;
				RunStarts();
				CallAll("FixedUpdate");
				Guard(() => Physics.Step(Time.fixedDeltaTime));
				Time.inFixedStep = false;
			}
			RunStarts();
			CallAll("Update");
			RunInvokes();
			RunCoroutines();
			foreach (Component c in engineComponents.ToArray())
				if (!c.destroyed && c.gameObject.activeInHierarchy) Guard(() => c.EngineUpdate(Time.frameDelta));
			CallAll("LateUpdate");
			foreach (Camera cam in engineComponents.OfType<Camera>().Where(c => !c.destroyed && c.enabled && c.gameObject.activeInHierarchy).ToArray())
			{
				CallOn(cam.gameObject, "OnPreRender");
				CallOn(cam.gameObject, "OnPostRender");
			}
			// OnGUI runs once per frame here; Unity calls it at least twice a frame, for layout
			// and repaint, and again for each input event.
			CallAll("OnGUI");
			// Objects destroyed during this frame's Update still get the camera and OnGUI calls
			// above, since destruction runs only now; Unity destroys them before rendering.
			RunDestroys();
			Input.EndFrame();
			if (pendingLevel != null) LoadScene(pendingLevel);
		}

		public static void Frames(int n) { for (int i = 0; i < n && !QuitRequested; i++) Frame(); }

		static void Guard(Action a)
		{
			try { a(); }
			catch (Exception e) { Report(e); }
		}
		static void Report(Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			Exceptions.Add(e);
			Console.Error.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		static MonoBehaviour[] Live()
		{
			behaviours.RemoveAll(b => b.destroyed);
			return behaviours.ToArray();
		}

		static void RunStarts()
		{
			bool again = true;
			while (again)
			{
				again = false;
				foreach (MonoBehaviour b in Live())
				{
					if (b.started || !b.awoken || b.destroyed || !b.enabled || !b.gameObject.activeInHierarchy) continue;
					b.started = true;
					again = true;
					Call(b, "Start", null);
				}
			}
		}

		static void CallAll(string method)
		{
			foreach (MonoBehaviour b in Live())
			{
				if (b.destroyed || !b.started || !b.enabled || !b.gameObject.activeInHierarchy) continue;
				Call(b, method, null);
			}
		}

		static void CallOn(GameObject go, string method)
		{
			foreach (Component c in go.components.ToArray())
			{
				var b = c as MonoBehaviour;
				if (b != null && !b.destroyed && b.enabled) Call(b, method, null);
			}
		}

		// ---- reflection ----
		internal static MethodInfo[] FindMethods(Type type, string name)
		{
			string key = type.FullName + "::" + name;
			MethodInfo[] found;
			if (methodCache.TryGetValue(key, out found)) return found;
			var list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1 && !list.Any(x => x.GetParameters().Length == m.GetParameters().Length))
						list.Add(m);
			found = list.ToArray();
			methodCache[key] = found;
			return found;
		}
		internal static MethodInfo FindMethod(Type type, string name)
		{
			MethodInfo[] ms = FindMethods(type, name);
			return ms.Length == 0 ? null : ms[0];
		}

		/// <summary>Calls a method by name on one behaviour; picks the one-parameter form when a value is given.</summary>
		internal static bool Call(MonoBehaviour b, string method, object[] args)
		{
			MethodInfo[] ms = FindMethods(b.GetType(), method);
			if (ms.Length == 0) return false;
			int want = args == null ? 0 : args.Length;
			MethodInfo m = ms.FirstOrDefault(x => x.GetParameters().Length == want) ?? ms[0];
			ParameterInfo[] ps = m.GetParameters();
			object[] pass = null;
			if (ps.Length == 1) pass = new object[] { Convert(want > 0 ? args[0] : null, ps[0].ParameterType) };
			try
			{
				object result = m.Invoke(b, pass);
				if (result is IEnumerator && m.ReturnType == typeof(IEnumerator) && method != "StartCoroutine") StartCoroutine(b, (IEnumerator)result, null);
			}
			catch (Exception e) { Report(e); }
			return true;
		}

		static object Convert(object value, Type type)
		{
			if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value)) return value;
			// As in Unity, a float payload does not reach an int receiver: the call fails and the receiver does not run.
			if ((value is float || value is double) && type != typeof(float) && type != typeof(double)) return value;
			if (value is IConvertible && (type.IsPrimitive || type.IsEnum))
				return type.IsEnum ? Enum.ToObject(type, System.Convert.ToInt32(value)) : System.Convert.ChangeType(value, type);
			return value;
		}

		internal static bool Send(GameObject go, string method, object value, bool hasValue, SendMessageOptions options)
		{
			if (go == null || !go.activeInHierarchy) return false;
			bool any = false;
			foreach (Component c in go.components.ToArray())
			{
				var b = c as MonoBehaviour;
				if (b == null || b.destroyed) continue;
				any |= Call(b, method, hasValue ? new object[] { value } : null);
			}
			if (!any && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver!");
			return any;
		}

		/// <summary>Delivers an engine message (physics callbacks) to every behaviour of an object, with or without its argument.</summary>
		internal static void Message(GameObject go, string method, object arg)
		{
			if (go == null || go.destroyed || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				var b = c as MonoBehaviour;
				// Disabled behaviours are skipped here, where Unity still delivers collision and
				// trigger messages to them.
				if (b != null && !b.destroyed && b.enabled) Call(b, method, new object[] { arg });
			}
		}

		internal static bool TypeNameMatches(Type t, string name)
		{
			for (; t != null; t = t.BaseType) if (t.Name == name) return true;
			return false;
		}

		// ---- lifecycle ----
		internal static void ComponentAdded(Component c)
		{
			var b = c as MonoBehaviour;
			if (b != null) behaviours.Add(b);
			else if (c.NeedsEngineUpdate) engineComponents.Add(c);
			if (c.gameObject.activeInHierarchy)
			{
				if (loading) pendingActivation.Add(c);
				else Activate(c);
			}
		}

		static void Activate(Component c)
		{
			if (c.destroyed || !c.gameObject.activeInHierarchy) return;
			var b = c as MonoBehaviour;
			if (b != null)
			{
				if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); }
				if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable", null);
			}
			else Guard(() => c.OnEngineEnable());
		}

		static void Deactivate(Component c)
		{
			var b = c as MonoBehaviour;
			if (b != null)
			{
				foreach (Coroutine co in b.coroutines) co.finished = true;
				if (b.enabled && b.awoken) Call(b, "OnDisable", null);
			}
			else Guard(() => c.OnEngineDisable());
		}

		static void FlushActivation()
		{
			Component[] list = pendingActivation.ToArray();
			pendingActivation.Clear();
			foreach (Component c in list) Activate(c);
		}

		internal static void HierarchyActiveChanged(GameObject go, bool nowActive)
		{
			if (loading && nowActive) { Walk(go, c => pendingActivation.Add(c)); return; }
			Walk(go, c => { if (nowActive) Activate(c); else Deactivate(c); });
		}

		static void Walk(GameObject go, Action<Component> action)
		{
			foreach (Component c in go.components.ToArray()) if (!c.destroyed) action(c);
			foreach (Transform t in go.transform.children.ToArray())
				if (t.gameObject.selfActive && !t.gameObject.destroyed) Walk(t.gameObject, action);
		}

		internal static void BehaviourEnabledChanged(Behaviour b, bool enabled)
		{
			var mb = b as MonoBehaviour;
			if (mb == null) return;
			// The object's own activity is not checked, so enabling a behaviour on an inactive
			// object calls its OnEnable at once here, which Unity holds back until the object
			// becomes active; disabling it likewise calls OnDisable.
			if (enabled) { if (mb.awoken) Call(mb, "OnEnable", null); }
			else if (mb.awoken) Call(mb, "OnDisable", null);
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine '" + (methodName ?? "routine") + "' couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner, methodName = methodName };
			co.stack.Push(routine);
			owner.coroutines.Add(co);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		static void Advance(Coroutine co)
		{
			while (!co.finished)
			{
				IEnumerator top = co.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Report(e); co.finished = true; break; }
				if (co.finished) break;
				if (!moved)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) { co.finished = true; break; }
					continue;
				}
				object y = top.Current;
				co.resumeFrame = Time.frameCount + 1;
				co.waitUntil = -1f;
				co.waitingFor = null;
				if (y is WaitForSeconds) co.waitUntil = Time.time + ((WaitForSeconds)y).seconds;
				else if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				else if (y is Coroutine || y is IAsyncYield) { co.waitingFor = y; co.resumeFrame = 0; }
				break;
			}
			if (co.finished) { co.owner.coroutines.Remove(co); coroutines.Remove(co); }
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.finished || co.owner.destroyed) { co.finished = true; co.owner.coroutines.Remove(co); coroutines.Remove(co); continue; }
				if (Time.frameCount < co.resumeFrame) continue;
				if (co.waitUntil >= 0f && Time.time < co.waitUntil) continue;
				if (co.waitingFor is Coroutine && !((Coroutine)co.waitingFor).finished) continue;
				if (co.waitingFor is IAsyncYield && !((IAsyncYield)co.waitingFor).isDone) continue;
				Advance(co);
			}
		}

		// ---- invokes ----
		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
		{
			invokes.Add(new InvokeEntry { owner = owner, method = method, next = Time.time + time, rate = rate });
		}
		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			foreach (InvokeEntry e in invokes) if (e.owner == owner && (method == null || e.method == method)) e.cancelled = true;
		}
		static void RunInvokes()
		{
			foreach (InvokeEntry e in invokes.ToArray())
			{
				if (e.cancelled || e.owner.destroyed) { invokes.Remove(e); continue; }
				if (Time.time < e.next) continue;
				if (e.rate < 0f) invokes.Remove(e);
				else e.next += Math.Max(e.rate, 1e-4f);
				Call(e.owner, e.method, null);
			}
		}

		// ---- destroy ----
		internal static void Destroy(Object obj, float delay)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		static void RunDestroys()
		{
			foreach (var pair in destroyQueue.ToArray())
			{
				if (pair.Value > Time.time) continue;
				destroyQueue.Remove(pair);
				DestroyNow(pair.Key);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			var go = obj as GameObject;
			if (go != null)
			{
				bool active = go.activeInHierarchy;
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) RemoveComponent(c, active);
				if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
				go.destroyed = true;
				objects.Remove(go);
				return;
			}
			var comp = obj as Component;
			if (comp != null)
			{
				// Destroying a Transform takes its whole object with it here; Unity refuses to
				// destroy a Transform component, logs an error and destroys nothing.
				if (comp is Transform) { DestroyNow(comp.gameObject); return; }
				RemoveComponent(comp, comp.gameObject.activeInHierarchy);
				comp.gameObject.components.Remove(comp);
				return;
			}
			obj.destroyed = true;
		}

		static void RemoveComponent(Component c, bool active)
		{
			if (c.destroyed) return;
			var b = c as MonoBehaviour;
			if (active) Deactivate(c);
			if (b != null)
			{
				foreach (Coroutine co in b.coroutines) co.finished = true;
				if (b.awoken) Call(b, "OnDestroy", null);
			}
			c.destroyed = true;
		}

		// ---- instantiate ----
		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			// Only a GameObject or a Component can be copied: any other Object, such as a
			// Material, fails this cast, where Unity clones it.
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<KeyValuePair<Component, Component>>();
			GameObject copy = CloneObject(src, null, map, pairs);
			copy.name = src.name + "(Clone)";
			foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (var p in pairs)
			{
				var b = p.Value as MonoBehaviour;
				if (b != null) behaviours.Add(b);
				else if (p.Value.NeedsEngineUpdate) engineComponents.Add(p.Value);
			}
			if (copy.activeInHierarchy)
			{
				if (loading) Walk(copy, c => pendingActivation.Add(c));
				else Walk(copy, Activate);
			}
			return (Object)map[original];
		}

		static GameObject CloneObject(GameObject src, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			var go = new GameObject(src.name, false);
			go.tag = src.tag; go.layer = src.layer; go.isStatic = src.isStatic; go.selfActive = src.selfActive;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			if (parent != null) { go.transform.parentTransform = parent; parent.children.Add(go.transform); }
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				var nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.gameObject = go;
				go.components.Add(nc);
				map[c] = nc;
				pairs.Add(new KeyValuePair<Component, Component>(c, nc));
			}
			foreach (Transform child in src.transform.children)
				if (!child.gameObject.destroyed) CloneObject(child.gameObject, go.transform, map, pairs);
			return go;
		}

		internal static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			bool unityRules = typeof(MonoBehaviour).IsAssignableFrom(type);
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (unityRules && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					if (unityRules && !IsSerializable(f.FieldType)) continue;
					yield return f;
				}
		}

		static bool IsSerializable(Type t)
		{
			if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(t.GetGenericArguments()[0]);
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsValueType) return t.Namespace == "UnityEngine" || t.IsSerializable;
			return t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t) && !t.IsInterface && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in SerializedFields(from.GetType())) f.SetValue(to, CopyValue(f.GetValue(from), map));
			from.CopyStateTo(to);
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
			if (v is Object)
			{
				object mapped;
				return map.TryGetValue(v, out mapped) ? mapped : v;
			}
			if (v is Array)
			{
				var a = (Array)v;
				if (a.Rank != 1) return a.Clone();
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map), i);
				return n;
			}
			if (v is IList && v.GetType().IsGenericType)
			{
				var n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object o in (IList)v) n.Add(CopyValue(o, map));
				return n;
			}
			if (v.GetType().IsValueType) return v;
			if (v.GetType().IsSerializable && v.GetType().GetConstructor(Type.EmptyTypes) != null)
			{
				object n = Activator.CreateInstance(v.GetType());
				// Every field of a nested object is copied, private and [NonSerialized] ones
				// included, where Unity copies only the fields it serializes.
				foreach (FieldInfo f in v.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					f.SetValue(n, CopyValue(f.GetValue(v), map));
				return n;
			}
			return v;
		}

		// ---- scene filling ----
		static readonly HashSet<string> fillAssemblies = new HashSet<string> { "UnityEngine", "Plugins" };

		/// <summary>Does what Unity's serializer does for unassigned serialized fields: "" for strings, empty
		/// arrays and lists, and a blank placeholder for an engine or plugin reference left null.</summary>
		static void FillScene()
		{
			var queue = new Queue<MonoBehaviour>(objects.Where(o => !o.destroyed).SelectMany(o => o.components).OfType<MonoBehaviour>());
			var seen = new HashSet<MonoBehaviour>();
			while (queue.Count > 0)
			{
				MonoBehaviour b = queue.Dequeue();
				if (!seen.Add(b) || b.destroyed) continue;
				foreach (FieldInfo f in SerializedFields(b.GetType()))
				{
					if (!ReferenceEquals(f.GetValue(b), null)) continue;
					Type t = f.FieldType;
					if (t == typeof(string)) f.SetValue(b, "");
					else if (t.IsArray) f.SetValue(b, Array.CreateInstance(t.GetElementType(), 0));
					else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(b, Activator.CreateInstance(t));
					else if (typeof(Object).IsAssignableFrom(t) && fillAssemblies.Contains(t.Assembly.GetName().Name))
					{
						// Unity leaves an unassigned reference null; here it gets a new blank
						// asset named after the field, or for an object or component, a new child
						// object of the behaviour's object.
						Object placeholder = Placeholder(t, f.Name, b.gameObject);
						f.SetValue(b, placeholder);
						foreach (MonoBehaviour nb in PlaceholderBehaviours(placeholder)) queue.Enqueue(nb);
					}
				}
			}
		}

		static IEnumerable<MonoBehaviour> PlaceholderBehaviours(Object o)
		{
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			return go == null ? Enumerable.Empty<MonoBehaviour>() : go.components.OfType<MonoBehaviour>();
		}

		internal static Object Placeholder(Type t, string name, GameObject owner)
		{
			if (!typeof(Component).IsAssignableFrom(t) && t != typeof(GameObject))
			{
				var asset = (Object)Activator.CreateInstance(t, true);
				asset.name = name;
				return asset;
			}
			var go = new GameObject(name, owner.isPrefab);
			go.layer = owner.layer;
			go.transform.SetParent(owner.transform, false);
			if (t == typeof(GameObject)) return go;
			if (t == typeof(Transform)) return go.transform;
			Type concrete = t;
			if (t == typeof(Collider)) concrete = typeof(SphereCollider);
			else if (t == typeof(Renderer)) concrete = typeof(MeshRenderer);
			else if (t.IsAbstract) concrete = t.Assembly.GetTypes().Where(x => t.IsAssignableFrom(x) && !x.IsAbstract).OrderBy(x => x.Name).First();
			Component c = go.AddComponent(concrete);
			if (c is Collider) ((Collider)c).enabled = false;
			if (OnPlaceholder != null) OnPlaceholder(c);
			return c;
		}

		/// <summary>Clears the whole engine state: every object, time, input, pending loads (for a fresh run).</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
			objects.Clear(); behaviours.Clear(); engineComponents.Clear(); pendingActivation.Clear();
			coroutines.Clear(); invokes.Clear(); destroyQueue.Clear(); Exceptions.Clear();
			pendingLevel = null; QuitRequested = false;
			Time.ResetClock();
			Input.ResetAll();
		}
	}

	/// <summary>A yield value the coroutine scheduler waits on until it is done (WWW).</summary>
	public interface IAsyncYield { bool isDone { get; } }
}
