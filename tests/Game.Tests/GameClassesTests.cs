using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static SceneKit;

// The rules that the classes of issue 3 carry and the jobs rest on, run through the game's own code
// in small scenes: the spawner and its pool, enemy counting, healing, paths and the editor's level reader.
public class GameClassesTests
{
	const UnitValues.UnitType Small = UnitValues.UnitType.SmallEnemyOne;

	// A level without art: the handlers the spawner and an enemy need, one enemy prefab, and the paths
	// Points0 (30 pairs), Points1 (pairs 0-3, then a stray pair 5) and Points3 (past the missing Points2).
	static void BuildLevel()
	{
		var game = Obj("GameHandler", null, typeof(GameHandler)).GetComponent<GameHandler>();
		game.enabled = false;
		game.HerosPrefabs = new GameObject[4];
		game.Set("_LivesText", Label("Lives", null)).Set("_BuilboxText", Label("Buildbox", null)).Set("_IndicationText", Label("Indication", null));
		Obj("WavesHandler", null, typeof(WavesHandler)).GetComponent<WavesHandler>().enabled = false;
		Obj("PathsHandler", null, typeof(PathsHandler));
		Obj("DistanceObserver", null, typeof(DistanceObserver));
		var bar = Inactive("HealthBar", Obj("Canvas", null, typeof(Canvas)).transform, typeof(HealthBar)).GetComponent<HealthBar>().Fill();
		Obj("IndicationHandler", null, typeof(IndicationHandler)).GetComponent<IndicationHandler>().Set("HealthBarObj", bar.gameObject);

		var prefabs = Obj("Prefabs").transform;
		var refs = Obj("ReferanceHandler", null, typeof(ReferanceHandler)).GetComponent<ReferanceHandler>();
		refs.SmallEnemyOne = Inactive("SmallEnemyOne", prefabs, typeof(EnemyMovement), typeof(UnitEnemy));
		refs.SmallEnemyOne.GetComponent<UnitEnemy>().UnitType = Small;
		Obj("Graphic", refs.SmallEnemyOne.transform, typeof(UnitAnimatorController));
		refs.Shadow = Inactive("Shadow", prefabs);

		Pairs("Points0", Enumerable.Range(0, 30), k => new Vector3(k * 3, 0, -2), k => new Vector3(k * 3, 0, 2));
		Pairs("Points1", new[] { 0, 1, 2, 3, 5 }, k => new Vector3(28, 0, k * 4), k => new Vector3(32, 0, k * 4));
		Pairs("Points3", new[] { 0 }, k => new Vector3(0, 0, 50), k => new Vector3(4, 0, 50));
		Obj("Driver", null, typeof(GameClassesDriver));
	}

	static void Pairs(string name, IEnumerable<int> ks, Func<int, Vector3> a, Func<int, Vector3> b)
	{
		Transform points = Obj(name).transform;
		Obj("Path Start", points);
		foreach (int k in ks)
		{
			Obj(k + "a", points).transform.position = a(k);
			Obj(k + "b", points).transform.position = b(k);
		}
	}

	// Runs the level for the given seconds; the driver reads the paths, then runs the steps.
	static void RunLevel(Func<IEnumerator> steps, float seconds)
	{
		GameClassesDriver.Steps = steps;
		SceneManager.RegisterScene("GameClassesLevel", BuildLevel);
		Play.FreshPrefs();
		Player.Run("GameClassesLevel", new StringReader("wait " + seconds));
	}

	static IEnumerator Spawn(float showTime, bool lastInWave)
	{
		ReferanceHandler refs = ReferanceHandler.instance;
		refs.StartCoroutine(refs.CreateEnemy(Small, showTime, 0, lastInWave));
		yield break;
	}

	static UnitEnemy[] Enemies() { return UnityEngine.Object.FindObjectsOfType<UnitEnemy>(); }

