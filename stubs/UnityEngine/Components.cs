// Stand-in for the Unity components and assets that the scripts in src/ use: blank named assets, audio,
// renderers, animator, camera. Nothing is drawn or heard; each keeps the state the scripts set so it can be read.
// Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture
	{
		/// <summary>
		/// Unity's Texture2D is made from a width and a height; here it is only a name, with no
		/// pixels or size.
		/// </summary>
		public Texture2D(string name) { this.name = name; }
	}
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public int timesPlayed { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop is called, since no clip length is kept, unlike Unity,
		/// where it turns false when a clip that does not loop ends.
		/// </summary>
		public void Play() { isPlaying = true; timesPlayed++; }
		public void Stop() { isPlaying = false; }
	}

	public class Material
	{
		public readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
		public void SetTextureScale(string name, Vector2 value) { scales[name] = value; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		public string sortingLayerName = "Default";
		public int sortingOrder;
		public Bounds bounds { get { return new Bounds(transform.position); } }
	}
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}
	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}
	public class ParticleSystem : Component { }
	public class Canvas : Behaviour { }
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }
	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
	}

	// Keeps the state played and the parameters set, so that they can be read.
	public class Animator : Behaviour
	{
		public string state { get; private set; }
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public IReadOnlyDictionary<string, object> Parameters { get { return parameters; } }
		public void Play(string stateName) { state = stateName; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
		public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) ? (int)v : 0; }
	}

	// An orthographic or perspective camera placed by its transform, mapping screen, viewport and world points.
	public class Camera : Behaviour
	{
		/// <summary>
		/// Starts orthographic, unlike a camera added in Unity, which starts in perspective.
		/// </summary>
		public bool orthographic = true;
		public float orthographicSize = 5;
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				foreach (GameObject o in Host.Live())
					if (o.tag == "MainCamera" && o.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}

		float aspect { get { return (float)Screen.width / Screen.height; } }
		float halfHeight(float depth)
		{
			return orthographic ? orthographicSize : depth * (float)Math.Tan(fieldOfView * Math.PI / 360);
		}

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float h = halfHeight(v.z);
			Vector3 local = new Vector3((v.x * 2 - 1) * h * aspect, (v.y * 2 - 1) * h, v.z);
			return transform.position + transform.rotation * local;
		}
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = halfHeight(local.z);
			return new Vector3(local.x / (h * aspect) / 2 + 0.5f, local.y / h / 2 + 0.5f, local.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z));
		}
		public Ray ScreenPointToRay(Vector3 s)
		{
			// The ray starts on the camera's own plane (orthographic) or at its position
			// (perspective), not on the near clip plane as in Unity.
			if (orthographic) return new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, 0)), transform.rotation * Vector3.forward);
			Vector3 far = ScreenToWorldPoint(new Vector3(s.x, s.y, 1));
			return new Ray(transform.position, far - transform.position);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Application.LoadLevel(sceneName); }
	}
}

namespace UnityEngine.UI
{
	// Only the namespace: src/ names UnityEngine.UI but uses none of its types.
	public static class UINamespace { }
}
