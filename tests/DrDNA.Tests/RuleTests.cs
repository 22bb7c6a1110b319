/*
 * Checks game rules in a quiet arena by calling game methods directly: what a bomb blast makes
 * from each group of stunned animals, the difficulty and wall for each stage, the points for each
 * creature kind at both sizes, and the health cap and damage immunity.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Kind = Enemy.creatureType;

namespace DrDNA.Tests
{
	public class RuleTests : GameTest
	{
		public RuleTests()
		{
			StartGame();
			Quiet();
		}

		[Fact]
		public void CombinerFusesPairsAndChainsOrLeavesGoo()
		{
			// There are four groups, spaced far apart on x, and each gets its own blast at z 3.
			// Two rabbits make a big rabbit, a frill and a monkey make a MonkeyFrill, three kinds
			// make a Blob, and a monkey with a dragon leaves Goo.
			var cases = new[] {
				(x: -7f, kinds: new[] { Kind.Rabbit, Kind.Rabbit }, result: "Rabbit(Clone)", big: true),
				(x: -2.5f, kinds: new[] { Kind.Frill, Kind.Monkey }, result: "MonkeyFrill(Clone)", big: false),
				(x: 2f, kinds: new[] { Kind.Rabbit, Kind.Frill, Kind.Monkey }, result: "Blob(Clone)", big: false),
				(x: 6.5f, kinds: new[] { Kind.Monkey, Kind.Dragon }, result: "Goo(Clone)", big: false),
			};
			List<Enemy> all = new List<Enemy>();
			foreach (var c in cases)
				for (int i = 0; i < c.kinds.Length; i++) all.Add(Put(c.kinds[i], c.x, 3 + i - c.kinds.Length / 2f));
			Play("wait 1");
			foreach (Enemy e in all) e.StunMe(10);
			GameObject blast = BombBlast();
			foreach (var c in cases) Object.Instantiate(blast, new Vector3(c.x, 0, 3), Quaternion.identity);
			Play("wait 40");
			foreach (var c in cases)
			{
				GameObject made = GameObject.Find(c.result);
				Assert.NotNull(made);
				Assert.InRange(made.transform.position.x, c.x - 1, c.x + 1);
				// isBig is checked only where the result has an Enemy component.
				if (made.GetComponent<Enemy>() != null) Assert.Equal(c.big, made.GetComponent<Enemy>().isBig);
			}
			// One goo, one large result and a three-animal fusion are recorded. Nine placed
			// animals leave three tagged Enemy.
			Assert.Equal(1, PlayerPrefs.GetInt("Goo"));
			Assert.Equal(1, PlayerPrefs.GetInt("Make Large"));
			Assert.Equal(3, PlayerPrefs.GetInt("Max Combined"));
			Assert.Equal(3, GameObject.FindGameObjectsWithTag("Enemy").Length);
		}

		[Fact]
		public void DifficultyRisesEveryThirdStageAndStageWallsCycle()
		{
			Interface hud = Find<Interface>("Main Camera");
			// The difficulty column matches (stage − 1) / 3 with integer division, for example
			// stage 7 gives 6 / 3 = 2. The walls repeat every three stages: Block, then Block
			// West, then none.
			var expected = new[] { (2, 0, "Block"), (3, 0, "Block West"), (4, 1, null), (5, 1, "Block"), (6, 1, "Block West"), (7, 2, null), (10, 3, null) };
			foreach (var (stage, difficulty, wall) in expected)
			{
				hud.changeStage(stage);
				Assert.Equal(difficulty, Interface.difficultyRating);
				Assert.Equal(wall == "Block", GameObject.Find("Block") != null);
				Assert.Equal(wall == "Block West", GameObject.Find("Block West") != null);
			}
			// Reaching stage 10 unlocks Survive Bronze but not Silver.
			Assert.True(Achievements.SurviveBronze);
			Assert.False(Achievements.SurviveSilver);
		}

		[Fact]
		public void EachCreatureIsWorthItsPointsSmallOrBig()
		{
			// Both tables are indexed by the creatureType value, so their order must follow the
			// enum. Each big value is 2.5 times the small one, for example 360 becomes 900.
			int[] small = { 10, 20, 30, 60, 80, 100, 280, 320, 360 };
			int[] big = { 25, 50, 75, 150, 200, 250, 700, 800, 900 };
			foreach (Kind kind in System.Enum.GetValues(typeof(Kind)))
				foreach (bool isBig in new[] { false, true })
				{
					Enemy e = Put(kind, 5, 3);
					Play("wait 1");
					// superSizeMe is applied before trapping. The gain is read right after TrapMe
					// starts, and each creature is destroyed before the next one is placed.
					if (isBig) e.superSizeMe();
					int before = DrController.Score;
					e.StartCoroutine("TrapMe");
					Assert.Equal((isBig ? big : small)[(int)kind], DrController.Score - before);
					Object.Destroy(e.gameObject);
				}
			// Trapping one of every kind at both sizes fills the per-kind tallies and unlocks the
			// three collection achievements.
			Assert.Equal(1, DrController.trappedEvilScientistBig);
			Assert.Equal(1, DrController.trappedFrillRabbit);
			Assert.True(Achievements.oneOfEachS && Achievements.oneOfEachB && Achievements.doppelganger);
		}

		[Fact]
		public void HealthIsCappedAndNoHitLandsWhileImmuneOrDown()
		{
			DrController dr = GameObject.FindWithTag("Player").GetComponent<DrController>();
			// A health of 120 is cut to 100 within one frame.
			DrController.playerHealth = 120;
			Play("wait 1");
			Assert.Equal(100, DrController.playerHealth);
			// Two back-to-back 30-point hits cost only 30, because the first one makes the doctor
			// immune. After 91 frames the doctor is back to AverageJoe.
			dr.getHit(30);
			dr.getHit(30);
			Assert.Equal(70, DrController.playerHealth);
			Play("wait 91");
			Assert.Equal(DrController.damageImmune.AverageJoe, dr.damageimmune);
			// No hit lands while the doctor is Incapacitated.
			dr.damageimmune = DrController.damageImmune.Incapacitated;
			dr.getHit(30);
			Assert.Equal(70, DrController.playerHealth);
		}
	}
}