	[Fact]
	public void EnemiesCountFromTheSpawnCallUntilDeathAndTheLastOfAWaveRaisesTheFlag()
	{
		WavesHandler waves = null;
		int atCall = 0, beforeLast = 0, afterLast = 0, shown = 0, afterKill = 0, afterPutAway = 0;
		bool flagBeforeLast = true, flagAfterLast = false;
		IEnumerator Steps()
		{
			waves = WavesHandler.instance;
			yield return Spawn(0.5f, false);
			yield return Spawn(1f, true);
			atCall = waves.EnemysCurrentlyInGame;
			yield return new WaitForSeconds(0.7f);
			beforeLast = waves.EnemysCurrentlyInGame;
			flagBeforeLast = waves.LastEnemyInWaveCreated;
			yield return new WaitForSeconds(0.5f);
			afterLast = waves.EnemysCurrentlyInGame;
			flagAfterLast = waves.LastEnemyInWaveCreated;
			shown = Enemies().Length;
			Enemies()[0].ChangeHealth(10000, 1);
			afterKill = waves.EnemysCurrentlyInGame;
			// The dead enemy is put away after its death animation; that must not count it off again.
			yield return new WaitForSeconds(2.5f);
			afterPutAway = waves.EnemysCurrentlyInGame;
		}
		RunLevel(Steps, 4.5f);
		// An enemy still on its way counts, so a wave being sent keeps the level from being won.
		Assert.Equal(new[] { 2, 2, 2, 1, 1 }, new[] { atCall, beforeLast, afterLast, afterKill, afterPutAway });
		Assert.Equal(2, shown);
		Assert.False(flagBeforeLast);
		Assert.True(flagAfterLast);
	}

	[Fact]
	public void APutAwayEnemyIsReusedAliveAndAnActiveOneIsNotHandedOut()
	{
		UnitEnemy first = null;
		bool putAway = false, reusedAlive = false;
		float health = 0, maxHealth = -1;
		int total = 0;
		GameObject handedOut = null;
		IEnumerator Steps()
		{
			yield return Spawn(0f, false);
			yield return new WaitForSeconds(0.2f);
			first = Enemies()[0];
			first.ChangeHealth(10000, 1);
			yield return new WaitForSeconds(2.5f);
			putAway = !first.gameObject.activeSelf;
			yield return Spawn(0f, false);
			yield return new WaitForSeconds(0.2f);
			reusedAlive = first.IsAlive();
			health = first.UnitHealth.Health;
			maxHealth = first.UnitHealth.MaxHealth;
			total = Enemies().Length;
			handedOut = ReferanceHandler.instance.Get(ReferanceHandler.instance.SmallEnemyOne);
		}
		RunLevel(Steps, 3.5f);
		Assert.True(putAway);
		Assert.True(reusedAlive);
		Assert.Equal(maxHealth, health);
		Assert.Equal(1, total);
		Assert.NotSame(first.gameObject, handedOut);
		Assert.False(handedOut.activeSelf);
	}

	[Fact]
	public void AttackTypeTenHealsUpToFullHealthButNotTheDead()
	{
		float max = 0, hit = 0, healed = 0, capped = 0, deadHealed = 1;
		IEnumerator Steps()
		{
			yield return Spawn(0f, false);
			yield return new WaitForSeconds(0.2f);
			UnitEnemy enemy = Enemies()[0];
			max = enemy.UnitHealth.MaxHealth;
			enemy.ChangeHealth(30, 1);
			hit = enemy.UnitHealth.Health;
			enemy.ChangeHealth(10, 10);
			healed = enemy.UnitHealth.Health;
			enemy.ChangeHealth(1000, 10);
			capped = enemy.UnitHealth.Health;
			enemy.ChangeHealth(10000, 1);
			enemy.ChangeHealth(50, 10);
			deadHealed = enemy.UnitHealth.Health;
		}
		RunLevel(Steps, 0.5f);
		Assert.Equal(max - 30, hit);
		Assert.Equal(hit + 10, healed);
		Assert.Equal(max, capped);
		Assert.Equal(0, deadHealed);
	}

