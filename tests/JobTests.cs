// One test for each job in the list of jobs, through the scripts as a scene joins them.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests : Field
{
	[Fact]
	public void Job01_PlayerMovement ()
	{
		Prefabs.Ground ();
		GameObject player = Prefabs.Player (-40);
		var movement = player.GetComponent<PlayerMovementScript> ();
		Input.SetAxis ("Horizontal", -1);
		Run (1);
		Assert.Equal (-44, player.transform.position.x, 2);
		Assert.Equal (-1, player.transform.localScale.x);
		Assert.True (movement.grounded);

		Press ("space");
		Assert.False (movement.grounded);
		Assert.Equal (300 * Time.fixedDeltaTime, player.GetComponent<Rigidbody2D> ().velocity.y, 3);
	}

	[Fact]
	public void Job02_PlayerSword ()
	{
		Prefabs.Player (0);
		var enemy = Spawn<EnemySwordsmanAIScript> (Prefabs.EnemySwordsman (), 1.5f);
		Run (0.1f);
		Press ("l");
		Run (0.1f);
		Assert.Equal (50 - 30 / 2f, enemy.currentHealth);
	}

	[Fact]
	public void Job03_AlliedSwordsman ()
	{
		Prefabs.Player (-100);
		Spawn<AllySwordsmanScript> (Prefabs.AllySwordsman (), 0);
		var enemy = Spawn<EnemySwordsmanAIScript> (Prefabs.EnemySwordsman (), 6);
		Run (2);
		Assert.Equal (50 - 10 / 2f, enemy.currentHealth);
	}

	[Fact]
	public void Job04_AlliedArcher ()
	{
		Prefabs.Player (-100);
		Spawn<AllyArcherAIScript> (Prefabs.AllyArcher (), 0);
		var enemy = Spawn<EnemySwordsmanAIScript> (Prefabs.EnemySwordsman (), 30);
		RunUntil (() => enemy.currentHealth < 50);
		Assert.Equal (50 - 7 / 2f, enemy.currentHealth);
		Assert.Null (GameObject.Find ("Arrow(Clone)"));
	}

	[Fact]
	public void Job05_AlliedWizard ()
	{
		Prefabs.Player (-100);
		Spawn<AllyWizardAIScript> (Prefabs.AllyWizard (), 0);
		var enemy = Spawn<EnemySwordsmanAIScript> (Prefabs.EnemySwordsman (), 30);
		RunUntil (() => enemy.currentHealth < 50);
		Assert.Equal (50 - 15 / 2f, enemy.currentHealth);
		Assert.Null (GameObject.Find ("Fireball(Clone)"));
	}

	[Fact]
	public void Job06_AlliedPriest ()
	{
		var player = Prefabs.Player (0).GetComponent<PlayerMovementScript> ();
		player.currentHealth = 100;
		Spawn<AllyPriestAIScript> (Prefabs.AllyPriest (), -20);
		RunUntil (() => player.currentHealth > 100);
		Assert.Equal (115, player.currentHealth);
	}

	[Fact]
	public void Job07_AllySpawner ()
	{
		Prefabs.Player (0);
		Prefabs.AllySpawner (-45);
		RunUntil (() => Prefabs.Standing (Prefabs.AllyTags) == 1, 3);
		GameObject ally = Prefabs.AllyTags.Select (GameObject.FindGameObjectWithTag).First (found => found is not null);
		Assert.InRange (ally.transform.position.x, -48, -42);
	}

	[Fact]
	public void Job08_EnemySwordsman ()
	{
		GameObject player = Prefabs.Player (0);
		var enemy = Spawn<EnemySwordsmanAIScript> (Prefabs.EnemySwordsman (), 8);
		RunUntil (() => player.GetComponent<PlayerMovementScript> ().currentHealth < 150);
		Assert.InRange (enemy.transform.position.x, 2, 2.5f);
		Assert.Equal (2, enemy.transform.localScale.x);
		Assert.Equal (150 - 10 / 2.5f, player.GetComponent<PlayerMovementScript> ().currentHealth, 3);
	}

	[Fact]
	public void Job09_EnemyArcher ()
	{
		var player = Prefabs.Player (0).GetComponent<PlayerMovementScript> ();
		Spawn<EnemyArcher> (Prefabs.EnemyArcher (), 25);
		RunUntil (() => player.currentHealth < 150);
		Assert.Equal (150 - 7 / 2.5f, player.currentHealth, 3);
		Assert.Null (GameObject.Find ("enemyArrow(Clone)"));
	}

	[Fact]
	public void Job10_EnemyWizard ()
	{
		var player = Prefabs.Player (0).GetComponent<PlayerMovementScript> ();
		Spawn<EnemyWizard> (Prefabs.EnemyWizard (), 25);
		RunUntil (() => player.currentHealth < 150);
		Assert.Equal (150 - 15 / 2.5f, player.currentHealth, 3);
		Assert.Null (GameObject.Find ("FireballE(Clone)"));
	}

	[Fact]
	public void Job11_EnemyPriest ()
	{
		Prefabs.Player (50);
		var swordsman = Spawn<EnemySwordsmanAIScript> (Prefabs.EnemySwordsman (), 10);
		swordsman.currentHealth = 20;
		Spawn<EnemyPriest> (Prefabs.EnemyPriest (), 30);
		RunUntil (() => swordsman.currentHealth > 20);
		Assert.Equal (25, swordsman.currentHealth);
	}

	[Fact]
	public void Job12_EnemySpawner ()
	{
		GameObject player = Prefabs.Player (-50);
		Prefabs.EnemySpawner (0, player);
		RunUntil (() => Prefabs.Standing (Prefabs.EnemyTags) == 1, 2);
	}

	[Fact]
	public void Job13_HeroAurel () => HeroArcherHitsAnEnemy ("Aurel", 8);

	[Fact]
	public void Job14_HeroHeike () => HeroArcherHitsAnEnemy ("Heike", 11);

	static void HeroArcherHitsAnEnemy (string hero, float arrowDamage)
	{
		Prefabs.Player (-100);
		Hero (hero, 0);
		var enemy = Spawn<EnemySwordsmanAIScript> (Prefabs.EnemySwordsman (), 25);
		RunUntil (() => enemy.currentHealth < 50);
		Assert.Equal (50 - arrowDamage / 2, enemy.currentHealth);
		Assert.Empty (EngineLoop.Errors);
	}

	[Fact]
	public void Job15_HeroReima ()
	{
		Prefabs.Player (12);
		Hero ("Reima", 0);
		var enemy = Spawn<EnemySwordsmanAIScript> (Prefabs.EnemySwordsman (), 6);
		RunUntil (() => enemy.currentHealth < 50);
		Assert.Equal (50 - 15 / 2f, enemy.currentHealth);
	}

	[Fact]
	public void Job16_HeroEsdras ()
	{
		Hero ("Esdras", 0);
		var ally = Spawn<AllySwordsmanScript> (Prefabs.AllySwordsman (), 20);
		Spawn<AllySwordsmanScript> (Prefabs.AllySwordsman (), 40);
		ally.currentHealth = 20;
		RunUntil (() => ally.currentHealth > 20);
		Assert.Equal (30, ally.currentHealth);
	}

	[Fact]
	public void Job17_BossDelmos () => BossHitsThePlayer ("Delmos", 15);

	[Fact]
	public void Job18_BossJuran () => BossHitsThePlayer ("Juran", 13);

	[Fact]
	public void Job19_BossMerak () => BossHitsThePlayer ("Merak", 17);

	[Fact]
	public void Job20_BossCato () => BossHitsThePlayer ("Cato", 20);

	[Fact]
	public void Job21_BossOrvar () => BossHitsThePlayer ("Orvar", 13);

	static void BossHitsThePlayer (string boss, float hit)
	{
		var player = Prefabs.Player (-10).GetComponent<PlayerMovementScript> ();
		Boss (boss, 5, 0, 5, 10, 3, 8);
		RunUntil (() => player.currentHealth < 150, 60);
		Assert.Equal (150 - hit / 2.5f, player.currentHealth, 3);
	}

	[Theory]
	[InlineData (typeof (Cutscene1Script), "Scenes/TutorialRoad")]
	[InlineData (typeof (Cutscene2Script), "Scenes/RockyMountainPass")]
	[InlineData (typeof (Cutscene3Script), "Scenes/GreenshadeRoute")]
	[InlineData (typeof (Cutscene4Script), "Scenes/Quarry")]
	[InlineData (typeof (Cutscene5Script), "Scenes/ConqueredRoad")]
	[InlineData (typeof (Cutscene6Script), "Scenes/Dunes")]
	[InlineData (typeof (Cutscene7Script), "Scenes/Warglade")]
	[InlineData (typeof (Cutscene8Script), "Scenes/LaneOfConquest")]
	[InlineData (typeof (Cutscene9Script), "Scenes/OrvarThrone")]
	[InlineData (typeof (Cutscene10Script), "Scenes/TitleScreen")]
	public void Job22_Cutscenes (Type cutscene, string next)
	{
		MonoBehaviour script = Cutscene (cutscene);
		int lines = ((string[]) cutscene.GetField ("ScriptLines").GetValue (script)).Length;
		for (int line = 1; line < lines; line++) {
			Press ("a");
		}
		Assert.Null (ActiveScene);
		Press ("a");
		Assert.Equal (next, ActiveScene);
	}

	[Theory]
	[InlineData (typeof (GtownTutRd), "Scenes/TutorialRoad")]
	[InlineData (typeof (tutRdCut2), "CutScenes/Cutscene2")]
	[InlineData (typeof (RockyMtHann), "Scenes/Hannigen")]
	[InlineData (typeof (HannCut3), "CutScenes/Cutscene3")]
	[InlineData (typeof (GreenCalim), "Scenes/Callim")]
	[InlineData (typeof (CallCut4), "CutScenes/Cutscene4")]
	[InlineData (typeof (DelmosCaveTransition), "Scenes/DelmosCave")]
	[InlineData (typeof (DelmosCut5), "CutScenes/Cutscene5")]
	[InlineData (typeof (cqdRdJuran), "Scenes/JuranCourt")]
	[InlineData (typeof (JuranFaraji), "Scenes/Faraji")]
	[InlineData (typeof (FarajiCut6), "CutScenes/Cutscene6")]
	[InlineData (typeof (DunesCato), "Scenes/CatoForest")]
	[InlineData (typeof (CatoMedel), "Scenes/Medelia")]
	[InlineData (typeof (MedCut7), "CutScenes/Cutscene7")]
	[InlineData (typeof (WarMerak), "Scenes/MerakRing")]
	[InlineData (typeof (MerakSolak), "Scenes/Solak")]
	[InlineData (typeof (SolakCut8), "CutScenes/Cutscene8")]
	[InlineData (typeof (LaneCut9), "CutScenes/Cutscene9")]
	[InlineData (typeof (OrvarCut10), "CutScenes/Cutscene10")]
	public void Job23_LevelExits (Type exit, string scene)
	{
		Prefabs.Player (0);
		typeof (Prefabs).GetMethod ("Exit").MakeGenericMethod (exit).Invoke (null, new object[] { 3f });
		Input.SetAxis ("Horizontal", 1);
		Run (0.4f);
		Assert.Null (ActiveScene);
		Run (0.2f);
		Assert.Equal (scene, ActiveScene);
	}

	[Fact]
	public void Job24_Camera ()
	{
		Prefabs.Player (10);
		var follow = Prefabs.MainCamera (0).AddComponent<CameraFollow> ();
		follow.smoothTimeX = 0.3f;
		Run (0.3f);
		Assert.InRange (follow.transform.position.x, 5, 14);
		Run (3);
		Assert.True (new Vector3 (15, -1.3f, -10) == follow.transform.position);

		var movement = new GameObject ("Camera 2").AddComponent<CameraMovement> ();
		movement.offsetX = 2;
		movement.offsetZ = -5;
		new GameObject ("Camera 3").AddComponent<CameraMovement1> ();
		Run (0.1f);
		Assert.True (new Vector3 (12, 0, -5) == movement.transform.position);
		Assert.True (new Vector3 (-37.7f, 0, -10) == Camera.main.transform.position);
	}

	[Fact]
	public void Job25_PauseMenu ()
	{
		var menu = new GameObject ("Menu").AddComponent<PauseMenu> ();
		menu.pauseMenu = new GameObject ("PauseMenu");
		Run (0.1f);
		Assert.False (menu.pauseMenu.activeSelf);

		Press ("Pause");
		Assert.Equal (0, Time.timeScale);
		Assert.True (menu.pauseMenu.activeSelf);

		menu.Resume ();
		Run (0.1f);
		Assert.Equal (1, Time.timeScale);
		menu.MainMenu ();
		Assert.Equal ("Scenes/TitleScreen", ActiveScene);
		menu.Restart ();
		Assert.Equal (new[] { "Scenes/TitleScreen", "Scenes/TitleScreen" }, UnityEngine.SceneManagement.SceneManager.loadRequests);
		menu.Exit ();
		Assert.True (Application.quitRequested);
	}
}
