/*
 * Checks the game's numeric rules by setting GameManager's and other static fields directly,
 * running frames and asserting the outcome. The rules covered are difficulty steps, score rate,
 * the gauge and multiplier, obstacle copies and patterns, the saved file's layout, the ad
 * callback, skipping the pill count, achievements and the purchase handler. ObstacleManager's
 * private members are reached by reflection. Each test starts from Play's fresh boot and a new
 * data folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class RuleTests : Play
{
	/// <summary>
	/// Reflection flags that reach ObstacleManager's private instance fields and methods.
	/// </summary>
	const BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;

	[Fact]
	public void DifficultyStepsAtEachTimerDifThreshold()
	{
		// Paired by index with levels. Below 0.8 gives 1, 0.8 up to 1.3 gives 1.5, 1.3 up to 3
		// gives 2, 3 up to 4 gives 3, and 4 gives 4.
		float[] timers = { 0.5f, 0.79f, 0.8f, 1.29f, 1.3f, 2.99f, 3, 3.99f, 4 };
		float[] levels = { 1, 1, 1.5f, 1.5f, 2, 2, 3, 3, 4 };
		// One frame first, so the scene is running before timerDif is changed.
		Frames(1);
		for (int i = 0; i < timers.Length; i++)
		{
			GameManager.timerDif = timers[i];
			Frames(1);
			Assert.Equal(levels[i], GameManager.difficulty);
		}
	}

	[Fact]
	public void ScoreRateIsEightTimesTheMultiplierAndPastOneTheRoundedTimerDif()
	{
		StartRun();
		Away();
		Safe(0.5f);
		Multiplicateur.jaugeSize = 80;
		GameManager.multiplyValue = 2;
		GameManager.timerDif = 1.6f;
		int before = GameManager.score;
		Safe(1);
		// 8 × multiplier 2 × round(1.6) = 2 gives 32 points a second; the range allows for frame
		// rounding.
		Assert.InRange(GameManager.score - before, 31, 33);
		GameManager.timerDif = 0.9f;
		before = GameManager.score;
		Safe(1);
		// At timerDif 0.9, which is not past 1, only 8 × 2 = 16 a second remains.
		Assert.InRange(GameManager.score - before, 15, 17);
	}

	[Fact]
	public void GaugeStepShrinksWithTheMultiplierLevelsUpAt95AndDrainsBackToX1()
	{
		StartRun();
		Away();
		float[] gains = new float[7];
		foreach (int level in new[] { 1, 6 })
		{
			Multiplicateur.jaugeSize = 50;
			GameManager.multiplyValue = level;
			GameManager.canAddBonus = true;
			Safe(0.7f);
			// Gain over 0.7 s from a gauge of 50 with canAddBonus set, kept for x1 and for x6.
			gains[level] = Multiplicateur.jaugeSize - 50;
		}
		Assert.InRange(gains[1], 8, 9);
		Assert.InRange(gains[6], 3, 4);
		Multiplicateur.jaugeSize = 95;
		Safe(1 / 60f);
		// At x6, reaching 95 neither raises the multiplier nor plays the level-up sound.
		Assert.Equal(6, GameManager.multiplyValue);
		Assert.DoesNotContain("sound: level up", output.ToString());
		Multiplicateur.jaugeSize = 95;
		GameManager.multiplyValue = 3;
		Safe(1 / 60f);
		Assert.Equal(4, GameManager.multiplyValue);
		Assert.Contains("sound: level up", output.ToString());
		Safe(1);
		// One second after the level-up from x3 to x4, the gauge is at 31 to 33.
		Assert.InRange(Multiplicateur.jaugeSize, 31, 33);
		Multiplicateur.jaugeSize = 5.5f;
		Safe(0.5f);
		Assert.Equal(1, GameManager.multiplyValue);
		// From 5.5 the multiplier falls back to x1 and the gauge stops at exactly 5.
		Assert.Equal(5, Multiplicateur.jaugeSize);
		Assert.Equal(1, Find<MaminetteHeading>().GetComponent<Animator>().GetInteger("animID"));
	}

	[Fact]
	public void LaunchObstacleAddsCopiesAt90And180DegreesAndOnlyTheFirstScores()
	{
		Frames(1);
		ObstacleManager spawner = Find<ObstacleManager>();
		MethodInfo launch = typeof(ObstacleManager).GetMethod("launchObstacle", hidden);
		// Expected angles of each launched copy relative to the first, keyed by the number passed
		// to launchObstacle.
		Dictionary<float, float[]> copies = new Dictionary<float, float[]> { { 1, new float[] { 0 } }, { 2, new float[] { 0, 90 } }, { 3, new float[] { 0, 90, 180 } }, { 4, new float[] { 0, 180 } } };
		foreach (KeyValuePair<float, float[]> number in copies)
		{
			float[] angles = null;
			// number 4 falls back to a single spawn on half its launches: launch again until it copies.
			for (int i = 0; i < 20 && (angles == null || number.Key == 4 && angles.Length == 1); i++)
			{
				typeof(ObstacleManager).GetField("canRotate", hidden).SetValue(spawner, false);
				launch.Invoke(spawner, new object[] { number.Key, 30f });
				List<ObstacleMoove> launched = Obstacles();
				float first = launched[0].transform.eulerAngles.y;
				// Angles are taken relative to the first copy and wrapped to 0..360, so a first
				// copy at 350 and a second at 80 give (80 − 350 + 360) % 360 = 90.
				angles = launched.Select(o => (float)Math.Round((o.transform.eulerAngles.y - first + 360) % 360)).ToArray();
				// Exactly one copy of each launch may add score.
				Assert.Single(launched, o => o.canAddScore);
				launched.ForEach(o => UnityEngine.Object.Destroy(o.gameObject));
				// A frame after Destroy, so the next attempt's Obstacles lists only its own
				// launch.
				Frames(1);
			}
			Assert.Equal(number.Value, angles);
		}
	}

	[Fact]
	public void PatternOneLaunchesNineObstaclesOnItsNineStepsAndNoneAfterItEnds()
	{
		StartRun();
		Away();
		// Starting the pattern at step 9 with pattern 1 selected.
		typeof(ObstacleManager).GetField("patternIndex", hidden).SetValue(Find<ObstacleManager>(), 9);
		ObstacleManager.patterns = 1;
		HashSet<ObstacleMoove> seen = new HashSet<ObstacleMoove>();
		int beforeItEnds = 0;
		// At most 600 frames; the loop stops on the frame that resets patterns away from 1.
		for (int i = 0; i < 600 && ObstacleManager.patterns == 1; i++)
		{
			// Taken before the frame runs, so on the last pass it holds the count from before the
			// pattern ended; 9 here and 9 in seen means the ending frame launched nothing.
			beforeItEnds = seen.Count;
			// Set before every frame, so each frame is allowed to launch a step.
			ObstacleManager.canPop = true;
			Frames(1);
			seen.UnionWith(Obstacles());
		}
		Assert.Equal(0, ObstacleManager.patterns);
		Assert.Equal(9, beforeItEnds);
		Assert.Equal(9, seen.Count);
	}

	[Fact]
	public void SavedStatsKeepTheirTagAndLayoutAndOtherFilesAreIgnored()
	{
		string file = Path.Combine(dataPath, "player_Info.data");
		GameManager.bestScore = 321;
		GameManager.totalTimePlayed = 12.5f;
		GameManager.numberOfGames = 4;
		GameManager.numberOfPills = 7;
		GameManager.numberOfObstacles = 9;
		PlayerData.Save_Data();
		byte[] bytes = File.ReadAllBytes(file);
		Assert.Equal(24, bytes.Length);
		// The layout is: int tag 2 at offset 0, best score and time as floats at 4 and 8, then
		// games, pills and obstacles as ints at 12, 16 and 20, which gives 24 bytes.
		Assert.Equal(new[] { 2, 4, 7, 9 }, new[] { 0, 12, 16, 20 }.Select(at => BitConverter.ToInt32(bytes, at)));
		Assert.Equal(new[] { 321, 12.5f }, new[] { 4, 8 }.Select(at => BitConverter.ToSingle(bytes, at)));
		GameManager.bestScore = GameManager.totalTimePlayed = GameManager.numberOfGames = GameManager.numberOfPills = GameManager.numberOfObstacles = 0;
		PlayerData.Load_Data();
		Assert.Equal(new float[] { 321, 12.5f, 4, 7, 9 }, new[] { GameManager.bestScore, GameManager.totalTimePlayed, GameManager.numberOfGames, GameManager.numberOfPills, GameManager.numberOfObstacles });
		// With a different tag the file is ignored on load, so bestScore keeps the 1 set just
		// before.
		bytes[0] = 3;
		File.WriteAllBytes(file, bytes);
		GameManager.bestScore = 1;
		PlayerData.Load_Data();
		Assert.Equal(1, GameManager.bestScore);
		// A file with the right tag but only 8 bytes is ignored as well.
		File.WriteAllBytes(file, new byte[] { 2, 0, 0, 0, 0, 0, 0x80, 0x3f });
		PlayerData.Load_Data();
		Assert.Equal(1, GameManager.bestScore);
	}

	[Fact]
	public void TheAdCallbackActsOnlyAfterADefeatAndTheCountdownShowsTheScorePanel()
	{
		StartRun();
		Safe(1);
		Run("ad");
		// An ad answer during play leaves getLucky set and restarts no music.
		Assert.True(GameManager.getLucky);
		Assert.DoesNotContain("sound: run music", output.ToString());
		Die();
		// With no ad answer, nine seconds let the pop-up's countdown run out and bring in the
		// score panel.
		Run("wait 9");
		TweenManager tween = Scenes.gameManager.tweenManager;
		Assert.True(MovedOut(tween.popUpForAd));
		Assert.True(MovedIn(tween.scorePanel));
	}

	[Fact]
	public void SkipIsTakenOnlyWhileCountingAndAddsTheRestOfThePillsAtOnce()
	{
		StartRun();
		Safe(4);
		GameManager.numberOfPillsInThisGame = 50;
		// getLucky is cleared so the defeat skips the ad pop-up and goes straight to the score
		// panel.
		GameManager.getLucky = false;
		Die();
		// The first skip comes before counting starts and must be ignored; three seconds later
		// counting is part way, which is when the second skip is given.
		Run("wait 0.5", "skip", "wait 3");
		int score = GameManager.score, pills = int.Parse(TextOf("panelPills"));
		Assert.InRange(pills, 1, 49);
		Run("skip");
		Frames(4);
		// The rest of the pills shown are added to the score in one go within four frames.
		Assert.Equal(score + pills, GameManager.score);
		Assert.Equal("0", TextOf("panelPills"));
	}

	[Fact]
	public void AchievementsUnlockAtExactMilestonesAndIncrementOncePerDefeat()
	{
		Dictionary<string, double> kept = PlayGamesPlatform.Instance.achievements;
		kept.Clear();
		Frames(1);
		GameManager.score = 499;
		Frames(1);
		// A score of 499 unlocks nothing.
		Assert.Empty(kept);
		GameManager.score = 1500;
		GameManager.numberOfPillsInThisGame = 50;
		Frames(1);
		// A score of 1500 and 50 pills unlock exactly these two achievements, in this key order.
		Assert.Equal(new[] { "YOUR_ACHIEVEMENT_ID_BRONZE_BRAWLER", "YOUR_ACHIEVEMENT_ID_PILL_ADDICT" }, kept.Keys);
		GameManager.defeat = true;
		Frames(1);
		GameManager.defeat = false;
		Frames(1);
		GameManager.defeat = true;
		Frames(1);
		// The stub's IncrementAchievement adds steps to the stored progress, so 50 is the sum of
		// steps reported while the defeat flag was raised twice.
		Assert.Equal(50, kept["YOUR_ACHIEVEMENT_ID_KILLER"]);
		Assert.Equal(50, kept["YOUR_ACHIEVEMENT_ID_DOWNSTREAM_DESTROYER"]);
	}

	/// <summary>
	/// Records whether the handler called FinishPurchase.
	/// </summary>
	class Purchase : IInAppPurchaseResult
	{
		public bool finished;
		public void FinishPurchase() { finished = true; }
	}

	[Fact]
	public void PurchaseHandlerAcceptsOnlyItsSkuAndFinishesThePurchase()
	{
		GoogleMobileAdsDemoHandler handler = new GoogleMobileAdsDemoHandler();
		// Only this sku is accepted; the canceled test sku is refused.
		Assert.True(handler.IsValidPurchase("android.test.purchased"));
		Assert.False(handler.IsValidPurchase("android.test.canceled"));
		Purchase purchase = new Purchase();
		handler.OnInAppPurchaseFinished(purchase);
		Assert.True(purchase.finished);
		Assert.Contains("purchase: Purchase Succeeded! Credit user here.", output.ToString());
	}
}
