// The rules, branches and error paths that the jobs rest on.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RuleTests : Field
{
	[Fact]
	public void DamageDividesByDefenseAndAHealStopsAtMaxHealth ()
	{
		var player = Prefabs.Player (0).GetComponent<PlayerMovementScript> ();
		// The player's defense is 2.5, so 25 / 2.5 = 10 and 150 - 10 = 140.
		player.damage (25);
		Assert.Equal (140, player.currentHealth);
		Assert.Equal (140, player.slider.value);
		// Negative damage heals: -100 / 2.5 = -40 would give 180, which stops at the maximum of
		// 150.
		player.damage (-100);
		Assert.Equal (150, player.currentHealth);
		Assert.Equal (150, player.slider.value);

		var archer = Spawn<AllyArcherAIScript> (Prefabs.AllyArcher (), 0);
		archer.damage (-5);
		Assert.Equal (35, archer.currentHealth);
	}

	[Fact]
	public void PlayerAtZeroHealthIsDeadAndTheActiveSceneLoadsAgain ()
	{
		SceneManager.LoadScene ("Scenes/Quarry");
		var player = Prefabs.Player (0).GetComponent<PlayerMovementScript> ();
		Run (0.1f);
		Assert.False (player.dead);
		// Max health times defense brings health to exactly zero.
		player.damage (150 * 2.5f);
		EngineLoop.RunFrame (1f / 60f);
		Assert.True (player.dead);
		// The first entry is the load from the start of this test, and the second is the reload on
		// death.
		Assert.Equal (new[] { "Scenes/Quarry", "Scenes/Quarry" }, SceneManager.loadRequests);
	}

	[Fact]
	public void SwordAndArrowsPassThroughATriggerCollider ()
	{
		Prefabs.Player (0);
		var enemy = Spawn<EnemySwordsmanAIScript> (Prefabs.EnemySwordsman (), 1.5f);
		// A trigger collider takes no sword hit and does not stop the arrow, so health stays at
		// the full 50 and the arrow survives.
		enemy.GetComponent<BoxCollider2D> ().isTrigger = true;
		GameObject arrow = UnityEngine.Object.Instantiate (Prefabs.Projectile<Arrow> ("Arrow"), enemy.transform.position, Quaternion.identity);
		Run (0.1f);
		Press ("l");
		Run (0.2f);
		Assert.Equal (50, enemy.currentHealth);
		Assert.False (arrow == null);
	}

	[Fact]
	public void PriestHealsAgainEachAttackCooldownWhileTheWoundedStaysInRange ()
	{
		var player = Prefabs.Player (0).GetComponent<PlayerMovementScript> ();
		player.currentHealth = 50;
		var priest = Spawn<AllyPriestAIScript> (Prefabs.AllyPriest (), 4);
		// The first heal lands at once, 50 to 65, and the second comes only after one cooldown, 65
		// to 80.
		Run (priest.attackCD - 0.1f);
		Assert.Equal (65, player.currentHealth);
		Run (0.2f);
		Assert.Equal (80, player.currentHealth);
	}

	[Fact]
	public void PriestsLeaveOneAtFullHealthAlone ()
	{
		var player = Prefabs.Player (0).GetComponent<PlayerMovementScript> ();
		Spawn<AllyPriestAIScript> (Prefabs.AllyPriest (), 2);
		var swordsman = Spawn<EnemySwordsmanAIScript> (Prefabs.EnemySwordsman (), 50);
		Spawn<EnemyPriest> (Prefabs.EnemyPriest (), 52);
		Run (1);
		// 150 and 50 are the full health of the player and the swordsman, so neither priest
		// healed.
		Assert.Equal (150, player.slider.value);
		Assert.Equal (50, swordsman.slider.value);
	}

	[Fact]
	public void ExitIgnoresWhatIsNotThePlayer ()
	{
		Prefabs.Exit<tutRdCut2> (0);
		Spawn<AllySwordsmanScript> (Prefabs.AllySwordsman (), 0);
		Run (0.5f);
		Assert.Empty (SceneManager.loadRequests);
	}

	[Fact]
	public void EnemySpawnerHoldsOffWhileThePlayerIsRightOfItOrTwentyEnemiesStand ()
	{
		GameObject player = Prefabs.Player (10);
		EnemySpawner spawner = Prefabs.EnemySpawner (0, player);
		// With the player at 10, right of the spawner at 0, nothing spawns.
		Run (8);
		Assert.Equal (0, Prefabs.Standing (Prefabs.EnemyTags));

		player.transform.position = new Vector3 (-10, Prefabs.GroundY, 0);
		// Twenty standing enemies hold the spawner off even with the player to its left.
		for (int i = 0; i < 20; i++) {
			Spawn<EnemyPriest> (spawner.priestE, 100);
		}
		Run (8);
		Assert.Equal (20, Prefabs.Standing (Prefabs.EnemyTags));
	}

	[Fact]
	public void AllySpawnerStopsAtNine ()
	{
		AllySpawner spawner = Prefabs.AllySpawner (0);
		// Eight placed allies plus one spawned make nine, and twenty seconds bring no more.
		for (int i = 0; i < 8; i++) {
			Spawn<AllySwordsmanScript> (spawner.swordA, 0);
		}
		Run (20);
		Assert.Equal (9, Prefabs.Standing (Prefabs.AllyTags));
	}

	[Theory]
	[InlineData ("Aurel")]
	[InlineData ("Heike")]
	[InlineData ("Reima")]
	[InlineData ("Esdras")]
	public void HeroAtZeroHealthIsBackAtTheStartWithFullHealth (string tag)
	{
		dynamic hero = Hero (tag, 10);
		Run (0.1f);
		hero.currentHealth = 0f;
		EngineLoop.RunFrame (1f / 60f);
		Assert.Equal (hero.maxHealth, hero.currentHealth);
		Assert.True (new Vector3 (-40, -4.5f, 0) == hero.transform.position);
	}

	[Theory]
	[InlineData ("Delmos", "CutScenes/Cutscene5")]
	[InlineData ("Juran", "Scenes/Faraji")]
	[InlineData ("Merak", "Scenes/Solak")]
	[InlineData ("Cato", "Medelia")]
	[InlineData ("Orvar", "CutScenes/Cutscene10")]
	public void BossFallsToTheSwordAndAsksForItsScene (string tag, string scene)
	{
		Prefabs.Player (-1.5f);
		dynamic boss = Boss (tag, 0, 0, 0, 0, 0, 0);
		// Sets health so that a hit of 30, divided by defense, leaves exactly zero.
		boss.currentHealth = 30 / boss.defense;
		Run (0.1f);
		Assert.Null (ActiveScene);
		Press ("l");
		Run (0.1f);
		Assert.True (boss == null);
		Assert.Equal (scene, ActiveScene);
	}

	[Fact]
	public void SoldierDropsADestroyedTargetAndPicksTheNextNearest ()
	{
		Prefabs.Player (-100);
		var ally = Spawn<AllySwordsmanScript> (Prefabs.AllySwordsman (), 0);
		var near = Spawn<EnemySwordsmanAIScript> (Prefabs.EnemySwordsman (), 10);
		var far = Spawn<EnemySwordsmanAIScript> (Prefabs.EnemySwordsman (), 14);
		Run (0.1f);
		Assert.Same (near.transform, ally.targetEnemy);
		// Zero health destroys the unit, and the ally must fall back to the one at 14.
		near.currentHealth = 0;
		Run (0.1f);
		Assert.True (near == null);
		Assert.Same (far.transform, ally.targetEnemy);
	}

	// A soldier, hero or priest at 0 with two listed units at 10 and 14; one that is not its target goes, and a newcomer
	// that it would pick comes.
	[Theory]
	[InlineData ("AllySwordsman", "EnemySwordsman", 6)]
	[InlineData ("AllyArcher", "EnemySwordsman", 6)]
	[InlineData ("AllyWizard", "EnemySwordsman", 6)]
	[InlineData ("AllyPriest", "AllySwordsman", 200)]
	[InlineData ("Aurel", "EnemySwordsman", 6)]
	[InlineData ("Esdras", "AllySwordsman", 6)]
	[InlineData ("EnemySwordsman", "AllySwordsman", 6)]
	[InlineData ("EnemyArcher", "AllySwordsman", 6)]
	[InlineData ("EnemyWizard", "AllySwordsman", 6)]
	[InlineData ("EnemyPriest", "EnemySwordsman", 200)]
	public void UnitRebuildsItsListWhenAListedUnitOtherThanItsTargetIsDestroyed (string unitName, string othersName, float newcomerX)
	{
		Prefabs.Player (100);
		MonoBehaviour unit = Make (unitName);
		var others = (GameObject) typeof (Prefabs).GetMethod (othersName).Invoke (null, null);
		Transform a = Spawn<Transform> (others, 10), b = Spawn<Transform> (others, 14);
		// Soldiers and heroes keep their pick in targetEnemy, and priests keep it in targetAlly.
		FieldInfo targetField = unit.GetType ().GetField ("targetEnemy") ?? unit.GetType ().GetField ("targetAlly");
		Func<Transform> target = () => (Transform) targetField.GetValue (unit);
		RunUntil (() => target () != null, 2);
		// Destroys whichever of the two is not the current target, so the list must be rebuilt
		// without the target changing.
		UnityEngine.Object.Destroy ((target () == a ? b : a).gameObject);
		// At 6 the newcomer is nearer than either survivor at 10 or 14, so a rebuilt list should
		// make it the pick.
		Transform newcomer = Spawn<Transform> (others, newcomerX);
		RunUntil (() => target () == newcomer, 2);
		Assert.Empty (EngineLoop.Errors);
	}

	[Theory]
	[InlineData ("Reima")]
	[InlineData ("AllySwordsman")]
	[InlineData ("EnemySwordsman")]
	public void SwingEndsWhenItsTargetIsGone (string unitName)
	{
		Prefabs.Player (-100);
		dynamic unit = Make (unitName);
		Transform target = Spawn<Transform> (unitName == "EnemySwordsman" ? Prefabs.AllySwordsman () : Prefabs.EnemySwordsman (), 6);
		RunUntil (() => unit.attacking, 3);
		UnityEngine.Object.Destroy (target.gameObject);
		// Waits one cooldown plus a margin.
		Run (unit.attackCD + 0.1f);
		Assert.False (unit.attacking);
		Assert.False (unit.attackTrigger.enabled);
	}

	static MonoBehaviour Make (string name)
	{
		MethodInfo prefab = typeof (Prefabs).GetMethod (name);
		// A name with no Prefabs method is taken as a hero tag.
		return prefab == null ? Hero (name, 0) : Spawn<MonoBehaviour> ((GameObject) prefab.Invoke (null, null), 0);
	}

	[Theory]
	[InlineData ("Aurel")]
	[InlineData ("Heike")]
	public void HeroArcherShootsAnEnemyInRangeFromTheStartWithoutAnException (string tag)
	{
		Prefabs.Player (100);
		Hero (tag, 0);
		var enemy = Spawn<EnemySwordsmanAIScript> (Prefabs.EnemySwordsman (), 8);
		RunUntil (() => enemy.currentHealth < 50, 5);
		Assert.Empty (EngineLoop.Errors);
	}

	[Fact]
	public void AnimatorSeesTheHitAndTheShotForAFrame ()
	{
		var player = Prefabs.Player (0).GetComponent<PlayerMovementScript> ();
		Run (0.1f);
		player.damage (25);
		EngineLoop.RunFrame (1f / 60f);
		Assert.True (player.GetComponent<Animator> ().GetBool ("damaged"));
		// The flag holds for one frame only.
		EngineLoop.RunFrame (1f / 60f);
		Assert.False (player.GetComponent<Animator> ().GetBool ("damaged"));

		Animator heike = Hero ("Heike", 50).GetComponent<Animator> ();
		Spawn<EnemySwordsmanAIScript> (Prefabs.EnemySwordsman (), 60);
		RunUntil (() => heike.GetBool ("attack"), 5);
	}

	[Fact]
	public void PriestHealsASoldierWhoseBodyIsAChildObject ()
	{
		Prefabs.Player (7);
		var swordsman = Spawn<EnemySwordsmanAIScript> (Prefabs.EnemySwordsman (), 10);
		// The body collider moves to a child tagged SwordE, so the priest must reach the unit
		// through the child.
		swordsman.GetComponent<BoxCollider2D> ().enabled = false;
		Prefabs.Box (Prefabs.Child (swordsman.gameObject, "Body", 0), 1, 2, false).tag = "SwordE";
		swordsman.currentHealth = 20;
		Spawn<EnemyPriest> (Prefabs.EnemyPriest (), 30);
		RunUntil (() => swordsman.currentHealth > 20);
		Assert.Empty (EngineLoop.Errors);
	}

	[Fact]
	public void PressingPauseTwiceUnpauses ()
	{
		var menu = new GameObject ("Menu").AddComponent<PauseMenu> ();
		menu.pauseMenu = new GameObject ("PauseMenu");
		Press ("Pause");
		Press ("Pause");
		Assert.Equal (1, Time.timeScale);
		Assert.False (menu.pauseMenu.activeSelf);
	}

	[Theory]
	[InlineData ("Aurel")]
	[InlineData ("Esdras")]
	public void HeroRunsOnAnEmptyFieldWithoutAnException (string tag)
	{
		Hero (tag, 0);
		Run (3);
		Assert.Empty (EngineLoop.Errors);
	}

	[Fact]
	public void CutsceneShowsTheNextLineAndReordersItsSprites ()
	{
		var cutscene = (Cutscene2Script) Cutscene (typeof (Cutscene2Script));
		for (int i = 0; i < 6; i++) {
			Press ("a");
		}
		Run (0.1f);
		Assert.Equal (cutscene.ScriptLines [6], cutscene.text.text);
		Assert.Equal (0, cutscene.BG2.GetComponent<SpriteRenderer> ().sortingOrder);
		Assert.Equal (1, cutscene.Protagonist2.GetComponent<SpriteRenderer> ().sortingOrder);
		Assert.Equal (-1, cutscene.BG1.GetComponent<SpriteRenderer> ().sortingOrder);
	}
}