	[Fact]
	public void PathsAreReadFromPointsObjectsPairByPairUpToTheFirstGap()
	{
		RunLevel(null, 0.1f);
		PathsHandler paths = PathsHandler.instance;
		// Points3 comes after the missing Points2, and pair 5 of Points1 after the missing pair 4.
		Assert.Equal(2, paths.Edges.Count);
		Assert.Equal(Enumerable.Range(0, 30), paths.Edges[0].Keys);
		Assert.Equal(new[] { 0, 1, 2, 3 }, paths.Edges[1].Keys);
		Assert.Equal(new[] { new Vector3(6, 0, -2), new Vector3(6, 0, 2) }, paths.Edges[0][2]);
		// The pairs span the path across: between them is on the path, beyond them is not.
		Assert.True(paths.IsInPath(new Vector3(10, 0, 1.5f)));
		Assert.False(paths.IsInPath(new Vector3(10, 0, 2.5f)));
	}

	// What EditorReader needs to build a level without paths or props: the grid on an empty build
	// range, the path and prop owners, the editor's wave and path menus, and WavesHandler.
	static void BuildEditorLevel()
	{
		Obj("EditorReader", null, typeof(EditorReader)).GetComponent<EditorReader>().BuildRange = Obj("BuildRange", null, typeof(BoxCollider));
		Obj("LevelEditorGrid", null, typeof(LevelEditorGrid));
		Obj("LevelEditorPathCreation", null, typeof(LevelEditorPathCreation));
		Obj("EditorPropHandler", null, typeof(EditorPropHandler)).GetComponent<EditorPropHandler>().enabled = false;
		Obj("EditorWaveHandler", null, typeof(EditorWaveHandler)).GetComponent<EditorWaveHandler>().enabled = false;
		Obj("EditorPathMenu", null, typeof(EditorPathMenu)).GetComponent<EditorPathMenu>().Fill().enabled = false;
		Obj("WavesHandler", null, typeof(WavesHandler)).GetComponent<WavesHandler>().enabled = false;
	}

	[Fact]
	public void AGameReadOfALevelJsonGivesItsValuesAndWavesWithShowTimesAndPaths()
	{
		SceneManager.RegisterScene("GameClassesEditorLevel", BuildEditorLevel);
		Play.FreshPrefs();
		Player.Run("GameClassesEditorLevel", new StringReader(""));
		// Wave 1: three SmallEnemyOne on path id 1, a 2 s gap, a BigEnemyOne on path id 2; wave 2: one MedEnemyOne.
		EditorReader.ReadJsonAsGame("{\"ids\":{\"n\":\"Ridge\",\"c\":700,\"m\":3},\"prop\":{},"
			+ "\"waves\":[[[3,3,1],[0,2,0],[6,1,2]],[[4,1,1]]],\"path\":[]}");
		Assert.Equal(("Ridge", 700, 3), (EditorReader.LevelName, EditorReader.StartCurrency, EditorReader.MaxTowerLevel));
		var waves = WavesHandler.instance.LevelWaves;
		Assert.Equal(2, waves.Count);
		Assert.Equal(new[] { Small, Small, Small, UnitValues.UnitType.BigEnemyOne }, waves[0].Select(e => e.UnitType));
		// Two a second within an entry; the next entry starts after its whole seconds, a gap adds its own.
		Assert.Equal(new[] { 0f, 0.5f, 1f, 4f }, waves[0].Select(e => e.ShowTime));
		// Path id n is walked along Points n-1.
		Assert.Equal(new[] { 0, 0, 0, 1 }, waves[0].Select(e => e.PathIndex));
		Assert.Equal(0f, waves[1].Single().ShowTime);
	}
}

// Reads the level's paths as GameHandler does at the start, then runs a test's steps.
public class GameClassesDriver : MonoBehaviour
{
	public static Func<IEnumerator> Steps;

	IEnumerator Start()
	{
		PathsHandler.instance.Create();
		if (Steps != null) yield return Steps();
	}
}
