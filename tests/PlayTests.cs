/*
 * Drives the game's scene through the console host, one xUnit fact per feature. Each test starts
 * the scene by way of GameTest and feeds it script lines such as waits, taps, clicks, keys,
 * touches and sent messages. It then checks the game's static fields, objects found by name and
 * label text. Each asserted number is tied to the waits run before it in the same test. Static
 * state such as points and MoveBackground is shared by all tests, and GameTest's assembly setting
 * stops them from running in parallel.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One short test for each thing the game offers, in the order of play.</summary>
public class PlayTests : GameTest
{
	[Fact]
	public void Start_ComesUpInTheMenuWithTheBarsSlidingApart()
	{
		Start();
		Assert.True(Active("upper") && Active("lower"));
		Run("wait 2.1");
		Assert.False(Active("upper") || Active("lower"));
		Assert.True(AudioController.IsPlaying("expander_15_final_lopped"));
		// The named track counts as playing while the current music's volume is still 0.
		Assert.Equal(0f, Music);
		Assert.True(Active("play") && Active("quit"));
		Assert.False(Active("pause") || Active("score"));
		Assert.True(Player.position.x > 10);
		for (int n = 1; n <= 5; n++)
			Assert.Single(Find("background" + n).transform.Cast<Transform>());
	}

	[Fact]
	public void HowTo_BlocksTheMenuUntilTapped()
	{
		Start();
		Assert.True(Active("howtoStandalone(Clone)"));
		// At first every layer but 8 and 9 takes touches, the complement of 256 | 512; once the
		// how-to is gone, only layer 9 (512) does.
		Assert.Equal(~(1 << 8 | 1 << 9), touchControl.Instance.layerMask);
		Run("click play", "wait 4");
		Assert.True(Active("play"));
		Run("tap howtoStandalone(Clone)");
		Assert.False(Active("howtoStandalone(Clone)"));
		Assert.Equal(1 << 9, touchControl.Instance.layerMask);
	}

	[Fact]
	public void Play_FliesTheMenuOutAndStartsTheRun()
	{
		Start();
		Run("tap howtoStandalone(Clone)");
		// The truncated x brackets the distance recorded at the click: for x 37.6 the int is 37,
		// so oldTotalMeters must lie in 37..38.
		int x = (int)Player.localPosition.x;
		Run("click play");
		// t is used as given here, whereas Unity's Quaternion.Lerp clamps t to 0..1, so a t
		// outside that range extrapolates instead of stopping at a or b.
		Assert.False(Active("quit"));
		Assert.InRange(points.oldTotalMeters, x, x + 1);
		// Scroll speed reads 100 at 1.6 s after the click and the run speed 5 at 2.6 s; by 4.1 s
		// the run's display is up with 3 lives.
		Run("wait 1.6");
		Assert.Equal(100f, MoveBackground.scrollspeed);
		Run("wait 1");
		Assert.Equal(5f, MoveBackground.scrollspeed);
		Run("wait 1.5");
		Assert.False(Active("play"));
		Assert.True(Active("pause") && Active("score"));
		Assert.Equal(0.9f, Music, 3);
		Assert.Equal(3, points.lifecount);
		Assert.InRange(points.score, 0, 10);
	}

	[Fact]
	public void ScoreLine_Grows10ASecondTimesTheMultiplier()
	{
		Play();
		Run("key space down", "wait 0.1");
		float before = points.score;
		Run("wait 1");
		// Holding space keeps the player jumping; one second must add 10 times the multiplier,
		// give or take 5 %.
		Assert.InRange(points.score - before, 9.5f * points.multiplier, 10.5f * points.multiplier);
		// For score 123.7, multiplier 2 and 3 lives, the label is "123", "2 multi" and "3 life" on
		// three lines.
		Assert.Equal((int)points.score + "\n" + (int)points.multiplier + " multi\n" + points.lifecount + " life", Text("score"));
	}

	[Fact]
	public void Steer_ByTouchKeysAndScrollBar()
	{
		Play();
		Run("touch 1 began 100 240", "wait 0.05", "touch 1 moved 100 380", "wait 0.05", "touch 1 ended 100 380", "wait 0.05");
		// A 140-pixel upward drag, y 240 to 380, must give about -6.833; holding down for 0.5 s
		// then adds 4.5, to about -2.333.
		Assert.Equal(-1 - 35f / 6, Player.localScale.y, 3);
		Assert.Equal(Player.localScale.y, Find("trail").GetComponent<TrailRenderer>().startWidth);
		Run("key down down", "wait 0.5", "key down up");
		Assert.Equal(-1 - 35f / 6 + 4.5f, Player.localScale.y, 3);
		Run("drag scrollbar 0.5");
		Assert.Equal(4f, Player.localScale.y);
	}

	[Fact]
	public void Jump_BySpaceRightMouseTouchAndJumpButton()
	{
		Play();
		string[][] presses =
		{
			new[] { "key space down", "key space up" }, new[] { "mouse right down 600 240", "mouse right up 600 240" },
			new[] { "touch 2 began 600 240", "touch 2 ended 600 240" }, new[] { "send jumpbutton OnPress true", "send jumpbutton OnPress false" },
		};
		foreach (string[] press in presses)
		{
			Run(press[0], "wait 0.1");
			// Held, the player is at z -1 with the up material; released, it is back at z 0 with
			// the down material.
			Assert.Equal(-1f, Player.position.z);
			Assert.Equal("playerUp (Instance)", Find("rolle").renderer.material.name);
			Run(press[1], "wait 0.1");
			Assert.Equal(0f, Player.position.z);
			Assert.Equal("playerDown (Instance)", Find("rolle").renderer.material.name);
		}
	}

	[Fact]
	public void Obstacle_CostsALifeShakesAndBlinks()
	{
		Play();
		Run("key space down");
		// Space is held, so the player is at z -1, where Ahead puts the box; the hit comes within
		// 0.45 s.
		Ahead("Cube", 1.5f);
		int lives = points.lifecount;
		Run("wait 0.45");
		Assert.Equal(lives - 1, points.lifecount);
		Assert.NotEqual(Vector3.zero, Find("Main Camera").transform.localPosition);
		Assert.Equal(0.5f, Find("rolle").renderer.material.color.a);
		Run("wait 2.5");
		// After the 2.5 s wait the shake is over: the camera is back at the origin and its
		// rotation's w is back to 1.
		Assert.Equal(Vector3.zero, Find("Main Camera").transform.localPosition);
		Assert.Equal(1f, Find("Main Camera").transform.localRotation.w);
	}

	[Fact]
	public void Coin_RaisesTheMultiplierOnceAndSlidesAway()
	{
		Play();
		Run("key space down");
		GameObject coin = Copy("levelblock1", 0).transform.Cast<Transform>().First(t => t.gameObject.name == "coin").gameObject;
		float multiplier = points.multiplier;
		// A copy of levelblock1 at the player's x: within 1.1 s the multiplier rises by exactly
		// one, the coin loses its collider and it moves to z -3.
		Run("wait 1.1");
		Assert.Equal(multiplier + 1, points.multiplier);
		Assert.Null(coin.collider);
		Assert.Equal(-3f, coin.transform.position.z, 3);
	}

	[Fact]
	public void SpeedUp_AddsSpeedMovesTheCameraAndGoesAfter20Seconds()
	{
		Play();
		Run("key space down");
		GameObject speedup = Copy("speedup", 1.5f);
		Run("wait 0.5");
		Assert.Equal(5.5f, MoveBackground.scrollspeed);
		Run("wait 2");
		Assert.Contains(cameraFollow.camdistance, new[] { 3f, 4f });
		// The waits total 0.5 + 2 + 17.6 = 20.1 s, just past the 20 s life of the speed-up.
		Run("wait 17.6");
		Assert.False(speedup.activeInHierarchy);
	}

	[Fact]
	public void Track_BackgroundJumps60AheadWithAnEasyBlockInTheMenu()
	{
		Start();
		Run("wait 3.2");
		Transform background = Find("background1").transform;
		Assert.Equal(60f, background.position.x);
		Assert.Matches(@"^levelblock[123]\(Clone\)$", background.Cast<Transform>().Single().gameObject.name);
	}

	[Fact]
	public void Death_SavesTheHighScoreAndShowsPlayAgain()
	{
		Play();
		Run("key space down");
		// With one life left, the box's hit within 0.3 s ends the run.
		points.lifecount = 1;
		Ahead("Cube", 1.5f);
		Run("wait 0.3");
		Assert.True(points.dead);
		Assert.Equal((int)points.score, PlayerPrefs.GetInt("highscore1"));
		Assert.Equal("play again", Text("continue_label"));
		Assert.True(pausedeathscreen.Instance.pausefromdeath && Active("continue") && Active("menubutton"));
		Run("wait 1");
		Assert.Equal(0f, Music);
	}

	[Fact]
	public void PlayAgain_ResetsTheRunAndReturnsTheCollider()
	{
		Play();
		Run("key space down");
		// With no lives left, the run ends within 0.1 s, so continue acts as play again.
		points.lifecount = 0;
		Run("wait 0.1", "tap continue");
		Assert.False(Player.GetComponent<BoxCollider>().enabled);
		Assert.True(points.score < 1 && points.multiplier == 1 && points.lifecount == 3 && !points.dead);
		// Speed is back at 5 after 1.05 s; the collider returns and continue hides by 2.1 s.
		Run("wait 1.05");
		Assert.Equal(5f, MoveBackground.scrollspeed);
		Run("wait 1.05");
		Assert.True(Player.GetComponent<BoxCollider>().enabled);
		Assert.False(Active("continue"));
	}

	[Fact]
	public void Pause_StopsTheRunUntilContinue()
	{
		Play();
		Run("tap pause");
		float x = Player.position.x;
		Run("wait 1");
		Assert.Equal(x, Player.position.x);
		Assert.Equal("resume", Text("continue_label"));
		Run("tap continue", "wait 1");
		Assert.True(MoveBackground.run && Player.position.x > x);
		Assert.False(Active("continue"));
	}

	[Fact]
	public void BackToMenu_RemovesSpeedUpsAndFliesTheMenuIn()
	{
		Play();
		Copy("speedup", 30);
		// The return to the menu must remove a speed-up placed 30 ahead; 3.1 s lets the menu items
		// reach their resting position.
		Run("tap pause", "tap menubutton", "wait 3.1");
		Assert.False(Active("SpeedUp(Clone)") || Active("overlay") || Active("pause"));
		Assert.True(Active("quit"));
		Assert.Equal(new Vector3(-0.2f, 0, -3.5f), Find("menuitems").transform.localPosition);
		Assert.Equal(1 << 9, touchControl.Instance.layerMask);
	}

	[Fact]
	public void HighScoreList_ShowsTheTenSavedScores()
	{
		// GameTest.Start turns spaces into line breaks, one key=value per line; tests given
		// showHelp=100 click menu items without tapping the how-to first.
		Start("showHelp=100 highscore1=900 highscore2=300");
		Run("click Gamecenter");
		Assert.Equal("[0182c4]leaderboard", Text("highscore_heading"));
		Assert.Equal("[AF1c20]900", Text("points_highscore1"));
		Assert.Equal("[AF1c20]300", Text("points_highscore2"));
		// Only two of the ten slots are saved, so the rest show 0.
		Assert.Equal("[AF1c20]0", Text("points_highscore10"));
		Assert.False(Find("play").collider.enabled);
		Run("tap highscore_close");
		Assert.False(Active("points_highscore1") || Active("highscore_bg"));
		Assert.True(Find("play").collider.enabled);
	}

	[Fact]
	public void AchievementList_MarksEarnedAndOpen()
	{
		// An achievement whose key is 1 shows green, 0ecd29; open ones show red, AF1c20.
		Start("showHelp=100 10000score=1");
		Run("click achievements");
		Assert.Equal("[0182c4]achievements", Text("highscore_heading"));
		Assert.Equal("[0ecd29]Reach a score of 10,000", Text("highscore1"));
		Assert.Equal("[AF1c20]Travel 50,000 parsecs", Text("highscore10"));
		Run("tap highscore_close");
		Assert.False(Active("highscore1"));
	}

	[Fact]
	public void Achievements_AreEarnedWhileRunningAndKept()
	{
		Start("showHelp=100");
		Player.position = new Vector3(1001.5f, 0, 0);
		Run("wait 0.1");
		// The second Start writes no prefs, so it reads the file that the first run saved the
		// 1,000 parsecs achievement into.
		Start();
		Run("click achievements");
		Assert.Equal("[0ecd29]Travel 1,000 parsecs", Text("highscore8"));
	}

	[Fact]
	public void About_OpensClosesAndLeadsToTheHowTo()
	{
		Start("showHelp=100");
		Run("click about");
		Assert.True(Active("about_text") && Active("about_howto") && Active("about_bg") && Active("about_back"));
		Assert.False(Find("play").collider.enabled);
		Run("tap about_back");
		Assert.False(Active("about_text"));
		Assert.True(Find("play").collider.enabled);
		Run("click about", "tap about_howto");
		Assert.True(Active("howtoStandalone(Clone)"));
		Assert.False(Active("about_text"));
	}

	[Fact]
	public void Quit_EndsTheProgram()
	{
		Start();
		Run("tap quit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LoadingBars_CloseShowLoadingAndLoadTheLevel()
	{
		Start();
		touchControl before = touchControl.Instance;
		// Sends startloadingscreen with the argument game to Managers; by 1.55 s the level has
		// reloaded, as the new touchControl instance shows.
		Run("send Managers startloadingscreen game", "wait 1.25");
		Assert.True(Active("loading") && Active("upper"));
		Run("wait 0.3");
		Assert.NotSame(before, touchControl.Instance);
		Assert.False(Active("loading"));
		Assert.True(Active("upper"));
		Run("wait 2.1");
		Assert.False(Active("upper"));
	}

	[Fact]
	public void OverlayAndMarkerLabels_AreFilled()
	{
		Play();
		Run("tap pause");
		Assert.Equal((int)points.score + " [0182c4]points", Text("points"));
		Assert.Matches(@"^\d+ \[AF1c20\]parsecs$", Text("parsecs"));
		Assert.Matches(@"^\[e4e5e5\]\d+ PARSECS$", Text("marker"));
	}

	[Fact]
	public void SmallScreens_TakeTheSmallFont()
	{
		// At 800 by 480 the hints sit at a quarter and three quarters of the width and half the
		// height down.
		Start(null, 800, 480);
		Run("wait 0.1");
		Assert.Equal(new Vector3(16, 16, 1), pausedeathscreen.Instance.continueplayagain.transform.localScale);
		Assert.Equal(new Vector3(200, -240, 0), Find("scrollhint").transform.localPosition);
		Assert.Equal(new Vector3(600, -240, 0), Find("jumphint").transform.localPosition);
		Vector3 play = Find("play").transform.position;
		Assert.Equal(new Vector3(play.x + 0.3f, play.y - 0.1f, 0.7f).ToString(), Find("play_label").transform.position.ToString());
		Start(null, 1024, 768);
		Assert.Equal(Vector3.one, pausedeathscreen.Instance.continueplayagain.transform.localScale);
	}

	[Fact]
	public void Expander_WidensAndMovesWithTouches()
	{
		Start();
		Transform cube = Find("expander").transform;
		// A 160-pixel drag right widens the cube to 1.2 at x 0.1; a 320-pixel drag left narrows it
		// to 1 and moves it 0.4 further left, to -0.3.
		Run("touch 1 began 600 100", "wait 0.05", "touch 1 moved 760 100", "wait 0.05", "touch 1 ended 760 100", "wait 0.05");
		Assert.Equal(1.2f, cube.localScale.x, 3);
		Assert.Equal(0.1f, cube.position.x, 3);
		Run("touch 2 began 600 100", "wait 0.05", "touch 2 moved 280 100", "wait 0.05");
		Assert.Equal(1f, cube.localScale.x);
		Assert.Equal(0.1f - 0.2f - 0.2f, cube.position.x, 3);
		// Measured from the cube, a press just right of its centre takes the right edge.
		Run("touch 2 ended 280 100", "wait 0.05");
		Find("expander").GetComponent<ExpanderInput>().inputRelativeToCube = true;
		float x = Camera.main.WorldToScreenPoint(cube.position).x;
		// The press lands 10 pixels right of the cube's own screen x and drags 90 further.
		Run("touch 3 began " + (x + 10) + " 240", "wait 0.05", "touch 3 moved " + (x + 100) + " 240", "wait 0.05");
		Assert.True(cube.localScale.x > 2f);
	}

	[Fact]
	public void Music_FadesInOver2SecondsAndOutOver1()
	{
		Start();
		Run("tap howtoStandalone(Clone)", "click play", "wait 2.5");
		// The volume is near 0.45, half of the full 0.9 reached by 3.5 s; a pause brings it back
		// there in 0.5 s and to 0 by 1.1 s.
		Assert.InRange(Music, 0.4f, 0.5f);
		Run("wait 1");
		Assert.Equal(0.9f, Music, 3);
		Run("tap pause", "wait 0.5");
		Assert.InRange(Music, 0.4f, 0.5f);
		Run("wait 0.6");
		Assert.Equal(0f, Music);
	}

	[Fact]
	public void MenuRunner_KeepsItsFigureAtScale2AndFollowDistance5()
	{
		Start();
		Run("wait 0.5");
		Assert.Equal(2f, Find("menurunner").transform.localScale.y);
		Assert.Equal(5f, cameraFollow.camdistance);
		Assert.True(MoveBackground.run);
	}

	class RenderProbe : MonoBehaviour
	{
		/// <summary>
		/// Records GL.wireframe during the camera's pre-render, so the test can see that it was on
		/// while drawing and off again afterwards.
		/// </summary>
		public bool wireframeSeen;
		void OnPreRender() { wireframeSeen = GL.wireframe; }
	}

	[Fact]
	public void Housekeeping_CollectsGarbageAndDrawsWireframe()
	{
		Start();
		RenderProbe probe = Find("Main Camera").AddComponent<RenderProbe>();
		int collections = GC.CollectionCount(2);
		Run("wait 1");
		Assert.True(GC.CollectionCount(2) - collections >= 2);
		Assert.True(probe.wireframeSeen);
		Assert.False(GL.wireframe);
	}
}
