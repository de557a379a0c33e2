// Stand-in for the Unity engine (not Unity's code): time, input, camera, application, animation,
// audio and sprites. Nothing is drawn or heard; the values are kept for the host to read.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>The host's frame length times timeScale.</summary>
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
		/// <summary>Unity's default physics step.</summary>
		public static float fixedDeltaTime = 0.02f;
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		/// <summary>Set by the host; one screen unit is one world unit.</summary>
		public static Vector3 mousePosition;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}

	public class Camera : Behaviour
	{
		/// <summary>The Camera on the active object tagged MainCamera.</summary>
		public static Camera main
		{
			get {
				GameObject o = Host.objects.Find(g => g.Live && g.tag == "MainCamera");
				return o == null ? null : o.GetComponent<Camera>();
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		/// <summary>Set once Quit was called, for the host to see.</summary>
		public static bool quitRequested { get; internal set; }

		public static void Quit() { quitRequested = true; }

		/// <summary>The scene's objects are destroyed at the end of the frame; statics stay.</summary>
		public static void LoadLevel(string name) { Host.levelToLoad = name; }
	}

	/// <summary>Keeps the parameters it is given and plays nothing.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public void SetInteger(string name, int value) { values[name] = value; }
		public void SetBool(string name, bool value) { values[name] = value; }
		public int GetInteger(string name) { return values.TryGetValue(name, out object v) ? (int)v : 0; }
		public bool GetBool(string name) { return values.TryGetValue(name, out object v) && (bool)v; }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
