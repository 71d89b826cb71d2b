// Stand-in for the host side of Unity's player: the frame loop, scenes, prefabs, input and the record of what
// the GUI drew. Tests and example/ drive the scripts of src/ through it. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct GuiCall
	{
		public string Kind;
		public Rect Rect;
		public string Content;
		public override string ToString() { return Kind + " " + Rect + " " + Content; }
	}

	public static class Host
	{
		public const float Step = 0.02f;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(Object target, float at)> destroyQueue = new List<(Object, float)>();
		internal static bool makingPrefab, building;
		static readonly List<Component> toAwake = new List<Component>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string pendingLoad;

		public static bool QuitRequested;
		public static List<GuiCall> Drawn = new List<GuiCall>();
		internal static Touch[] touches = new Touch[0];
		internal static KeyCode? key;
		internal static Vector2? click;

		// Forgets every object, scene, setting and record: a fresh player.
		public static void Reset()
		{
			foreach (GameObject o in objects) Kill(o);
			objects.Clear(); destroyQueue.Clear(); toAwake.Clear(); scenes.Clear(); Drawn.Clear();
			pendingLoad = null; QuitRequested = false; makingPrefab = building = false;
			touches = new Touch[0]; key = null; click = null;
			Time.time = Time.levelStart = 0; Time.deltaTime = Step;
			Screen.width = 1280; Screen.height = 720;
			Application.loadedLevelName = ""; AudioListener.pause = false;
			PlayerPrefs.values.Clear(); Social.Reset(); GoogleMobileAds.Api.InterstitialAd.Shown = 0; GUI.depth = 0; GUI.skin = null;
			Physics2D.touching.Clear();
		}

		public static void Seed(int seed) { Random.generator = new System.Random(seed); }

		// Says how the scene of this name is made; without it the scene loads empty.
		public static void Scene(string name, Action build) { scenes[name] = build; }

		// Makes an object that is neither updated nor found: Instantiate copies it.
		public static GameObject Prefab(string name, Action<GameObject> build = null)
		{
			makingPrefab = true;
			try { GameObject g = new GameObject(name); build?.Invoke(g); return g; }
			finally { makingPrefab = false; }
		}

		public static bool HasScene(string name) { return scenes.ContainsKey(name); }

		// Loads a scene at once (as the player does for the first scene).
		public static void Load(string name)
		{
			foreach (GameObject o in objects.ToList())
				if (!o.kept && !(o.transform.parent != null && o.transform.parent.gameObject.kept)) Kill(o);
			objects.RemoveAll(o => o.destroyed);
			Application.loadedLevelName = name;
			Time.levelStart = Time.time;
			Build(scenes.TryGetValue(name, out Action build) ? build : null);
			int index = scenes.Keys.ToList().IndexOf(name);
			foreach (MonoBehaviour b in Behaviours()) b.Send("OnLevelWasLoaded", index);
		}

		// Runs code that makes objects; their scripts awake once it is done, as a loaded scene's do.
		internal static void Build(Action build)
		{
			building = true;
			try { build?.Invoke(); }
			finally { building = false; }
			foreach (Component c in toAwake.ToList()) if (c.gameObject.activeInHierarchy) Awake(c);
			toAwake.Clear();
		}

		// One frame of the fixed time step with the input given.
		public static void Frame(Touch[] frameTouches = null, KeyCode? frameKey = null, Vector2? guiClick = null)
		{
			touches = frameTouches ?? new Touch[0]; key = frameKey; click = guiClick;
			Time.deltaTime = Step;
			Time.time += Step;
			List<MonoBehaviour> live = Behaviours().ToList();
			foreach (MonoBehaviour b in live)
				if (Runs(b) && !b.started) { b.started = true; b.Send("Start", null); }
			foreach (MonoBehaviour b in live) if (Runs(b) && b.started) b.Send("FixedUpdate", null);
			Physics2D.Simulate();
			Physics.Simulate();
			foreach (MonoBehaviour b in live) if (Runs(b) && b.started) b.Send("Update", null);
			foreach (MonoBehaviour b in live) if (b && b.gameObject.activeInHierarchy) Resume(b);
			DrawGui(live);
			Social.Answer();
			foreach (var d in destroyQueue.Where(d => d.at <= Time.time + 1e-4f).ToList())
			{
				destroyQueue.Remove(d);
				if (d.target is GameObject g) Kill(g);
				else if (d.target is Component c && c) { c.destroyed = true; c.gameObject.components.Remove(c); }
			}
			objects.RemoveAll(o => o.destroyed);
			touches = new Touch[0]; key = null; click = null;
			if (pendingLoad != null) { string n = pendingLoad; pendingLoad = null; Load(n); }
		}

		// Frames for this many seconds.
		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds - 1e-4f; t += Step) Frame();
		}

		// A touch at a screen point (origin bottom-left): Began with a GUI click there, then Ended.
		public static void Tap(float x, float y)
		{
			Vector2 p = new Vector2(x, y);
			Frame(new[] { new Touch { position = p, phase = TouchPhase.Began } }, null, new Vector2(x, Screen.height - y));
			Frame(new[] { new Touch { position = p, phase = TouchPhase.Ended } });
		}
		public static void Tap(Vector2 p) { Tap(p.x, p.y); }

		// A finger put down at from, moved to to in steps, then lifted.
		public static void Drag(Vector2 from, Vector2 to, int steps = 10)
		{
			Frame(new[] { new Touch { position = from, phase = TouchPhase.Began } });
			Vector2 d = (to - from) * (1f / steps);
			for (int i = 1; i <= steps; i++)
				Frame(new[] { new Touch { position = from + d * i, deltaPosition = d, deltaTime = Step, phase = TouchPhase.Moved } });
			Frame(new[] { new Touch { position = to, phase = TouchPhase.Ended } });
		}

		public static void Key(KeyCode k) { Frame(null, k); }

		// Taps the centre of the button last drawn with this image or text.
		public static void Press(string content)
		{
			GuiCall b = Drawn.Last(c => c.Kind == "Button" && c.Content == content);
			Tap(b.Rect.center.x, Screen.height - b.Rect.center.y);
		}

		// The screen point (origin bottom-left) where the main camera shows a world point.
		public static Vector2 ScreenOf(Vector3 world)
		{
			Vector3 v = Camera.main.WorldToViewportPoint(world);
			return new Vector2(v.x * Screen.width, v.y * Screen.height);
		}

		// Sends a message by name to every script on the object (as Unity's animation events do).
		public static void Send(GameObject target, string message, object arg = null)
		{
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList()) b.Send(message, arg);
		}

		// The active objects of the scene (and those kept across loads).
		public static IEnumerable<GameObject> Live() { return objects.ToList().Where(o => o.activeInHierarchy); }
		static IEnumerable<MonoBehaviour> Behaviours() { return Live().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()); }
		static bool Runs(MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

		internal static void Awake(Component c)
		{
			if (building || makingPrefab) { toAwake.Add(c); return; }
			if (c is MonoBehaviour b && !b.awoken) { b.awoken = true; b.Send("Awake", null); }
		}
		internal static void AwakeTree(GameObject g)
		{
			foreach (MonoBehaviour b in g.GetComponentsInChildren<MonoBehaviour>()) Awake(b);
		}

		static void Kill(GameObject g)
		{
			foreach (Transform child in g.transform.children.ToList()) Kill(child.gameObject);
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>()) b.coroutines.Clear();
		}

		// Runs a coroutine up to its next yield.
		internal static void Advance(MonoBehaviour owner, IEnumerator routine)
		{
			if (!routine.MoveNext()) return;
			float at = routine.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time + Step / 2;
			owner.coroutines.Add((routine, at));
		}
		static void Resume(MonoBehaviour b)
		{
			foreach (var c in b.coroutines.ToList())
			{
				if (c.resumeAt > Time.time + 1e-4f || !b.coroutines.Remove(c)) continue;
				if (b) Advance(b, c.routine);
			}
		}

		static void DrawGui(List<MonoBehaviour> live)
		{
			List<MonoBehaviour> drawing = live.Where(b => Runs(b) && b.started).ToList();
			GUI.target = null;
			if (click.HasValue)
			{
				GUI.Pass(drawing, null);
				int hit = Enumerable.Range(0, Drawn.Count).Where(i => Drawn[i].Kind == "Button" && Drawn[i].Rect.Contains(click.Value))
					.OrderBy(i => GUI.depths[i]).DefaultIfEmpty(-1).First();
				if (hit >= 0) GUI.target = GUI.owners[hit];
			}
			GUI.Pass(drawing, GUI.target);
		}

		// Copies a prefab or scene object with its children and scripts.
		internal static GameObject Copy(GameObject original, Vector3? position, Quaternion? rotation)
		{
			Dictionary<object, object> map = new Dictionary<object, object>();
			bool wasBuilding = building;
			building = true;
			GameObject copy;
			try
			{
				copy = CopyTree(original, null, map);
				foreach (var pair in map.ToList())
					if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			}
			finally { building = wasBuilding; }
			copy.name = original.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			if (!wasBuilding) Build(null);
			return copy;
		}
		static GameObject CopyTree(GameObject from, Transform parent, Dictionary<object, object> map)
		{
			GameObject to = new GameObject(from.name, true) { tag = from.tag, layer = from.layer, activeField = from.activeField };
			map[from] = to; map[from.transform] = to.transform;
			to.transform.localPosition = from.transform.localPosition;
			to.transform.localRotation = from.transform.localRotation;
			to.transform.localScale = from.transform.localScale;
			if (parent != null) to.transform.parent = parent;
			to.transform.localPosition = from.transform.localPosition;
			foreach (Component c in from.components.Where(c => !(c is Transform))) map[c] = to.AddComponent(c.GetType());
			foreach (Transform child in from.transform.children) CopyTree(child.gameObject, to.transform, map);
			return to;
		}
		// Scripts keep their public fields; engine parts keep all their settings.
		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			bool engine = from.GetType().Assembly == typeof(Host).Assembly;
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!(f.IsPublic || engine) || f.Name == "awoken" || f.Name == "started" || f.Name == "coroutines" || f.Name == "gameObjectField") continue;
					object v = f.GetValue(from);
					if (v != null && map.TryGetValue(v, out object mapped)) v = mapped;
					f.SetValue(to, v);
				}
		}
	}
}
