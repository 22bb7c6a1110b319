/*
 * Checks combat in the arena by feeding scripted input lines to Play: shots that stun and then
 * trap an animal, the tractor beam, the DNA bomb fusing stunned animals, hits against health,
 * immunity and lives, and pick-ups. The constructor enters the arena and switches the spawners
 * off, so only creatures placed with Put are present. At turns a floor point into pointer pixels
 * for aiming. Results are read from the game's static fields, stored preferences and scene objects
 * found by their clone names.
 */
using UnityEngine;
using Xunit;

namespace DrDNA.Tests
{
	public class CombatTests : GameTest
	{
		public CombatTests()
		{
			// StartGame has to come first because Quiet finds the spawners by name in the arena
			// scene, which only exists after StartGame has loaded it.
			StartGame();
			Quiet();
		}

		[Fact]
		public void AShotStunsAFreeAnimalAndASecondTrapsItForPoints()
		{
			Enemy frill = Put(Enemy.creatureType.Frill, 3, 0);
			// At(3, 0) becomes "mouse 650 312.5" (500 + 50·3, 312.5 + 50·0), which puts the
			// pointer over the frill. Twenty frames pass before the state is checked.
			Play(At(3, 0), "wait 1", "click", "wait 20");
			Assert.Equal(Enemy.State.Stunned, frill.state);
			// A second click with no new aim turns the stunned frill into Trapped. The trap is
			// worth 20 points, and it is counted in both the static tally and the stored "Trapped
			// Frill" and "Max Score" prefs.
			Play("click", "wait 20");
			Assert.Equal(Enemy.State.Trapped, frill.state);
			Assert.Equal(20, DrController.Score);
			Assert.Equal(1, DrController.trappedFrill);
			Assert.Equal(1, PlayerPrefs.GetInt("Trapped Frill"));
			Assert.Equal(20, PlayerPrefs.GetInt("Max Score"));
			// Sixty frames after the trap, the frill's object is gone from the scene.
			Play("wait 60");
			Assert.Null(GameObject.Find("Frill(Clone)"));
		}

		[Fact]
		public void TractorBeamDragsAStunnedAnimalTowardTheReticule()
		{
			Enemy rabbit = Put(Enemy.creatureType.Rabbit, 3, 2);
			Play(At(3, 2), "wait 1", "click", "wait 20");
			// The stunning shot leaves the reticule locked on before the beam is used.
			Assert.True(GameObject.FindWithTag("Reticule").GetComponent<Reticule>().lockedOn);
			// Holding Fire2 and moving the pointer to At(-2, -3), which is "mouse 400 162.5",
			// drags the rabbit away from (3, 2). After 30 frames the rabbit must be below x 2.5
			// and z 1.5, a tractor particle must exist, and the stored "Total Drag" must exceed
			// 0.5.
			Play("press Fire2", "wait 1", At(-2, -3), "wait 30");
			Assert.Equal(Enemy.State.Grabbed, rabbit.state);
			Assert.True(rabbit.transform.position.x < 2.5f && rabbit.transform.position.z < 1.5f);
			Assert.NotNull(GameObject.Find("Tractor Particle(Clone)"));
			Assert.True(PlayerPrefs.GetFloat("Total Drag") > 0.5f);
			// Releasing Fire2 drops the rabbit back to Stunned, not to Free.
			Play("release Fire2", "wait 1");
			Assert.Equal(Enemy.State.Stunned, rabbit.state);
		}

		[Fact]
		public void DnaBombFusesTheStunnedAnimalsInsideIt()
		{
			Put(Enemy.creatureType.Rabbit, 3, 1);
			Put(Enemy.creatureType.Monkey, 3, -1);
			// The rabbit at (3, 1) and the monkey at (3, -1) are stunned one after the other. The
			// bomb is then thrown at At(3, 0), midway between them.
			Play(At(3, 1), "wait 1", "click", "wait 20", At(3, -1), "wait 1", "click", "wait 20");
			Play(At(3, 0), "wait 1", "press Bomb", "wait 1", "release Bomb", "wait 60");
			// Fusion replaces both sources with a single RabbitMonkey. "Max Combined" records the
			// 2 animals, and bombTally counts the one bomb.
			Assert.NotNull(GameObject.Find("RabbitMonkey(Clone)"));
			Assert.Null(GameObject.Find("Rabbit(Clone)"));
			Assert.Null(GameObject.Find("Monkey(Clone)"));
			Assert.Equal(2, PlayerPrefs.GetInt("Max Combined"));
			Assert.Equal(1, DrController.bombTally);

			// An animal cleared away before the mutation takes no part in it.
			Enemy frill = Put(Enemy.creatureType.Frill, -3, 1), monkey = Put(Enemy.creatureType.Monkey, -3, -1);
			Play("wait 1");
			frill.StunMe(10);
			monkey.StunMe(10);
			// The blast is placed directly at (-3, 0, 0), between the two newly stunned animals,
			// without any throw.
			Object.Instantiate(BombBlast(), new Vector3(-3, 0, 0), Quaternion.identity);
			Play("wait 10");
			// The frill is destroyed 10 frames after the blast appears. The result is then checked
			// 40 frames later.
			frill.DestroyMe();
			Play("wait 40");
			Assert.Null(GameObject.Find("MonkeyFrill(Clone)"));
			Assert.NotNull(GameObject.Find("Monkey(Clone)"));
		}

