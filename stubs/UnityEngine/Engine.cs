// Stand-in for the Unity engine, written for this project (not Unity's code): time, input, animator, renderer,
// camera, application and coroutine types, as the scripts use them. Nothing is drawn or played.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; internal set; }
		public static float fixedDeltaTime => 0.02f;

		internal static void Reset ()
		{
			deltaTime = 0f;
			timeScale = 1f;
			frameCount = 0;
		}
	}

	public enum KeyCode { A, Space }

	// The host sets input for the next frame: keys by KeyCode or name ("l"), buttons by name ("Pause"), axes.
	public static class Input
	{
		static readonly HashSet<string> down = new HashSet<string> ();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();

		public static void Press (string keyOrButton) => down.Add (keyOrButton);
		public static void Press (KeyCode key) => down.Add (Name (key));
		public static void SetAxis (string axis, float value) => axes [axis] = value;

		public static bool GetKeyDown (string name) => down.Contains (name);
		public static bool GetKeyDown (KeyCode key) => down.Contains (Name (key));
		public static bool GetButtonDown (string buttonName) => down.Contains (buttonName);
		public static float GetAxis (string axisName) => axes.TryGetValue (axisName, out float value) ? value : 0f;

		static string Name (KeyCode key) => key.ToString ().ToLowerInvariant ();

		internal static void EndFrame () => down.Clear ();

		internal static void Reset ()
		{
			down.Clear ();
			axes.Clear ();
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		Dictionary<string, float> floats = new Dictionary<string, float> ();

		public void SetBool (string name, bool value) => bools [name] = value;
		public bool GetBool (string name) => bools.TryGetValue (name, out bool value) && value;
		public void SetFloat (string name, float value) => floats [name] = value;
		public float GetFloat (string name) => floats.TryGetValue (name, out float value) ? value : 0f;

		internal override Component Copy ()
		{
			var copy = (Animator) base.Copy ();
			copy.bools = new Dictionary<string, bool> (bools);
			copy.floats = new Dictionary<string, float> (floats);
			return copy;
		}
	}

	public class SpriteRenderer : Component
	{
		public int sortingOrder;
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> ();
	}

	public static class Application
	{
		// Whether the game asked to quit; the host reads it.
		public static bool quitRequested { get; internal set; }

		public static void Quit () => quitRequested = true;
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}
}
