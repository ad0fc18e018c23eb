// What the tests share: an empty scene before each test (the stand-in's scene is static, so one test runs at a time),
// running frames, and the heroes and bosses that a later level's scene holds, built like the example's prefabs.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class Field
{
	protected Field ()
	{
		EngineLoop.Reset ();
		UnityEngine.Random.InitState (1);
	}

	protected static string ActiveScene => SceneManager.GetActiveScene ().name;

	protected static void Run (float seconds) => EngineLoop.Run (seconds);

	protected static void Press (string keyOrButton)
	{
		Input.Press (keyOrButton);
		EngineLoop.RunFrame (1f / 60f);
	}

	protected static void RunUntil (Func<bool> done, float seconds = 10)
	{
		for (int frame = 0; frame < seconds * 60 && !done (); frame++) {
			EngineLoop.RunFrame (1f / 60f);
		}
		Assert.True (done (), "not within " + seconds + " s");
	}

	protected static T Spawn<T> (GameObject prefab, float x)
	{
		return UnityEngine.Object.Instantiate (prefab, new Vector3 (x, Prefabs.GroundY, 0), Quaternion.identity).GetComponent<T> ();
	}

	protected static MonoBehaviour Hero (string tag, float x)
	{
		GameObject unit = Prefabs.Unit (tag, tag, x);
		switch (tag) {
		case "Aurel":
			var aurel = unit.AddComponent<Aurel> ();
			aurel.arrow = Prefabs.Projectile<AurelArrow> ("AurelArrow");
			aurel.shootPoint = Prefabs.Child (unit, "ShootPoint", 1).transform;
			Prefabs.TriggerChild<AurelAttTr> (unit, "Range", 32);
			return aurel;
		case "Heike":
			var heike = unit.AddComponent<Heike> ();
			heike.arrow = Prefabs.Projectile<HeikeArrow> ("HeikeArrow");
			heike.shootPoint = Prefabs.Child (unit, "ShootPoint", 1).transform;
			Prefabs.TriggerChild<HeikeAttTr> (unit, "Range", 28);
			return heike;
		case "Reima":
			var reima = unit.AddComponent<Reima> ();
			reima.attackTrigger = Prefabs.Box (unit, 4, 2, true);
			return reima;
		default:
			var esdras = unit.AddComponent<Esdras> ();
			esdras.attackTrigger = Prefabs.Box (unit, 14, 4, true);
			esdras.attackTrigger.enabled = false;
			return esdras;
		}
	}

	// A boss with its spots at the given x; it charges with a trigger box, or shoots from a point on its left.
	protected static MonoBehaviour Boss (string tag, float x, params float[] spotXs)
	{
		GameObject unit = Prefabs.Unit (tag, tag, x);
		unit.AddComponent<Rigidbody2D> ();
		Transform[] spots = spotXs.Select (spotX => new GameObject ("Spot").transform).ToArray ();
		for (int i = 0; i < spots.Length; i++) {
			spots [i].position = new Vector3 (spotXs [i], Prefabs.GroundY, 0);
		}
		switch (tag) {
		case "Delmos":
			var delmos = unit.AddComponent<delmosScript> ();
			delmos.spots = spots;
			delmos.attackTrigger = Prefabs.Box (unit, 2, 2, true);
			return delmos;
		case "Merak":
			var merak = unit.AddComponent<merakscript> ();
			merak.spots = spots;
			merak.attackTrigger = Prefabs.Box (unit, 2, 2, true);
			return merak;
		case "Cato":
			var cato = unit.AddComponent<Cato> ();
			cato.spots = spots;
			cato.attackTrigger = Prefabs.Box (unit, 2, 2, true);
			return cato;
		case "Juran":
			var juran = unit.AddComponent<juranScript> ();
			juran.spots = spots;
			juran.speed = 0.2f;
			juran.spawnPoint = Prefabs.Child (unit, "SpawnPoint", -1.5f).transform;
			juran.projectile = Prefabs.Projectile<bullet> ("bullet");
			return juran;
		default:
			var orvar = unit.AddComponent<OrvarScript> ();
			orvar.spots = spots;
			orvar.speed = 0.2f;
			orvar.spawnPoint = Prefabs.Child (unit, "SpawnPoint", -1.5f).transform;
			orvar.projectile = Prefabs.Projectile<lightning> ("lightning");
			return orvar;
		}
	}

	// A script of the given type on a new object, with a sprite on each GameObject field and a Text for its lines.
	protected static MonoBehaviour Cutscene (Type type)
	{
		var script = (MonoBehaviour) typeof (GameObject).GetMethod ("AddComponent").MakeGenericMethod (type).Invoke (new GameObject (type.Name), null);
		foreach (var field in type.GetFields ()) {
			if (field.FieldType == typeof (GameObject)) {
				var sprite = new GameObject (field.Name);
				sprite.AddComponent<SpriteRenderer> ();
				field.SetValue (script, sprite);
			} else if (field.FieldType == typeof (UnityEngine.UI.Text)) {
				field.SetValue (script, new GameObject ("Text").AddComponent<UnityEngine.UI.Text> ());
			}
		}
		return script;
	}
}
