/*
 * Checks what persists and what is reset across play. It covers an unlock written to
 * PlayerPrefs.txt along with its sliding pop-up, a single KongregateAPI that submits stats once it
 * is given the player, and a second game in the same process that starts without the first game's
 * stage, walls or tallies. Animals are trapped by calling StunMe and then starting the TrapMe
 * coroutine, without shooting.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace DrDNA.Tests
{
	public class ProgressTests : GameTest
	{
		[Fact]
		public void AnUnlockIsStoredAndItsPopUpSlidesInAndOut()
		{
			StartGame();
			Quiet();
			// Trapping a frill (20 points) from 490 reaches 510. This is stored as "Max Score" and
			// unlocks Score Bronze. The check runs right after StartCoroutine, with no frame in
			// between.
			DrController.Score = 490;
			Enemy frill = Put(Enemy.creatureType.Frill, 3, 0);
			Play("wait 1");
			frill.StunMe(5);
			frill.StartCoroutine("TrapMe");
			Assert.Contains("Max Score\ti510", File.ReadAllText("PlayerPrefs.txt"));
			Assert.True(Achievements.ScoreBronze);
			achievePopUp popUp = GameObject.Find("Achievement Pop-up(Clone)").GetComponent<achievePopUp>();
			Assert.Contains("Score Bronze", popUp.Cheevo);
			// The pop-up reaches MaxY within 60 frames and shows its text. After 150 more frames
			// it has moved back below MaxY, and after 60 more it is destroyed.
			Play("wait 60");
			Assert.Equal(popUp.MaxY, popUp.startY);
			Assert.Contains("\"Achieved: \n Score Bronze\"", Screen());
			Play("wait 150");
			Assert.True(popUp.startY < popUp.MaxY);
			Play("wait 60");
			Assert.Null(GameObject.Find("Achievement Pop-up(Clone)"));

			// Raising the stored maximum to 600 stores it but makes no new pop-up.
			Find<Achievements>("Main Camera").setMaxScore(600);
			Assert.Null(GameObject.Find("Achievement Pop-up(Clone)"));
			Assert.Equal(600, PlayerPrefs.GetInt("Max Score"));
		}

		[Fact]
		public void KongregateIsOneInstanceAndGetsScoresOnceThePageKnowsThePlayer()
		{
			// Loading Credits and then Start again must still leave exactly one KongregateAPI.
			Engine.LoadLevel("Credits");
			Engine.LoadLevel("Start");
			Play("wait 1");
			Assert.Single(Object.FindObjectsOfType(typeof(KongregateAPI)));
			// The message argument splits on '|' into the user id, the user name and the token.
			Play("message KongregateAPI OnKongregateAPILoaded 42|doctor|t0k3n");
			KongregateAPI kong = Find<KongregateAPI>("KongregateAPI");
			Assert.True(kong.IsKongregate);
			Assert.Equal(42, kong.UserId);
			Assert.Equal("doctor", kong.UserName);
			Assert.Equal("t0k3n", kong.GameAuthToken);

			StartGame();
			Quiet();
			// Entering the arena submits Achievements 0. Trapping a rabbit worth 10 submits Score
			// 10 within 70 frames.
			Assert.Contains("ExternalCall kongregate.stats.submit Achievements 0", log.ToString());
			Enemy rabbit = Put(Enemy.creatureType.Rabbit, 3, 0);
			Play("wait 1");
			rabbit.StunMe(5);
			rabbit.StartCoroutine("TrapMe");
			Play("wait 70");
			Assert.Contains("ExternalCall kongregate.stats.submit Score 10", log.ToString());
		}

		[Fact]
		public void ASecondGameInTheSameRunStartsAfresh()
		{
			StartGame();
			Find<pickUpSpawner>("Pick-up Spawner").enabled = false;
			// The timer is set just short of 60 so the stage ends during the 130-frame wait. A
			// trapped frill and fast spawning then give the first game state that could carry
			// over.
			Find<Interface>("Main Camera").timeElapsed = 59.9f;
			Play("wait 130");
			Enemy frill = Put(Enemy.creatureType.Frill, 3, 0);
			Play("wait 1");
			frill.StunMe(5);
			frill.StartCoroutine("TrapMe");
			Find<AnimalSpawner>("Main Camera").spawnRate = 0.05f;
			// The game is paused and the click at (580, 154) leaves it. The next click at (800,
			// 275) starts the second game.
			Play("wait 120", "press Pause", "wait 1", "release Pause", "mouse 580 154", "click");

			Play("mouse 800 275", "click");
			Find<pickUpSpawner>("Pick-up Spawner").enabled = false;
			Play("wait 130");
			Assert.NotNull(GameObject.FindWithTag("Enemy"));
			Find<Interface>("Main Camera").timeElapsed = 59.9f;
			Play("wait 130");
			// In the second game the wall after one stage end is Block, not Block West. The
			// results page lacks the first game's "Sm 20x 1" frill row.
			Assert.NotNull(GameObject.Find("Block"));
			Assert.Null(GameObject.Find("Block West"));
			Engine.LoadLevel("Result_Screen");
			Play("wait 1");
			Assert.DoesNotContain("\"Sm 20x 1\"", Screen());
		}
	}
}
