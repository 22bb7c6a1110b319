/*
 * Runs the arena with StartGame only, and each test decides for itself which spawners stay on. The
 * tests cover animal spawning and difficulty scaling, lizard walking, monkeys that engage or
 * search with a seeker light, bunny hops and dragon strikes, the stage-clear sequence, and effects
 * that remove themselves. Inside tests whether a creature stands within the floor bounds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace DrDNA.Tests
{
	public class WorldTests : GameTest
	{
		public WorldTests()
		{
			StartGame();
		}

		/// <summary>
		/// The floor spans x from −9 to 9 and z from −5.5 to 5.5, with the bounds themselves
		/// excluded.
		/// </summary>
		static bool Inside(Enemy e)
		{
			Vector3 p = e.transform.position;
			return p.x > -9 && p.x < 9 && p.z > -5.5f && p.z < 5.5f;
		}

		[Fact]
		public void AnimalsComeInThroughDoorsAndCornersUpToMaxSpawnFasterWithDifficulty()
		{
			Find<pickUpSpawner>("Pick-up Spawner").enabled = false;
			// At difficulty 2, the first animal after 122 frames is still Spawning and is either
			// off the floor bounds or more than 4 above it. After 120 more frames it is Free,
			// inside the bounds and at y 0.
			Interface.difficultyRating = 2;
			Play("wait 122");
			Enemy first = GameObject.FindWithTag("Enemy").GetComponent<Enemy>();
			Assert.Equal(Enemy.State.Spawning, first.state);
			Assert.True(!Inside(first) || first.transform.position.y > 4);
			Play("wait 120");
			Assert.Equal(Enemy.State.Free, first.state);
			Assert.True(Inside(first));
			Assert.Equal(0, first.transform.position.y);

			// With spawnRate 0.05, 120 frames end with exactly 8 animals of 3 kinds. At difficulty
			// 2 every lizard moves at 3, every bunny hops at 1.4 and every animal throws at 0.7.
			Find<AnimalSpawner>("Main Camera").spawnRate = 0.05f;
			Play("wait 120");
			Enemy[] all = GameObject.FindGameObjectsWithTag("Enemy").Select(go => go.GetComponent<Enemy>()).ToArray();
			Assert.Equal(8, all.Length);
			Assert.Equal(3, all.Select(e => e.enemytype).Distinct().Count());
			Assert.All(all.Where(e => e.enemytype == Enemy.enemyType.Lizard), e => Assert.Equal(3f, e.enemySpeed));
			Assert.All(all.Where(e => e.enemytype == Enemy.enemyType.Bunny), e => Assert.Equal(1.4f, e.bunnyHopRate, 3));
			Assert.All(all, e => Assert.Equal(0.7f, e.monkeyThrowRate, 3));
		}

		[Fact]
		public void LizardsWalkStraightAndTurnAtWalls()
		{
			Quiet();
			// A frill given speed 4 at (−6, 3) moves the same distance over each of two 5-frame
			// spans, so it travels in a straight line at constant speed. It then stays inside the
			// floor for 300 frames, checked every 10.
			Enemy lizard = Put(Enemy.creatureType.Frill, -6, 3, 4);
			Play("wait 2");
			Vector3 a = lizard.transform.position;
			Play("wait 5");
			Vector3 b = lizard.transform.position;
			Play("wait 5");
			Vector3 c = lizard.transform.position;
			Assert.True((c - b) - (b - a) == Vector3.zero);
			for (int i = 0; i < 30; i++)
			{
				Play("wait 10");
				Assert.True(Inside(lizard));
			}
		}

		[Fact]
		public void MonkeysInSightEngageAndThrow()
		{
			Quiet();
			// A monkey at (6, 0) with speed 1.5 and a clear view is engaging within 40 frames.
			// After 150 more frames it stands between x 2.5 and 4.5, and the doctor has lost
			// health.
			Enemy monkey = Put(Enemy.creatureType.Monkey, 6, 0, 1.5f);
			Play("wait 40");
			Assert.Equal(Enemy.monkeyPattern.Engage, monkey.monkeypattern);
			Play("wait 150");
			Assert.InRange(monkey.transform.position.x, 2.5f, 4.5f);
			Assert.True(DrController.playerHealth < 100);
		}

		[Fact]
		public void MonkeysOutOfSightSearchAPathWithTheSeekerLight()
		{
			Quiet();
			// With Stage3 active the monkey starts in Search, and a Seeker exists for fewer than 7
			// frames. It leaves a non-empty seekPath, and within 60 frames the monkey has moved
			// below z −1.
			Find<Interface>("Main Camera").Stage3.SetActiveRecursively(true);
			Enemy monkey = Put(Enemy.creatureType.Monkey, 6, 0, 1.5f);
			Play("wait 1");
			Assert.Equal(Enemy.monkeyPattern.Search, monkey.monkeypattern);
			Assert.NotNull(GameObject.FindWithTag("Seeker"));
			Play("wait 6");
			Assert.Null(GameObject.FindWithTag("Seeker"));
			Assert.NotEmpty(monkey.seekPath);
			Play("wait 60");
			Assert.True(monkey.transform.position.z < -1);
		}

		[Fact]
		public void ASeekerLightOutsideTheArenaReachesItsDeadEnd()
		{
			Quiet();
			// At z −7 the monkey starts outside the floor. Its seeker light must be gone within 60
			// frames.
			Put(Enemy.creatureType.Monkey, 0, -7, 1.5f);
			Play("wait 1");
			GameObject light = GameObject.FindWithTag("Seeker");
			Assert.NotNull(light);
			Play("wait 60");
			Assert.DoesNotContain(light, GameObject.FindGameObjectsWithTag("Seeker"));
		}

		[Fact]
		public void BunniesHopAndDragonsStrikeUpClose()
		{
			Quiet();
			// The bunny, given speed 2, stays put for 50 frames and then moves within 30 more
			// while playing walkHop. The dragon, standing still at (1.3, 0), strikes once for 10.
			Enemy bunny = Put(Enemy.creatureType.Rabbit, -6, 3, 2);
			Put(Enemy.creatureType.Dragon, 1.3f, 0);
			Play("wait 2");
			Vector3 rest = bunny.transform.position;
			Play("wait 50");
			Assert.True(bunny.transform.position == rest);
			Play("wait 30");
			Assert.False(bunny.transform.position == rest);
			Assert.True(bunny.GetComponent<Animation>().IsPlaying("walkHop"));
			Assert.Equal(90, DrController.playerHealth);
		}

		[Fact]
		public void WhenTheCountdownEndsTheStageIsClearedAndTheNextBegins()
		{
			Quiet();
			Put(Enemy.creatureType.Frill, 5, 3);
			Interface hud = Find<Interface>("Main Camera");
			GameObject player = GameObject.FindWithTag("Player");
			// With the timer at 59.9, the stage ends within 10 frames: the overlay appears,
			// enemies are cleared, play pauses and the screen is unlit. Sixty frames later it is
			// lit. After 60 more, stage 2 has begun with the Block wall, the doctor back at the
			// origin, the timer reset, "Stages Survived" at 2 and the overlay gone.
			player.transform.position = new Vector3(4, 0, -2);
			hud.timeElapsed = 59.9f;
			Play("wait 10");
			Assert.NotNull(GameObject.Find("Stage Clear(Clone)"));
			Assert.Null(GameObject.FindWithTag("Enemy"));
			Assert.True(Interface.isPaused);
			Assert.Contains("<unlit>", Screen());
			Play("wait 60");
			Assert.Contains("<lit>", Screen());
			Play("wait 60");
			Assert.Equal(2, Interface.currentStage);
			Assert.False(Interface.isPaused);
			Assert.NotNull(GameObject.Find("Block"));
			Assert.True(player.transform.position == Vector3.zero);
			Assert.True(hud.timeElapsed < 0.1f);
			Assert.Equal(2, PlayerPrefs.GetInt("Stages Survived"));
			Assert.Null(GameObject.Find("Stage Clear(Clone)"));
		}

		[Fact]
		public void EffectsStopEmittingAndRemoveThemselves()
		{
			Quiet();
			DrController dr = GameObject.FindWithTag("Player").GetComponent<DrController>();
			// Within 20 frames the transition spark stops emitting but still exists. The explosion
			// and the tractor beam tied to the frill are gone by frame 35, and the spark itself by
			// frame 40.
			GameObject spark = (GameObject)Object.Instantiate(dr.transitionParticle, Vector3.zero, Quaternion.identity);
			Object.Instantiate(dr.ProjectilePrefab.GetComponent<Projectile>().explosion, Vector3.zero, Quaternion.identity);
			Enemy frill = Put(Enemy.creatureType.Frill, 3, 0);
			GameObject beam = (GameObject)Object.Instantiate(frill.tractorParticle, Vector3.zero, Quaternion.identity);
			beam.GetComponent<tractorParticle>().enemy = frill.gameObject;
			Play("wait 20");
			Assert.False(spark.GetComponent<ParticleEmitter>().emit);
			Assert.NotNull(GameObject.Find("Transition Particle(Clone)"));
			Play("wait 15");
			Assert.Null(GameObject.Find("CloudFX(Clone)"));
			Assert.Null(GameObject.Find("Tractor Particle(Clone)"));
			Play("wait 5");
			Assert.Null(GameObject.Find("Transition Particle(Clone)"));
		}
	}
}
