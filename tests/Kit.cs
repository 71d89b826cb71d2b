using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds scenes from the real scripts with blank art, as the game's scenes join them, on a fresh stand-in player.
public abstract class Kit
{
	/// <summary>
	/// Every test starts from a reset host seeded with 7, so random choices repeat from run to run.
	/// Tests share that static host, which is why parallel runs are turned off for the assembly.
	/// </summary>
	protected Kit() { Host.Reset(); Host.Seed(7); }

	// Makes the scene and loads it, as the player does for the first scene.
	protected static void Open(string scene, Action build) { Host.Scene(scene, build); Host.Load(scene); }

	protected static GameObject Make(string name, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	// Adds a script or engine part; blank images, sprites and clips named after their fields fill what is unset.
	protected static T Add<T>(GameObject g, bool enabled = true) where T : Component, new()
	{
		T c = g.AddComponent<T>();
		// Only public instance fields that are still null get filled, so values the script sets
		// itself stay. The asset's name is the field's name, which lets Drawn("field") check what
		// was shown.
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
			if (f.GetValue(c) == null)
			{
				if (f.FieldType == typeof(Texture2D)) f.SetValue(c, new Texture2D(f.Name));
				else if (f.FieldType == typeof(Sprite)) f.SetValue(c, new Sprite(f.Name));
				else if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip(f.Name));
			}
		// Only Behaviours have an enabled flag; other parts ignore the argument.
		if (c is Behaviour b) b.enabled = enabled;
		return c;
	}

	// A 2D box that touches hit.
	protected static BoxCollider2D Box(GameObject g, float size)
	{
		BoxCollider2D box = Add<BoxCollider2D>(g);
		box.size = new Vector2(size, size);
		return box;
	}

	// The main camera: orthographic (2D scenes) or perspective (3D scenes).
	protected static Camera MainCamera(bool orthographic = true, float size = 100)
	{
		// At z -10 the camera sits in front of sprites placed at z 0.
		GameObject g = Make("Main Camera", 0, 0, -10);
		g.tag = "MainCamera";
		Camera c = Add<Camera>(g);
		c.orthographic = orthographic;
		// Half the view height in world units: with 100, taps at ±60 still land on screen.
		c.orthographicSize = size;
		return c;
	}

	// Something with its own sound (stars, loading...), active or not.
	protected static GameObject Sounding(string name, bool active = true)
	{
		GameObject g = Make(name);
		Add<AudioSource>(g);
		g.SetActive(active);
		return g;
	}

	protected static void TapAt(Vector3 world) { Host.Tap(Host.ScreenOf(world)); }

	// A finger put down, moved in steps and lifted, as a second finger while the first is held at the screen's corner.
	protected static void SecondFingerDrag(Vector2 from, Vector2 to, int steps = 10) { Gesture(from, to, steps, true, TouchPhase.Ended); }
	protected static void SecondFingerTap(Vector3 world) { Vector2 at = Host.ScreenOf(world); Gesture(at, at, 0, true, TouchPhase.Ended); }
	// A drag that the system cancels instead of ending.
	protected static void CancelledDrag(Vector2 from, Vector2 to) { Gesture(from, to, 10, false, TouchPhase.Canceled); }

	static void Gesture(Vector2 from, Vector2 to, int steps, bool second, TouchPhase end)
	{
		// This finger never moves. In a second-finger gesture it stays first in the touch list,
		// and the moving finger has id 1.
		Touch held = new Touch { position = new Vector2(1, 1), phase = TouchPhase.Stationary };
		Action<Vector2, Vector2, TouchPhase> frame = (p, d, phase) =>
		{
			Touch t = new Touch { fingerId = second ? 1 : 0, position = p, deltaPosition = d, deltaTime = Host.Step, phase = phase };
			Host.Frame(second ? new[] { held, t } : new[] { t });
		};
		frame(from, Vector2.zero, TouchPhase.Began);
		// From (0,0) to (100,0) in 10 steps, each Moved frame goes (10,0). With 0 steps (a tap)
		// the step is not finite, but the loop never runs, so only Began and the end frame are
		// sent.
		Vector2 d = (to - from) * (1f / steps);
		for (int i = 1; i <= steps; i++) frame(from + d * i, d, TouchPhase.Moved);
		frame(to, Vector2.zero, end);
	}

	protected static bool Drawn(string content) { return Host.Drawn.Any(c => c.Content == content); }
	protected static string Scene { get { return Application.loadedLevelName; } }

	// Frames until the condition holds (at most the seconds given); the seconds it took.
	protected static float Until(Func<bool> condition, float seconds = 30)
	{
		float start = Time.time;
		while (!condition() && Time.time - start < seconds) Host.Frame();
		// The condition is checked again after the loop, so running out of time fails the test
		// with the limit in the message.
		Assert.True(condition(), "not reached in " + seconds + " s");
		return Time.time - start;
	}
}

