/*
 * Checks the game's rules end to end by driving a running game through the GameTest harness. Each
 * test starts the game with preset PlayerPrefs entries, moves it forward with Run scripts or
 * direct edits to live objects, and then reads the outcome back from PlayerPrefs or those objects.
 * Die ends a run and waits briefly so that scores and achievements are recorded before the test
 * asserts on them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that play rests on.</summary>
public class RuleTests : GameTest
{
	/// <summary>
	/// Setting lifecount to 0 is what ends the run; the 0.05 second wait gives the game frames to
	/// react before the caller reads PlayerPrefs.
	/// </summary>
	static void Die(float score)
	{
		points.score = score;
		points.lifecount = 0;
		Run("wait 0.05");
	}

	/// <summary>
	/// Reads highscore1 to highscore10 in that order, so index 0 is the top score.
	/// </summary>
	static int[] Table()
	{
		return Enumerable.Range(1, 10).Select(i => PlayerPrefs.GetInt("highscore" + i)).ToArray();
	}

	[Fact]
	public void HighScoreTable_InsertsInOrderAndShiftsTheRestDown()
	{
		Start("showHelp=100 highscore1=100 highscore2=90 highscore3=80 highscore4=70 highscore5=60 highscore6=50 highscore7=40 highscore8=30 highscore9=20 highscore10=10");
		// 55.2 is stored as 55 between 60 and 50, and 10 falls off the end; 5 is below the lowest
		// entry, 20, so the next check sees no change.
		Die(55.2f);
		Assert.Equal(new[] { 100, 90, 80, 70, 60, 55, 50, 40, 30, 20 }, Table());
		Die(5);
		Assert.Equal(new[] { 100, 90, 80, 70, 60, 55, 50, 40, 30, 20 }, Table());
		Die(150);
		Assert.Equal(new[] { 150, 100, 90, 80, 70, 60, 55, 50, 40, 30 }, Table());
		// A score equal to an existing entry is still inserted, giving two 60s.
		Die(60);
		Assert.Equal(new[] { 150, 100, 90, 80, 70, 60, 60, 55, 50, 40 }, Table());
	}

	[Fact]
	public void ScoreAchievements_FollowTheirThresholds()
	{
		Start("showHelp=100");
		string[] keys = { "10000score", "100000score", "1000000score", "5000000score" };
		// Each pair is a score and how many keys, counted from the first, must be set; 999999
		// earns only two because 1000000score needs the full million.
		var cases = new[] { (9999f, 0), (10000f, 1), (999999f, 2), (1000000f, 3), (5000000f, 4) };
		foreach ((float score, int earned) in cases)
		{
			Die(score);
			Assert.Equal(keys.Select((k, i) => i < earned ? 1 : 0), keys.Select(PlayerPrefs.GetInt));
		}
	}

	[Fact]
	public void MultiplierAchievements_CountCoinsAcrossRuns()
	{
		// Starting from 998, one coin per run makes the total 999 and then 1000, and
		// 1000multiplier turns on only when the total reaches 1000.
		Start("showHelp=100 totalCollectedMultipliers=998");
		Run("click play", "key space down", "wait 4");
		Copy("levelblock1", 0);
		Run("wait 0.5");
		Die(0);
		Assert.Equal(999, PlayerPrefs.GetInt("totalCollectedMultipliers"));
		Assert.Equal(0, PlayerPrefs.GetInt("1000multiplier"));
		Run("tap continue", "wait 1.1");
		Copy("levelblock1", 0);
		Run("wait 0.5");
		Die(0);
		Assert.Equal(1000, PlayerPrefs.GetInt("totalCollectedMultipliers"));
		Assert.Equal(1, PlayerPrefs.GetInt("1000multiplier"));
		Assert.Equal(0, PlayerPrefs.GetInt("10000multiplier"));
	}

	[Fact]
	public void ParsecsAchievements_NeedMoreThanEachThreshold()
	{
		Start("showHelp=100");
		// At each threshold plus 0.5 the key stays 0, and one unit further it becomes 1.
		foreach ((float x, string key) in new[] { (1000.5f, "1000parsecs"), (10000.5f, "10000parsecs"), (50000.5f, "50000parsecs") })
		{
			Player.position = new Vector3(x, 0, 0);
			Run("wait 0.05");
			Assert.Equal(0, PlayerPrefs.GetInt(key));
			Player.position = new Vector3(x + 1, 0, 0);
			Run("wait 0.05");
			Assert.Equal(1, PlayerPrefs.GetInt(key));
		}
	}

	[Fact]
	public void Track_NeverRepeatsTheLastFiveAndMostlyBreathesEveryFifthBlock()
	{
		Start();
		Run("tap howtoStandalone(Clone)", "click play", "key space down");
		var blocks = Enumerable.Range(1, 5).Select(n => Find("background" + n).transform).ToArray();
		// Holds the current child of each background slot, so a changed child marks a newly placed
		// block.
		var seen = blocks.Select(b => b.Cast<Transform>().Single()).ToArray();
		// Seeded so the first in-game picks must avoid indices 0 to 2.
		var lastFive = new List<int> { 0, 1, 2, 0, 1 };
		int played = 0, easyFifths = 0, easyOthers = 0;
		for (int frame = 0; frame < 60 * 60 * 10; frame++)
		{
			// Read before the frame so that a block placed on the frame that leaves menu mode is
			// still judged by menu rules.
			bool menu = MenuInGameControl.Instance.menuModeEnabled;
			Engine.Frame();
			for (int i = 0; i < 5; i++)
			{
				Transform block = blocks[i].Cast<Transform>().Single();
				if (block == seen[i]) continue;
				seen[i] = block;
				// levelblock7(Clone) gives index 6.
				int index = int.Parse(block.gameObject.name.Replace("levelblock", "").Replace("(Clone)", "")) - 1;
				if (menu)
				{
					Assert.InRange(index, 0, 2);
					continue;
				}
				Assert.DoesNotContain(index, lastFive);
				lastFive.RemoveAt(0);
				lastFive.Add(index);
				// played counts in-game blocks only, and every fifth one is tested for being easy,
				// which means index below 3.
				bool fifth = ++played % 5 == 0;
				if (index < 3 && fifth) easyFifths++;
				if (index < 3 && !fifth) easyOthers++;
			}
		}
		// An easy pick that repeats one of the last five is retried among all blocks, so most fifth
		// blocks are easy (about two in three), against about one in eight elsewhere.
		Assert.True(played > 200);
		// With played = 250, easy fifths must exceed 50 × 0.4 = 20 and the other easy blocks must
		// stay under 200 × 0.25 = 50.
		Assert.True(easyFifths > played / 5 * 0.4 && easyOthers < played * 4 / 5 * 0.25);
	}

	[Fact]
	public void CameraPose_NeverRepeatsAndSetsTheFollowDistance()
	{
		Start("showHelp=100");
		// Index 1 is the only pose with a follow distance of 4.
		Vector3[] rotations = { new Vector3(0, 34, 0), new Vector3(0, 57, 270), new Vector3(0, 34, 180), new Vector3(0, 35, 320), new Vector3(0, 35, 195) };
		int last = 0;
		for (int i = 0; i < 20; i++)
		{
			camTransition.Instance.translateTheCam();
			Run("wait 2.05");
			Quaternion r = Find("MainCamContainer").transform.rotation;
			int pose = System.Array.FindIndex(rotations, e =>
			{
				Quaternion q = Quaternion.Euler(e);
				// Taking the absolute dot product treats q and -q as the same rotation.
				return System.Math.Abs(q.x * r.x + q.y * r.y + q.z * r.z + q.w * r.w) > 0.9999f;
			});
			// last starts at 0, so the first transition must also move away from pose 0.
			Assert.NotEqual(last, pose);
			Assert.Equal(pose == 1 ? 4f : 3f, cameraFollow.camdistance);
			last = pose;
		}
	}

	[Fact]
	public void Blink_PausesDamageUntilItEnds()
	{
		Play();
		Run("key space down");
		var cube = new GameObject("Cube");
		cube.AddComponent<BoxCollider>();
		cube.transform.parent = Player;
		cube.transform.localPosition = Vector3.zero;
		Run("wait 0.05");
		// The collider stays attached, yet only one life is lost until the extra 0.2 seconds pass.
		Assert.Equal(2, points.lifecount);
		Run("wait 4.4");
		Assert.Equal(2, points.lifecount);
		Run("wait 0.2");
		Assert.Equal(1, points.lifecount);
	}

	[Fact]
	public void HowTo_ShowsOnlyOnTheFirstStart()
	{
		Start();
		Assert.True(Active("howtoStandalone(Clone)"));
		Start();
		Assert.False(Active("howtoStandalone(Clone)"));
		// 1 << 9 selects layer 9 only.
		Assert.Equal(1 << 9, touchControl.Instance.layerMask);
	}

	[Fact]
	public void Language_FollowsTheSystemAndFallsBackToEnglish()
	{
		string lang = System.Environment.GetEnvironmentVariable("LANG");
		// German and Japanese map to their own languages, while Dutch and an empty LANG fall back
		// to English.
		foreach ((string system, string language) in new[] { ("de_DE.UTF-8", "German"), ("ja_JP.UTF-8", "Japanese"), ("nl_NL.UTF-8", "English"), ("", "English") })
		{
			System.Environment.SetEnvironmentVariable("LANG", system);
			Start("showHelp=100");
			Assert.Equal(language, Localization.instance.currentLanguage);
		}
		// Restores LANG so that later tests see the machine's own setting.
		System.Environment.SetEnvironmentVariable("LANG", lang);
	}
}
