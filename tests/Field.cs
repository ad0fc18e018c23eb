// What the tests share: an empty scene before each test, run one test at a time (the engine's scene is static).
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class Field
{
	protected Field ()
	{
		EngineLoop.Reset ();
		Random.InitState (1);
	}

	protected static void Run (float seconds) => EngineLoop.Run (seconds);

	protected static void Press (string keyOrButton)
	{
		Input.Press (keyOrButton);
		EngineLoop.RunFrame (1f / 60f);
	}
}
