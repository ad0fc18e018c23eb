// The host's part of the engine: one battlefield of the tutorial road, played on the Unity stand-in until the
// player reaches the level exit.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
	static void Main ()
	{
		const int framesPerSecond = 60;
		// A fixed seed gives the same Random values on each run, so the printed report repeats.
		UnityEngine.Random.InitState (7);
		SceneManager.LoadScene ("Scenes/TutorialRoad");
		Prefabs.Ground ();
		GameObject player = Prefabs.Player (-40);
		Prefabs.AllySpawner (-45);
		Prefabs.EnemySpawner (20, player);
		Prefabs.MainCamera (-35).AddComponent<CameraFollow> ().smoothTimeX = 0.3f;
		Prefabs.Exit<tutRdCut2> (120);
		// The horizontal axis stays at 1 for the whole run, because nothing resets it.
		Input.SetAxis ("Horizontal", 1);

		// The loop runs at most 60 seconds of 60 frames each, and stops early once the active
		// scene is no longer the tutorial road.
		for (int frame = 1; frame <= 60 * framesPerSecond && SceneManager.GetActiveScene ().name == "Scenes/TutorialRoad"; frame++) {
			if (frame % framesPerSecond == 0) {
				// The key is pressed on every 60th frame, once a second, before that frame runs.
				Input.Press ("l");
			}
			EngineLoop.RunFrame (1f / framesPerSecond);
			if (frame % framesPerSecond == 0) {
				var movement = player.GetComponent<PlayerMovementScript> ();
				Console.WriteLine ($"{frame / framesPerSecond,3} s: player x {player.transform.position.x,6:F1} health {movement.currentHealth,5:F1}, allies {Prefabs.Standing (Prefabs.AllyTags),2}, enemies {Prefabs.Standing (Prefabs.EnemyTags),2}");
			}
		}
		Console.WriteLine ("The exit asked for " + SceneManager.GetActiveScene ().name);
	}
}
