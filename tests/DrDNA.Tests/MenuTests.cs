/*
 * Drives the menu scenes with pointer moves and clicks, then reads what was drawn through Screen.
 * Screen returns the text that Program.Show writes: page images as "<name>" and elements as lines
 * such as "label (x, y, w, h) \"text\" #colour size n". The tests cover the title menu, the
 * colours on the achievements page, FormattedLabel layout, tutorial page wrap-around, the credits
 * page and the results screen.
 */
using UnityEngine;
using Xunit;

namespace DrDNA.Tests
{
	public class MenuTests : GameTest
	{
		[Fact]
		public void TitleMenuLoadsTheSceneUnderThePointer()
		{
			// A click at y 400 leaves Start loaded. Each of the other heights loads its own scene,
			// and Start is reloaded before each one.
			Play("mouse 800 400", "click");
			Assert.Equal("Start", Application.loadedLevelName);
			foreach (var (y, scene) in new[] { (275, "Camera_Perspective"), (200, "Tutorial"), (90, "Credits") })
			{
				Engine.LoadLevel("Start");
				Play("mouse 800 " + y, "wait 1");
				// One frame after the pointer moves, the screen holds a button covering the whole
				// 1000 by 625 window.
				Assert.Contains("button (0, 0, 1000, 625)", Screen());
				Play("click");
				Assert.Equal(scene, Application.loadedLevelName);
			}
		}

		[Fact]
		public void AchievementsPageListsEachAchievementInItsColourAndGoesBack()
		{
			// Stored values are seeded first: Goo 5 must show "5/5" in green (#00FF00), and Max
			// Score 120 must show "120/500" in red.
			PlayerPrefs.SetInt("Goo", 5);
			PlayerPrefs.SetInt("Max Score", 120);
			Play("mouse 80 75", "click");
			string page = Screen();
			Assert.Contains("<actualAchievePage>", page);
			Assert.Contains("\"5/5\" #00FF00", page);
			Assert.Contains("\"120/500\" #FF0000", page);
			Assert.Contains("\"Melting Pot\" #FF0000", page);
			// CountTitles finds 20 achievement titles.
			Assert.Equal(20, CountTitles(page));
			Play("mouse 75 180", "click", "wait 1");
			Assert.DoesNotContain("actualAchievePage", Screen());

			// Text before any colour can be seen, and an empty line keeps the height of the one before it.
			new FormattedLabel(500, "plain\n[FS 16]a\n\nb").draw();
			Assert.Contains("label (0, 0, 30, 12) \"plain\" #FFFFFF size 0", GUI.drawn);
			Assert.Contains("label (0, 44, 8, 16) \"b\" #FFFFFF size 16", GUI.drawn);
		}

		static int CountTitles(string page)
		{
			int n = 0;
			// A title is a line drawn at x 110 with size 16.
			foreach (string line in page.Split('\n')) if (line.Contains("label (110,") && line.Contains("size 16")) n++;
			return n;
		}

		[Fact]
		public void TutorialPagesWrapAroundAndExitGoesToStart()
		{
			Engine.LoadLevel("Tutorial");
			Play("wait 1");
			Assert.Contains("<tutorialPage1>", Screen());
			// From page 1, the arrow at x 75 wraps back to page 8. Two clicks at x 945 then go
			// forward through page 1 to page 2, and the button at x 525 returns to Start.
			Play("mouse 75 45", "click");
			Assert.Contains("<tutorialPage8>", Screen());
			Play("mouse 945 45", "click", "click");
			Assert.Contains("<tutorialPage2>", Screen());
			Play("mouse 525 45", "click");
			Assert.Equal("Start", Application.loadedLevelName);
		}

		[Fact]
		public void CreditsGoBackToStart()
		{
			Engine.LoadLevel("Credits");
			Play("wait 1");
			Assert.Contains("<creditsPage>", Screen());
			Play("mouse 495 253", "click");
			Assert.Equal("Start", Application.loadedLevelName);
		}

		[Fact]
		public void ResultsShowEachTrappedKindAndTotalsThenRestart()
		{
			// Two small rabbits at 10 each plus one big rabbit at 25 give "Total 45". A Dragon row
			// appears because one dragon was trapped, and no Monkey row appears because none were.
			DrController.trappedRabbit = 2;
			DrController.trappedRabbitBig = 1;
			DrController.trappedDragon = 1;
			DrController.Score = 365;
			Engine.LoadLevel("Result_Screen");
			Play("wait 1");
			string results = Screen();
			Assert.Contains("\"Sm 10x 2\"", results);
			Assert.Contains("\"Lg 25x 1\"", results);
			Assert.Contains("\"Total 45\"", results);
			Assert.Contains("\"Dragon\"", results);
			Assert.DoesNotContain("\"Monkey\"", results);
			Assert.Contains("\"Total: 365\"", results);
			// The button at (885, 100) opens the achievements page. The two further clicks lead
			// back to Start.
			Play("mouse 885 100", "click", "wait 1");
			Assert.Contains("<actualAchievePage>", Screen());
			Play("mouse 125 80", "click", "mouse 115 45", "click");
			Assert.Equal("Start", Application.loadedLevelName);
		}
	}
}
