/*
 * Plays one run from start to reload. The player dies once, takes the ad's extra life, and then
 * dies a second time, which brings no ad pop-up. The score panel then adds the run's pills into
 * the score, followed by the ribbon, the curtain and the reload to the begin state, with the best
 * score and the saved file checked at the end.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class DefeatTests : Play
{
	TweenManager tween { get { return Scenes.gameManager.tweenManager; } }

	[Fact]
	public void TheAdGivesOneExtraLifeThenTheScorePanelAddsThePillsSavesAndReloads()
	{
		int games = GameManager.numberOfGames;
		StartRun();
		Catch(3);
		Die();
		Run("wait 1.5");
		Assert.True(MovedIn(tween.popUpForAd));
		Assert.Equal(games + 1, GameManager.numberOfGames);
		Run("ad");
		Assert.Equal(2, ObstacleMoove.DownSpeed);
		Assert.False(GameManager.defeat);
		Assert.Contains("sound: run music", output.ToString());
		Safe(1);
		Assert.True(MovedOut(tween.popUpForAd));
		Catch(5);
		Die();
		int score = GameManager.score, pills = GameManager.numberOfPillsInThisGame;
		Run("wait 1.5");
		Assert.True(MovedOut(tween.popUpForAd));
		Assert.True(MovedIn(tween.scorePanel));
		Assert.Equal(score.ToString(), TextOf("panelScore"));
		Assert.Equal(pills.ToString(), TextOf("panelPills"));
		Run("wait 2.5");
		Assert.Equal(score + pills, GameManager.score);
		Assert.Equal("0", TextOf("panelPills"));
		Run("wait 1");
		Assert.True(MovedIn(tween.scoreRuban));
		Run("wait 1");
		Assert.True(tween.rideau.transform.position.y < tween.rideau.m_MoveOut.EndPos.y);
		GameObject oldScene = tween.gameObject;
		Run("wait 1");
		// The reload has to remove the old scene, so its TweenManager's object compares equal to
		// null.
		Assert.True(oldScene == null);
		Assert.Equal("begin", GameManager.state);
		Assert.Equal(score + pills, GameManager.bestScore);
		Assert.Equal(24, new FileInfo(Path.Combine(dataPath, "player_Info.data")).Length);
	}
}
