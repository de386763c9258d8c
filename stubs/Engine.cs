// Stand-in of the Unity engine (UnityEngine): objects, components, scenes and the frame loop, with
// only the members that the scripts in src/ call. Host is the stand-in's own class for the host
// program: it registers scene builders, loads the first scene, runs frames and presses keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null.
		static bool Dead(Object o) => o is null || o.destroyed;
		public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object u ? this == u : o is null && destroyed;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		// A whole object is destroyed at the end of the frame, an asset such as a texture at once; null is ignored.
		public static void Destroy(Object obj)
		{
			if (obj is GameObject o) Host.doomed.Add(o);
			else if (obj != null) obj.destroyed = true;
		}
		public static GameObject Instantiate(GameObject original) => Host.Clone(original);
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public T GetComponent<T>() => go.GetComponent<T>();
		internal virtual Component Copy() => (Component)MemberwiseClone();
		public override string ToString() => go?.name;

		// Calls the message method of that name, private too, as Unity does.
		internal void Send(string message)
		{
			var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (method != null) Host.Call(() => method.Invoke(this, null));
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		// As in Unity, a destroyed component's enabled can't be read or set.
		public bool enabled {
			get => Live()._enabled;
			set => Live()._enabled = value;
		}
		Behaviour Live() => destroyed ? throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.") : this;
	}

	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) => Host.Step(this, routine);
		public void StopAllCoroutines() => Host.waiting.RemoveAll(w => ReferenceEquals(w.owner, this));
		public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));
		public void CancelInvoke(string methodName) => Host.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
	}

	public class Transform : Component
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position {
			get => _parent == null ? localPosition : _parent.position + localPosition;
			set => localPosition = _parent == null ? value : value - _parent.position;
		}
		// Setting the parent keeps the world position.
		public Transform parent {
			get => _parent;
			set {
				var world = position;
				_parent?.children.Remove(this);
				_parent = value;
				value?.children.Add(this);
				position = world;
			}
		}
		public void Translate(Vector3 translation) => localPosition += translation;
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100, 100);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal readonly bool inScene;
		internal bool visible;

		// A RectTransform among the types makes a UI object, as in Unity.
		public GameObject(string name, params Type[] components) : this(name, true, components) { }
		internal GameObject(string name, bool inScene, Type[] types)
		{
			this.name = name;
			this.inScene = inScene;
			transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.go = this;
			if (inScene) Host.objects.Add(this);
			foreach (var type in types.Where(t => t != typeof(RectTransform))) AddComponent(type);
		}

		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Component[] Components => components.ToArray();

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value) Wake();
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.go = this;
			components.Add(component);
			Wake();
			return component;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

		// Awake runs once a component's object is in the scene and active, not while a scene is built.
		internal void Wake()
		{
			if (!inScene || Host.building || !activeInHierarchy || destroyed) return;
			foreach (var c in components.Where(c => !c.awoken).ToList()) {
				c.awoken = true;
				c.Send("Awake");
			}
			foreach (var child in transform.children.ToList()) child.gameObject.Wake();
		}
	}

	public static class Host
	{
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> waiting = new List<(MonoBehaviour, IEnumerator)>();
		static readonly List<(float due, Action action)> later = new List<(float, Action)>();
		internal static string next;
		internal static bool building;
		internal static KeyCode pressed;

		public static IEnumerable<GameObject> Objects => objects.ToList();

		// A prefab: a GameObject kept outside the scene, which gets no Awake, Start or Update.
		public static GameObject Prefab(string name, params Type[] components) => new GameObject(name, false, components);

		public static void Load(string scene)
		{
			Application.LoadLevel(scene);
			EndFrame();
		}
		public static void Run(float seconds, float step = 0.02f)
		{
			for (float t = 0; t < seconds - 0.0001f; t += step) Frame(step);
		}
		public static void Press(KeyCode key, float step = 0.02f)
		{
			pressed = key;
			Frame(step);
		}

		// What a device or service answers reaches the scripts on a later frame, after a delay if given.
		internal static void Later(Action action, float delay = 0) => later.Add((Time.time + delay, action));

		// An exception in a script is logged and the frame goes on, as in Unity.
		internal static void Call(Action action)
		{
			try {
				action();
			} catch (Exception e) {
				Debug.LogException(e is TargetInvocationException t ? t.InnerException : e);
			}
		}

		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			bool more = false;
			if (!owner.destroyed) Call(() => more = routine.MoveNext());
			if (more) waiting.Add((owner, routine));
		}

		static void Resume(Func<object, bool> ready)
		{
			foreach (var w in waiting.ToList()) {
				if (ready(w.routine.Current)) {
					waiting.Remove(w);
					Step(w.owner, w.routine);
				}
			}
		}

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (var l in later.Where(l => l.due < Time.time).ToList()) {
				later.Remove(l);
				Call(l.action);
			}
			foreach (var c in objects.SelectMany(o => o.components).ToList()) {
				if (c.destroyed || !c.awoken || !c.go.activeInHierarchy || c is Behaviour b && !b.enabled) continue;
				if (!c.started) {
					c.started = true;
					c.Send("Start");
				}
				c.Send("Update");
			}
			foreach (var i in invokes.Where(i => i.due <= Time.time).ToList()) {
				invokes.Remove(i);
				i.owner.Send(i.method);
			}
			// The frame waits for a fetch, so that its time counts as one frame.
			Resume(w => w == null || w is WWW www && www.Finish());
			var camera = Camera.main;
			foreach (var o in objects.ToList()) {
				bool visible = camera != null && o.activeInHierarchy && camera.Sees(o.transform.position);
				if (visible == o.visible || o.destroyed) continue;
				o.visible = visible;
				foreach (var c in o.components.ToList()) c.Send(visible ? "OnBecameVisible" : "OnBecameInvisible");
			}
			EndFrame();
		}

		static void EndFrame()
		{
			Resume(w => w is WaitForEndOfFrame);
			foreach (var o in doomed.ToList()) {
				o.transform.parent?.children.Remove(o.transform);
				Kill(o);
			}
			doomed.Clear();
			pressed = KeyCode.None;
			if (next == null) return;
			var scene = next;
			next = null;
			objects.ToList().ForEach(Kill);
			Application.loadedLevelName = scene;
			Debug.Log("Loaded scene " + scene);
			building = true;
			try {
				scenes[scene]();
			} finally {
				building = false;
			}
			objects.ToList().ForEach(o => o.Wake());
		}

		static void Kill(GameObject o)
		{
			if (o.destroyed) return;
			o.destroyed = o.transform.destroyed = true;
			objects.Remove(o);
			o.components.ForEach(c => c.destroyed = true);
			invokes.RemoveAll(i => ReferenceEquals(i.owner.go, o));
			waiting.RemoveAll(w => ReferenceEquals(w.owner.go, o));
			o.transform.children.ForEach(t => Kill(t.gameObject));
		}

		// A copy of the object and its children, references inside the copied hierarchy pointed at the copies.
		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			bool wasBuilding = building;
			building = true;
			var copy = Copy(original, null, original.name + "(Clone)", map);
			building = wasBuilding;
			foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform))) {
				for (var type = c.GetType(); type != typeof(Component); type = type.BaseType) {
					foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
					}
				}
			}
			copy.Wake();
			return copy;
		}

		static GameObject Copy(GameObject o, Transform parent, string name, Dictionary<Object, Object> map)
		{
			var c = new GameObject(name, true, o.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes) { tag = o.tag };
			c.SetActive(o.activeSelf);
			c.transform.parent = parent;
			c.transform.localPosition = o.transform.localPosition;
			c.transform.localScale = o.transform.localScale;
			if (o.transform is RectTransform r) ((RectTransform)c.transform).sizeDelta = r.sizeDelta;
			map[o] = c;
			map[o.transform] = c.transform;
			foreach (var component in o.components) {
				var k = component.Copy();
				k.go = c;
				k.awoken = k.started = false;
				c.components.Add(k);
				map[component] = k;
			}
			foreach (var child in o.transform.children) Copy(child.gameObject, c.transform, child.gameObject.name, map);
			return c;
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		// The named scene is built at the end of the frame; a name with no builder is an error, as in Unity.
		public static void LoadLevel(string name)
		{
			if (Host.scenes.ContainsKey(name)) Host.next = name;
			else Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
		}
		public static void Quit() => Debug.Log("Application.Quit");
		public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public enum KeyCode { None, Escape = 27 }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Host.pressed == key;
	}

	public class WaitForEndOfFrame { }

	public class SerializeField : Attribute { }
}
