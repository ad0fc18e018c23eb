// Stand-in for the Unity engine, written for this project (not Unity's code): scene loading. Scenes have no content
// here; the scene asked for is recorded, and a name gets its build index in the order it is first asked for.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		static readonly List<string> names = new List<string> ();
		static readonly List<string> requests = new List<string> ();

		// Every scene asked for, in order; the host reads it.
		public static IReadOnlyList<string> loadRequests => requests;

		public static void LoadScene (string sceneName)
		{
			if (!names.Contains (sceneName)) {
				names.Add (sceneName);
			}
			requests.Add (sceneName);
		}

		public static void LoadScene (int sceneBuildIndex)
		{
			if (sceneBuildIndex < 0 || sceneBuildIndex >= names.Count) {
				throw new ArgumentException ("No scene has build index " + sceneBuildIndex);
			}
			requests.Add (names [sceneBuildIndex]);
		}

		public static Scene GetActiveScene ()
		{
			string active = requests.Count > 0 ? requests [requests.Count - 1] : null;
			return new Scene { name = active, buildIndex = names.IndexOf (active) };
		}

		internal static void Reset ()
		{
			names.Clear ();
			requests.Clear ();
		}
	}
}
