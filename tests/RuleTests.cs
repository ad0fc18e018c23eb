// The rules, branches and error paths that the jobs rest on.
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RuleTests : Field
{
	[Fact]
	public void DamageDividesByDefenseAndAHealStopsAtMaxHealth ()
	{
		var player = Prefabs.Player (0).GetComponent<PlayerMovementScript> ();
		player.damage (25);
		Assert.Equal (140, player.currentHealth);
		Assert.Equal (140, player.slider.value);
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
		player.damage (150 * 2.5f);
		EngineLoop.RunFrame (1f / 60f);
		Assert.True (player.dead);
		Assert.Equal (new[] { "Scenes/Quarry", "Scenes/Quarry" }, SceneManager.loadRequests);
	}

	[Fact]
	public void SwordAndArrowsPassThroughATriggerCollider ()
	{
		Prefabs.Player (0);
		var enemy = Spawn<EnemySwordsmanAIScript> (Prefabs.EnemySwordsman (), 1.5f);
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
		Run (8);
		Assert.Equal (0, Prefabs.Standing (Prefabs.EnemyTags));

		player.transform.position = new Vector3 (-10, Prefabs.GroundY, 0);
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
		near.currentHealth = 0;
		Run (0.1f);
		Assert.True (near == null);
		Assert.Same (far.transform, ally.targetEnemy);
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
