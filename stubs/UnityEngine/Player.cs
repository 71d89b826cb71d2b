// Stand-in for Unity's player services that the scripts in src/ call: Time, Screen, Application, scene loading,
// Input, the immediate-mode GUI (recorded for the host), PlayerPrefs, AudioListener and Debug. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; } = Host.Step;
		public static float time { get; internal set; }
		internal static float levelStart;
		public static float timeSinceLevelLoad { get { return time - levelStart; } }
	}

	public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public static class Screen
	{
		/// <summary>
		/// These sizes are fixed values here, while Unity reports the size of the real screen or
		/// window.
		/// </summary>
		public static int width = 1280, height = 720;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToLandscapeLeft, autorotateToLandscapeRight, autorotateToPortrait, autorotateToPortraitUpsideDown;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static void LoadLevel(string name) { Host.pendingLoad = name; }
		public static void Quit() { Host.QuitRequested = true; }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values are kept only in memory for the process, while Unity's PlayerPrefs are saved and
		/// survive a restart.
		/// </summary>
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return values.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Touch[] touches { get { return Host.touches.ToArray(); } }
		public static int touchCount { get { return Host.touches.Length; } }
		public static Touch GetTouch(int index) { return Host.touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return Host.key == key; }
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
	}

	// Immediate-mode GUI: every call is recorded in Host.Drawn; a click reaches one Button (see Host.DrawGui).
	public static class GUI
	{
		static readonly GUISkin defaultSkin = new GUISkin();
		static GUISkin skinField;
		public static GUISkin skin { get { return skinField ? skinField : defaultSkin; } set { skinField = value; } }
		public static int depth;
		internal static object target;
		internal static List<int> depths = new List<int>();
		internal static List<object> owners = new List<object>();
		static MonoBehaviour current;
		static int index;
		static Vector2 offset;

		internal static void Pass(List<MonoBehaviour> drawing, object clicked)
		{
			Host.Drawn = new List<GuiCall>(); depths.Clear(); owners.Clear();
			target = clicked;
			foreach (MonoBehaviour b in drawing)
			{
				if (!b || !b.enabled || !b.gameObject.activeInHierarchy) continue;
				depth = 0; skinField = null; offset = Vector2.zero; current = b; index = 0;
				b.Send("OnGUI", null);
			}
		}

		static bool Record(string kind, Rect r, string content)
		{
			r = new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height);
			Host.Drawn.Add(new GuiCall { Kind = kind, Rect = r, Content = content });
			depths.Add(depth);
			object me = (current, index++);
			owners.Add(me);
			// Unity reports a click from input events. Here a button returns true only when its
			// behaviour and call order match the target the host picked.
			if (kind != "Button" || target == null || !target.Equals(me)) return false;
			target = null;
			return true;
		}

		public static bool Button(Rect position, Texture2D image) { return Record("Button", position, image ? image.name : ""); }
		public static bool Button(Rect position, string text) { return Record("Button", position, text); }
		public static void Label(Rect position, string text) { Record("Label", position, text); }
		public static void DrawTexture(Rect position, Texture image) { Record("Texture", position, image ? image.name : ""); }

		/// <summary>
		/// Unity's version draws scrollbars and clips its contents. This one records nothing: it
		/// only clamps the position and shifts later calls.
		/// </summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			scrollPosition.x = Mathf.Clamp(scrollPosition.x, 0, Math.Max(0, viewRect.width - position.width));
			scrollPosition.y = Mathf.Clamp(scrollPosition.y, 0, Math.Max(0, viewRect.height - position.height));
			offset = new Vector2(position.x - scrollPosition.x, position.y - scrollPosition.y);
			return scrollPosition;
		}
		public static void EndScrollView() { offset = Vector2.zero; }
	}
}