		[Fact]
		public void HitsCostHealthWithImmunityThenLivesThenTheGame()
		{
			// With the frill at (1, 0), two frames are enough for one 10-point hit (100 to 90),
			// and the doctor is left in StarPower immunity.
			Enemy frill = Put(Enemy.creatureType.Frill, 1, 0);
			DrController dr = GameObject.FindWithTag("Player").GetComponent<DrController>();
			Play("wait 2");
			Assert.Equal(90, DrController.playerHealth);
			Assert.Equal(DrController.damageImmune.StarPower, dr.damageimmune);
			// Forty frames later the frill is moved back onto the doctor, but health stays at 90.
			// After a further 60 frames the same move costs 10 more (90 to 80), so the immunity
			// lasts longer than about 42 frames but less than about 104.
			Play("wait 40");
			frill.transform.position = new Vector3(1, 0, 0);
			Play("wait 2");
			Assert.Equal(90, DrController.playerHealth);
			Play("wait 60");
			frill.transform.position = new Vector3(1, 0, 0);
			Play("wait 2");
			Assert.Equal(80, DrController.playerHealth);

			// At 10 health a single hit empties it. One life is lost (3 to 2), the doctor becomes
			// Incapacitated, and 121 frames later health is back at 100.
			DrController.playerHealth = 10;
			Play("wait 100");
			frill.transform.position = new Vector3(1, 0, 0);
			Play("wait 2");
			Assert.Equal(2, DrController.Lives);
			Assert.Equal(DrController.damageImmune.Incapacitated, dr.damageimmune);
			Play("wait 121");
			Assert.Equal(100, DrController.playerHealth);

			// With one life left, the same hit ends the game: lives reach 0, Result_Screen loads,
			// and one frame later the player object no longer exists.
			DrController.Lives = 1;
			DrController.playerHealth = 10;
			Play("wait 100");
			frill.transform.position = new Vector3(1, 0, 0);
			Play("wait 122");
			Assert.Equal(0, DrController.Lives);
			Assert.Equal("Result_Screen", Application.loadedLevelName);
			Play("wait 1");
			Assert.Null(GameObject.FindWithTag("Player"));
		}

		[Fact]
		public void PickUpsComeGiveHealthOrALifeAndVanish()
		{
			// The spawner is turned back on with spawnRate 1 and healthUpChance 100, so the pack
			// expected after 61 frames is a health pack.
			pickUpSpawner spawner = Find<pickUpSpawner>("Pick-up Spawner");
			spawner.enabled = true;
			spawner.spawnRate = 1;
			spawner.healthUpChance = 100;
			GameObject player = GameObject.FindWithTag("Player");
			// WalkOnto moves the named pack onto the player rather than moving the player, then
			// lets one frame pass.
			void WalkOnto(string pack)
			{
				GameObject.Find(pack).transform.position = player.transform.position;
				Play("wait 1");
			}
			// Starting from 50 health, the pack adds 25 (to 75), and healthPackCount counts it.
			DrController.playerHealth = 50;
			Play("wait 61");
			WalkOnto("Health Pack(Clone)");
			Assert.Equal(75, DrController.playerHealth);
			Assert.Equal(1, DrController.healthPackCount);

			// An untouched pack is still present 60 frames later with the spawner off, and is gone
			// after 480 more.
			Play("wait 60");
			spawner.enabled = false;
			Assert.NotNull(GameObject.Find("Health Pack(Clone)"));
			Play("wait 480");
			Assert.Null(GameObject.Find("Health Pack(Clone)"));

			// A life pack made where the doctor stands.
			spawner.enabled = true;
			spawner.healthUpChance = 0;
			spawner.lifeUpChance = 100;
			// Setting both bounds of each axis to the player's x and z pins the spawn point on the
			// doctor. The life pack is therefore taken as soon as it appears: lives go from 3 to
			// 4, "Max Lives" is stored, and the pack is removed.
			spawner.leftBound = spawner.rightBound = player.transform.position.x;
			spawner.lowerBound = spawner.upperBound = player.transform.position.z;
			Play("wait 61");
			Assert.Equal(4, DrController.Lives);
			Assert.Equal(4, PlayerPrefs.GetInt("Max Lives"));
			Assert.Equal(1, DrController.lifePackCount);
			Assert.Null(GameObject.Find("Life Pack(Clone)"));
		}
	}
}
