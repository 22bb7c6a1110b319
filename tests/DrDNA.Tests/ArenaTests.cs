/*
 * Plays the arena through GameTest's Play command strings and checks the results, mostly against
 * the text that Screen() returns from the recorded GUI calls. The test fields ArenaTests reads and
 * writes are static on DrController, Interface, Time, AudioListener and PlayerPrefs. The tests
 * cover the heads-up display, the tutorial on a first game, pausing, movement against the aim and
 * the mute key.
 */
using UnityEngine;
using Xunit;

namespace DrDNA.Tests
{
	public class ArenaTests : GameTest
	{
		[Fact]
		public void HudShowsCountdownScoreHealthBandAndLives()
		{
			StartGame();
			Play("wait 60");
			// The score is written straight to the static field, and the frame after shows it in
			// the HUD.
			DrController.Score = 30;
			Play("wait 1");
			string hud = Screen();
			Assert.Contains("label (490, 35, 50, 50) \"58\"", hud);
			Assert.Contains("label (872, 27, 200, 20) \"30\"", hud);
			Assert.Contains("\"x3\"", hud);
			// Each pair sits at a band edge: 91 still shows the full bar while 90 shows health90,
			// so a band starts at its lower bound, and only 0 gives the empty bar.
			foreach (var (health, band) in new[] { (100, "healthFull"), (91, "healthFull"), (90, "health90"), (45, "health50"), (1, "health10"), (0, "healthEmpty") })
			{
				DrController.playerHealth = health;
				// One frame per change, so the label is drawn again with the new value before
				// Screen() reads it.
				Play("wait 1");
				Assert.Contains("label (14, 10, 139, 82) <" + band + ">", Screen());
			}
		}

		[Fact]
		public void FirstGameIsPausedBehindTutorialPagesOnlyOnce()
		{
			// This test has no StartGame: clicking the start screen begins the first game, which
			// stops time behind the tutorial.
			Play("mouse 800 275", "click");
			Assert.Equal(0, Time.timeScale);
			Assert.Contains("<txtTutorial1>", Screen());
			Play("mouse 850 75", "click");
			Assert.Contains("<txtTutorialNext2>", Screen());
			Play("mouse 150 75", "click");
			Assert.Contains("<txtTutorial1>", Screen());
			// From page one, three further clicks on next close the tutorial, restore time and
			// record NotVirgin as 1.
			Play("mouse 850 75", "click", "click", "click");
			Assert.Equal(1, Time.timeScale);
			Assert.False(Interface.isPaused);
			Assert.Equal(1, PlayerPrefs.GetInt("NotVirgin"));

			// With the preference now set, reloading Start and starting again must skip the
			// tutorial and leave time running.
			Object.Destroy(GameObject.FindWithTag("Player"));
			Engine.LoadLevel("Start");
			Play("mouse 800 275", "click");
			Assert.Equal("Camera_Perspective", Application.loadedLevelName);
			Assert.Equal(1, Time.timeScale);
			Assert.DoesNotContain("txtTutorial", Screen());
		}

		[Fact]
		public void PauseStopsTimeShowsAchievementsResumesAndGoesBack()
		{
			StartGame();
			// Pause is held for one frame and then released, as a single key press.
			Play("press Pause", "wait 1", "release Pause");
			Assert.Equal(0, Time.timeScale);
			string paused = Screen();
			Assert.Contains("<txtPause>", paused);
			Assert.Contains("\"Goo Maker\"", paused);
			Play("mouse 420 154", "click");
			Assert.Equal(1, Time.timeScale);
			Assert.False(Interface.isPaused);

			// The second pause takes the other button, which goes back to Start, removes the
			// player and restores time.
			Play("press Pause", "wait 1", "release Pause", "mouse 580 154", "click");
			Assert.Equal("Start", Application.loadedLevelName);
			Assert.Null(GameObject.FindWithTag("Player"));
			Assert.Equal(1, Time.timeScale);
		}

		[Fact]
		public void AxesMoveTheDoctorUntilAWallAndThePointerAimsHim()
		{
			StartGame();
			Quiet();
			GameObject player = GameObject.FindWithTag("Player");
			DrController dr = player.GetComponent<DrController>();
			Play(At(8, 0), "axis 1 0", "wait 30");
			Assert.InRange(player.transform.position.x, 2.3f, 2.7f);
			Assert.Equal(DrController.walkingDirection.Forward, dr.walkingdirection);
			Assert.True(player.GetComponent<Animation>().IsPlaying("Forward"));
			Assert.InRange(GameObject.FindWithTag("Reticule").transform.position.x, 7.9f, 8.1f);
			Assert.InRange(dr.lookAngle, -1f, 1f);

			Play("axis -1 0", "wait 1");
			Assert.Equal(DrController.walkingDirection.Backward, dr.walkingdirection);
			// The same left axis reads as Left once the aim turns about 90 degrees, so walking
			// direction is judged against where the doctor looks.
			Play(At(player.transform.position.x, 4), "axis -1 0", "wait 2");
			Assert.InRange(dr.lookAngle, 85f, 95f);
			Assert.Equal(DrController.walkingDirection.Left, dr.walkingdirection);
			Play("axis 0 0", "wait 1");
			Assert.True(player.GetComponent<Animation>().IsPlaying("Idle"));

			// After 200 frames of walking right, the doctor must rest within a narrow range
			// instead of going further.
			Play("axis 1 0", "wait 200");
			Assert.InRange(player.transform.position.x, 8.3f, 8.5f);
		}

		[Fact]
		public void MuteButtonTogglesTheVolume()
		{
			StartGame();
			// Each press of Mute flips the volume, from 1 to 0 and back to 1.
			Play("press Mute", "wait 1", "release Mute", "wait 1");
			Assert.Equal(0, AudioListener.volume);
			Play("press Mute", "wait 1");
			Assert.Equal(1, AudioListener.volume);
		}
	}
}
