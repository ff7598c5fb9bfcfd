// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour):
// real hierarchy, active state, components and the messages Unity sends; no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Imitates the engine's object model by keeping every scene GameObject in one static list in
	/// Scene, whose methods build, clone, activate and destroy hierarchies and call messages such
	/// as Awake, OnEnable, OnDisable and OnDestroy on behaviours through reflection. Destroy only
	/// marks an object with a due time; the object is removed only when FlushDestroyed runs after
	/// that time.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		internal bool destroyPending;
		internal float destroyTime;
		string objName;
		public virtual string name { get { return objName; } set { objName = value; } }

		public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && destroyed); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original) { return Scene.Clone(original); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Scene.Clone(original, true);
			Transform t = copy is GameObject ? ((GameObject)copy).transform : (copy as Component)?.transform;
			if (t != null) { t.position = position; t.rotation = rotation; }
			Scene.Activate(copy);
			return copy;
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static void Destroy(Object obj) { Scene.Destroy(obj); }
		public static void Destroy(Object obj, float t) { Scene.Destroy(obj, t); }
		public static void DestroyObject(Object obj) { Scene.Destroy(obj); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is GameObject ? (GameObject)target : (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}
		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in Scene.Objects())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c) && !c.destroyed) found.Add(c);
			}
			// Unity hands back an array of the asked type, so `as T[]` works on it.
			var typed = (Object[])Array.CreateInstance(type.IsSubclassOf(typeof(Object)) ? type : typeof(Object), found.Count);
			found.CopyTo(typed);
			return typed;
		}
		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool keepOnLoad;
		internal bool isAsset;
		/// <summary>
		/// The tag here is a plain field that takes any string, unlike Unity, whose tag property
		/// throws when given a tag that is not defined.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			var t = new Transform();
			t.gameObject = this;
			components.Add(t);
			Scene.Register(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy
		{
			get { return !destroyed && activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public void SetActive(bool value)
		{
			if (activeSelfFlag == value) return;
			bool before = activeInHierarchy;
			activeSelfFlag = value;
			Scene.ActiveChanged(this, before);
		}
		public void SetActiveRecursively(bool state)
		{
			SetActive(state);
			foreach (Transform child in transform) child.gameObject.SetActiveRecursively(state);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (!isAsset && activeInHierarchy) Scene.Wake(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed); }
		public Component[] GetComponents(Type type) { return components.Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray(); }
		public Component GetComponentInChildren(Type type) { return GetComponentsInChildren(type, false).FirstOrDefault(); }
		public T GetComponentInChildren<T>() where T : class { return (T)(object)GetComponentInChildren(typeof(T)); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			var list = new List<Component>();
			Collect(type, includeInactive, list);
			return list.ToArray();
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class { return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }
		void Collect(Type type, bool includeInactive, List<Component> list)
		{
			if (!includeInactive && !activeInHierarchy) return;
			list.AddRange(GetComponents(type));
			foreach (Transform child in transform) child.gameObject.Collect(type, includeInactive, list);
		}

		/// <summary>
		/// This stub matches only the exact name, unlike Unity, whose GameObject.Find also takes a
		/// path through the hierarchy with names joined by slashes.
		/// </summary>
		public static GameObject Find(string name) { return Scene.Objects().FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Scene.Objects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } internal set { go = value; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go != null ? go.name : base.name; } set { if (go != null) go.name = value; else base.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public Renderer renderer { get { return go.renderer; } }
		public Collider collider { get { return go.collider; } }
		public AudioSource audio { get { return go.audio; } }
		[Obsolete] public bool active { get { return go.active; } set { go.active = value; } }

		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponent<T>() where T : class { return go.GetComponent<T>(); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public T GetComponentInChildren<T>() where T : class { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class { return go.GetComponentsInChildren<T>(includeInactive); }
	}

	/// <summary>
	/// In this stub, enabled is fixed at true and has no setter, unlike Unity, where a behaviour
	/// can be disabled and then gets no Update calls.
	/// </summary>
	public class Behaviour : Component
	{
		// The game never disables a behaviour.
		public bool enabled { get { return true; } }
		internal bool awoken;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>The objects of the running scene, and the messages the engine sends them.</summary>
	public static class Scene
	{
		static readonly List<GameObject> all = new List<GameObject>();
		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> messageCache = new Dictionary<Type, Dictionary<string, MethodInfo>>();

		internal static void Register(GameObject go) { all.Add(go); }
		internal static IEnumerable<GameObject> Objects() { return all.Where(g => !g.destroyed).ToList(); }

		internal static MethodInfo Message(Type type, string message)
		{
			Dictionary<string, MethodInfo> cache;
			if (!messageCache.TryGetValue(type, out cache)) messageCache[type] = cache = new Dictionary<string, MethodInfo>();
			MethodInfo m;
			if (!cache.TryGetValue(message, out m))
			{
				for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == message && !x.IsGenericMethod);
				cache[message] = m;
			}
			return m;
		}

		internal static void Send(Component c, string message, params object[] args)
		{
			if (!(c is MonoBehaviour) || c.destroyed) return;
			MethodInfo m = Message(c.GetType(), message);
			if (m == null) return;
			object[] callArgs = m.GetParameters().Length == args.Length ? args : new object[m.GetParameters().Length];
			try { m.Invoke(c, callArgs); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		internal static void Wake(Component c)
		{
			var b = c as Behaviour;
			if (b == null) return;
			// UnityScript's top-level code (Main) runs as the script loads, after Awake.
			if (!b.awoken) { b.awoken = true; Send(b, "Awake"); Send(b, "Main"); }
			if (b.gameObject.activeInHierarchy) Send(b, "OnEnable");
		}

		/// <summary>go and the objects under it; with enter, only those it lets in, and nothing under one it keeps out.</summary>
		static IEnumerable<GameObject> Tree(GameObject go, Func<GameObject, bool> enter = null)
		{
			if (enter != null && !enter(go)) yield break;
			yield return go;
			foreach (Transform child in go.transform.children.ToList())
				foreach (GameObject g in Tree(child.gameObject, enter)) yield return g;
		}

		internal static void ActiveChanged(GameObject go, bool wasActive)
		{
			if (go.isAsset || wasActive == go.activeInHierarchy) return;
			bool now = go.activeInHierarchy;
			// An inactive object below go keeps itself and everything under it out of the change.
			foreach (GameObject g in Tree(go, g => g == go || g.activeSelfFlag).ToList())
			{
				foreach (Component c in g.components.ToList())
				{
					var b = c as Behaviour;
					if (b == null || c.destroyed) continue;
					if (now) Wake(b);
					else if (b.awoken) Send(b, "OnDisable");
				}
			}
		}

		internal static void Activate(Object copy)
		{
			GameObject go = copy is GameObject ? (GameObject)copy : ((Component)copy).gameObject;
			foreach (GameObject g in Tree(go).ToList())
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToList()) Wake(c);
		}

		/// <summary>Clones a whole hierarchy; references inside it point into the clone.</summary>
		internal static Object Clone(Object original, bool deferWake = false)
		{
			GameObject srcRoot = original is GameObject ? (GameObject)original : (original as Component)?.gameObject;
			var map = new Dictionary<Object, Object>();
			var copies = new List<GameObject>();
			GameObject root = CloneTree(srcRoot, null, map, copies);
			root.name = srcRoot.name + "(Clone)";
			root.transform.localPosition = srcRoot.transform.position;
			root.transform.localRotation = srcRoot.transform.rotation;
			root.transform.localScale = srcRoot.transform.localScale;
			foreach (var pair in map)
			{
				if (pair.Key is Transform || !(pair.Key is Component)) continue;
				// This stub copies every instance field declared below Component, private and
				// non-serialized ones too, unlike Unity's Instantiate, which copies only
				// serialized fields.
				for (Type t = pair.Key.GetType(); t != null && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
			}
			if (!deferWake) Activate(root);
			return original is GameObject ? root : map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<GameObject> copies)
		{
			var copy = new GameObject(src.name) { tag = src.tag, layer = src.layer, activeSelfFlag = src.activeSelfFlag };
			map[src] = copy;
			map[src.transform] = copy.transform;
			copy.transform.parentTransform = parent;
			if (parent != null) parent.children.Add(copy.transform);
			copy.transform.localPosition = src.transform.localPosition;
			copy.transform.localRotation = src.transform.localRotation;
			copy.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components.Skip(1))
			{
				var cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.gameObject = copy;
				copy.components.Add(cc);
				map[c] = cc;
			}
			copies.Add(copy);
			foreach (Transform child in src.transform) CloneTree(child.gameObject, copy.transform, map, copies);
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			var o = value as Object;
			if (!ReferenceEquals(o, null)) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			var arr = value as Array;
			if (arr != null)
			{
				var copy = (Array)arr.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			var list = value as IList;
			if (list != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}

		/// <summary>Destroys obj at the end of the first frame at least delay seconds from now.</summary>
		internal static void Destroy(Object obj, float delay = 0f)
		{
			if (ReferenceEquals(obj, null)) return;
			obj.destroyPending = true;
			obj.destroyTime = Time.time + delay;
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			var go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToList())
						if (c is Behaviour && ((Behaviour)c).awoken) Send(c, "OnDisable");
				foreach (Component c in go.components.ToList())
				{
					if (c is Behaviour && ((Behaviour)c).awoken) Send(c, "OnDestroy");
					c.destroyed = true;
				}
				if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
				go.destroyed = true;
				all.Remove(go);
				return;
			}
			var comp = obj as Component;
			if (comp != null)
			{
				// This stub ignores a Transform passed to Destroy without a message, while Unity
				// also refuses it but logs an error.
				if (comp is Transform) return;
				if (comp is Behaviour && ((Behaviour)comp).awoken)
				{
					if (comp.gameObject.activeInHierarchy) Send(comp, "OnDisable");
					Send(comp, "OnDestroy");
				}
				comp.destroyed = true;
				comp.gameObject.components.Remove(comp);
				return;
			}
			obj.destroyed = true;
		}

		internal static void FlushDestroyed()
		{
			foreach (GameObject go in all.ToList())
			{
				if (Due(go)) DestroyNow(go);
				else foreach (Component c in go.components.ToList()) if (Due(c)) DestroyNow(c);
			}
		}

		static bool Due(Object obj) { return obj.destroyPending && obj.destroyTime <= Time.time; }

		internal static void Unload()
		{
			foreach (GameObject go in all.ToList())
				if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
		}

		/// <summary>Every live component, in the order they were created.</summary>
		internal static List<Component> Behaviours()
		{
			var list = new List<Component>();
			foreach (GameObject go in all.ToList())
				if (!go.destroyed && !go.isAsset && go.activeInHierarchy)
					foreach (Component c in go.components.ToList())
						if (c is MonoBehaviour && !c.destroyed) list.Add(c);
			return list;
		}

		/// <summary>Makes an object a prefab asset: it leaves the scene, gets no messages and is only a source for Instantiate.</summary>
		public static GameObject MakePrefab(GameObject go)
		{
			foreach (GameObject g in Tree(go).ToList()) { all.Remove(g); g.isAsset = true; }
			return go;
		}

		/// <summary>Destroys every object, those kept with DontDestroyOnLoad too; for a host starting anew.</summary>
		public static void Clear()
		{
			foreach (GameObject go in all.ToList()) if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
			all.Clear();
		}
	}
}
