// Builds, in code, what a level scene and its prefabs hold, from the game's own scripts.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Prefabs
{
	/// <summary>
	/// Units, spawners and the exit stand at this height. The ground's centre is 1.1 lower, and 1.1
	/// * 2 = 2.2 is less than 2 + 1, so a unit's 2-high body box and the 1-high ground box overlap.
	/// </summary>
	public const float GroundY = -4.5f;

	/// <summary>
	/// Every factory below gives its soldier one of these tags, and Standing counts by them, so
	/// renaming a tag in one place means renaming it in the other.
	/// </summary>
	public static readonly string[] AllyTags = { "SwordA", "ArcherA", "WizardA", "PriestA" };
	public static readonly string[] EnemyTags = { "SwordE", "ArcherE", "WizardE", "PriestE" };

	// How many soldiers with these tags stand on the field.
	public static int Standing (string[] tags) => tags.Sum (tag => GameObject.FindGameObjectsWithTag (tag).Length);

	// An object in the scene with a solid body box of 1 x 2.
	public static GameObject Unit (string name, string tag, float x)
	{
		var unit = new GameObject (name) { tag = tag };
		unit.transform.position = new Vector3 (x, GroundY, 0);
		Box (unit, 1, 2, false);
		// Added so that GetComponent<Animator> on a unit or its clones finds one instead of null.
		unit.AddComponent<Animator> ();
		return unit;
	}

	public static BoxCollider2D Box (GameObject owner, float width, float height, bool trigger)
	{
		var box = owner.AddComponent<BoxCollider2D> ();
		box.size = new Vector2 (width, height);
		box.isTrigger = trigger;
		return box;
	}

	public static GameObject Child (GameObject parent, string name, float dx)
	{
		var child = new GameObject (name);
		// The parent is set before the position, so the position setter stores dx as the offset
		// from the parent and the child follows it: a parent at x -40 with dx 1.5 puts the child
		// at -38.5.
		child.transform.parent = parent.transform;
		child.transform.position = parent.transform.position + new Vector3 (dx, 0, 0);
		return child;
	}

	// A child holding a trigger box and the script that handles what enters it.
	public static GameObject TriggerChild<T> (GameObject parent, string name, float width) where T : Component, new()
	{
		GameObject child = Child (parent, name, 0);
		child.AddComponent<T> ();
		// The box is 4 high, twice a body, and centred on the parent, since Child gets a dx of 0.
		Box (child, width, 4, true);
		return child;
	}

	public static Slider HealthBar (GameObject unit)
	{
		GameObject bar = Child (unit, "HealthBar", 0);
		// The bar starts inactive, so lookups over live objects, such as FindGameObjectsWithTag,
		// skip it until something calls SetActive(true).
		bar.SetActive (false);
		return bar.AddComponent<Slider> ();
	}

	public static GameObject Prefab (GameObject root)
	{
		// The same root is returned, so a prefab can be built and registered in one expression.
		EngineLoop.MakePrefab (root);
		return root;
	}

	public static GameObject Projectile<T> (string name) where T : Component, new()
	{
		var shot = new GameObject (name);
		shot.AddComponent<T> ();
		// Each call builds a separate prefab. The Rigidbody2D lets the physics step move the shot
		// by its velocity.
		shot.AddComponent<Rigidbody2D> ();
		Box (shot, 0.5f, 0.2f, true);
		return Prefab (shot);
	}

	public static GameObject Ground ()
	{
		var ground = new GameObject ("Ground") { tag = "Ground" };
		ground.transform.position = new Vector3 (0, GroundY - 1.1f, 0);
		// The box is 400 wide around x 0, so it covers -200 to 200.
		Box (ground, 400, 1, false);
		return ground;
	}

	public static GameObject Player (float x)
	{
		GameObject player = Unit ("Player", "Player", x);
		// Unit adds no Rigidbody2D, so the player gets one here and the soldiers built below get
		// none.
		player.AddComponent<Rigidbody2D> ();
		var movement = player.AddComponent<PlayerMovementScript> ();
		movement.slider = HealthBar (player);
		// maxValue must be set before value. Slider clamps value to 0..maxValue, so with the
		// default maxValue of 1 a health of 100 would be stored as 1.
		movement.slider.maxValue = movement.maxHealth;
		movement.slider.value = movement.maxHealth;
		var attack = player.AddComponent<PlayerAttackScript> ();
		attack.attackCD = 0.4f;
		// The child sits 1.5 ahead, so its 2-wide box spans x + 0.5 to x + 2.5 from the player's
		// centre and stays clear of the body box.
		GameObject sword = Child (player, "AttackTrigger", 1.5f);
		sword.AddComponent<AttackTrigger> ();
		attack.attackTrigger = Box (sword, 2, 2, true);
		return player;
	}

	public static GameObject AllySwordsman ()
	{
		GameObject unit = Unit ("SwordA", "SwordA", 0);
		var script = unit.AddComponent<AllySwordsmanScript> ();
		script.slider = HealthBar (unit);
		// The attack box sits on the unit beside its 1x2 body. The physics step skips pairs under
		// the same root, so these two boxes never touch each other.
		script.attackTrigger = Box (unit, 4, 2, true);
		return Prefab (unit);
	}

	public static GameObject AllyArcher ()
	{
		GameObject unit = Unit ("ArcherA", "ArcherA", 0);
		var script = unit.AddComponent<AllyArcherAIScript> ();
		script.slider = HealthBar (unit);
		script.arrow = Projectile<Arrow> ("Arrow");
		// Allies shoot from 1 to the right and enemies from 1 to the left.
		script.shootPoint = Child (unit, "ShootPoint", 1).transform;
		// The range box is 32 wide, so it reaches 16 to each side of the archer.
		TriggerChild<attackTrigger> (unit, "Range", 32);
		return Prefab (unit);
	}

	public static GameObject AllyWizard ()
	{
		GameObject unit = Unit ("WizardA", "WizardA", 0);
		var script = unit.AddComponent<AllyWizardAIScript> ();
		script.slider = HealthBar (unit);
		script.fireball = Projectile<Fireball> ("Fireball");
		script.shootPoint = Child (unit, "ShootPoint", 1).transform;
		TriggerChild<AllyWizAttackTrigger> (unit, "Range", 22);
		return Prefab (unit);
	}

	public static GameObject AllyPriest ()
	{
		GameObject unit = Unit ("PriestA", "PriestA", 0);
		var script = unit.AddComponent<AllyPriestAIScript> ();
		script.slider = HealthBar (unit);
		script.attackTrigger = Box (unit, 14, 4, true);
		// The physics step tests only enabled colliders, so this 14x4 box sends no messages until
		// something enables it.
		script.attackTrigger.enabled = false;
		TriggerChild<PriestAHealTr> (unit, "HealArea", 6).GetComponent<PriestAHealTr> ().allyPriest = script;
		return Prefab (unit);
	}

	public static GameObject EnemySwordsman ()
	{
		GameObject unit = Unit ("SwordE", "SwordE", 0);
		var script = unit.AddComponent<EnemySwordsmanAIScript> ();
		script.slider = HealthBar (unit);
		script.attackTrigger = Box (unit, 4, 2, true);
		return Prefab (unit);
	}

	public static GameObject EnemyArcher ()
	{
		GameObject unit = Unit ("ArcherE", "ArcherE", 0);
		var script = unit.AddComponent<EnemyArcher> ();
		script.slider = HealthBar (unit);
		script.arrow = Projectile<enemyArrow> ("enemyArrow");
		script.shootPoint = Child (unit, "ShootPoint", -1).transform;
		TriggerChild<EnemyArcherAttackTrigger> (unit, "Range", 32);
		return Prefab (unit);
	}

	public static GameObject EnemyWizard ()
	{
		GameObject unit = Unit ("WizardE", "WizardE", 0);
		var script = unit.AddComponent<EnemyWizard> ();
		script.slider = HealthBar (unit);
		script.fireball = Projectile<FireballE> ("FireballE");
		script.shootPoint = Child (unit, "ShootPoint", -1).transform;
		TriggerChild<EnemyWizAtt> (unit, "Range", 22);
		return Prefab (unit);
	}

	public static GameObject EnemyPriest ()
	{
		GameObject unit = Unit ("PriestE", "PriestE", 0);
		var script = unit.AddComponent<EnemyPriest> ();
		script.slider = HealthBar (unit);
		script.attackTrigger = Box (unit, 14, 4, true);
		script.attackTrigger.enabled = false;
		TriggerChild<PriestEAttTr> (unit, "HealArea", 6).GetComponent<PriestEAttTr> ().enemyPriest = script;
		return Prefab (unit);
	}

	public static AllySpawner AllySpawner (float x)
	{
		var spawner = new GameObject ("AllySpawner").AddComponent<AllySpawner> ();
		spawner.transform.position = new Vector3 (x, GroundY, 0);
		// Each spawner builds its own four prefabs, so a second call makes a second set instead of
		// sharing one.
		spawner.swordA = AllySwordsman ();
		spawner.archerA = AllyArcher ();
		spawner.wizA = AllyWizard ();
		spawner.priestA = AllyPriest ();
		return spawner;
	}

	public static EnemySpawner EnemySpawner (float x, GameObject player)
	{
		var spawner = new GameObject ("EnemySpawner").AddComponent<EnemySpawner> ();
		spawner.transform.position = new Vector3 (x, GroundY, 0);
		spawner.player = player;
		spawner.swordE = EnemySwordsman ();
		spawner.archerE = EnemyArcher ();
		spawner.wizE = EnemyWizard ();
		spawner.priestE = EnemyPriest ();
		return spawner;
	}

	public static GameObject MainCamera (float x)
	{
		// Camera.main looks this tag up.
		var camera = new GameObject ("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3 (x, 0, -10);
		camera.AddComponent<Camera> ();
		return camera;
	}

	// A level exit: a solid wall with the script that loads the next scene.
	public static T Exit<T> (float x) where T : Component, new()
	{
		var exit = new GameObject (typeof (T).Name);
		exit.transform.position = new Vector3 (x, GroundY, 0);
		// A solid 1x10 box centred on GroundY spans y -9.5 to 0.5. The object is named after the
		// script type, for example tutRdCut2.
		Box (exit, 1, 10, false);
		return exit.AddComponent<T> ();
	}
}
