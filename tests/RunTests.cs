/*
 * Drives the game scene through scripted time and input and checks the outcome through static
 * state on GameManager and other types, object transforms, animator parameters, UI text and the
 * logged "sound:" lines in output. The helpers that start a run, advance time, press inputs, catch
 * pills or die come from Play. Counters such as numberOfObstacles and numberOfPills are read
 * before a run so that the per-game counts can be checked against the cumulative totals.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : Play
{
	[Fact]
	public void StartHidesTheMenuAndTheScoreGrowsWithTime()
	{
		GameManager.bestScore = 100;
		Engine.Load("GAME");
		StartRun();
		Assert.Contains("sound: voice start", output.ToString());
		Assert.Equal("speedUpTransition", GameManager.state);
		float marker = Named("me").transform.position.y;
		Safe(3);
		Assert.Equal(Vector3.zero, Scenes.gameManager.buttonStart.transform.localScale);
		// After three seconds of play the score must land between 23 and 25, so any change to the
		// scoring rate fails here.
		Assert.InRange(GameManager.score, 23, 25);
		// The score label is a newline, "SCORE ", a newline and four spaces, then the number.
		Assert.Equal("\nSCORE \n    " + GameManager.score, TextOf("scoreText"));
		Assert.True(Named("me").transform.position.y > marker);
	}

	[Fact]
	public void SceneryFallsCeilingsExplodeAndTheSkyCeilingTakesTheRunThroughGoToSky()
	{
		StartRun();
		Vector3 camera = Camera.main.transform.localPosition, planet = Named("planet").transform.position;
		Safe(2);
		Assert.Contains("sound: explosion", output.ToString());
		Assert.True(Named("ceiling").GetComponent<Animator>().GetBool("explode"));
		Assert.NotEqual(camera, Camera.main.transform.localPosition);
		// This steps at 60 frames per second for at most 600 frames (ten seconds) until goToSky is
		// reached, so a stuck transition fails at the assert instead of hanging.
		for (int i = 0; i < 600 && GameManager.state != "goToSky"; i++)
			Safe(1 / 60f);
		Assert.Equal("goToSky", GameManager.state);
		Assert.False(ObstacleManager.canPop);
		Safe(2);
		Assert.Equal("run", GameManager.state);
		Assert.True(ObstacleManager.canPop);
		Assert.DoesNotContain(Engine.Objects, o => o.name == "light" || o.name == "skyCeiling");
		Assert.True(Named("building").transform.position.y < -5);
		Assert.NotEqual(planet, Named("planet").transform.position);
	}

	[Fact]
	public void PipePiecesWrapWithTheirOvershoot()
	{
		StartRun();
		Safe(1);
		Transform piece = Named("pipePiece").transform;
		// The piece sits just above -32. One frame later it must appear between 28.5 and 29, so it
		// wraps to the top and keeps the distance it moved past the bottom.
		piece.position = new Vector3(0, -31.99f, 0);
		Safe(1 / 60f);
		Assert.InRange(piece.position.y, 28.5f, 29);
	}

	[Fact]
	public void ScreenSidesAndArrowKeysTurnThePlayerAroundThePipe()
	{
		Run("wait 0.1", "left", "wait 0.2");
		// No run is started here, yet a screen-side press still sets the right animation, and the
		// player stays at two units from the pipe axis.
		Assert.Equal(new Vector3(0, 0, -2), PlayerAt);
		Assert.True(Scenes.player.transform.FindChild("Trigo").GetComponent<Animator>().GetBool("rightAnim"));
		Run("release", "start", "left", "wait 0.1");
		Assert.True(PlayerAt.x > 0.5f);
		Run("release");
		Vector3 stopped = PlayerAt;
		Run("wait 0.1");
		Assert.Equal(stopped, PlayerAt);
		Run("right", "wait 0.1", "release");
		Assert.InRange(PlayerAt.x, -0.1f, 0.1f);
		Run("hold LeftArrow", "wait 0.1", "free LeftArrow");
		Assert.True(PlayerAt.x < -0.5f);
		// Subtracting the height leaves the offset from the pipe axis, which must stay at a radius
		// of 2 after turning both ways.
		Assert.InRange((PlayerAt - new Vector3(0, PlayerAt.y, 0)).magnitude, 1.99f, 2.01f);
	}

	[Fact]
	public void AnObstacleThatMeetsThePlayerEndsTheRun()
	{
		int obstacles = GameManager.numberOfObstacles;
		StartRun();
		Away();
		Run("wait 12");
		Assert.False(GameManager.defeat);
		Assert.True(GameManager.numberOfObstaclesInThisGame > 0);
		// The cumulative obstacle total must grow by exactly this game's count.
		Assert.Equal(obstacles + GameManager.numberOfObstaclesInThisGame, GameManager.numberOfObstacles);
		Die();
		Assert.Contains("sound: hit", output.ToString());
		Frames(1);
		Assert.Equal("DEFEAT", TextOf("scoreText"));
		Assert.Equal(0, ObstacleMoove.DownSpeed);
	}

	[Fact]
	public void PillsFallAroundThePipeAndFillTheGaugeUpToTheNextMultiplier()
	{
		int pills = GameManager.numberOfPills;
		StartRun();
		Catch(1);
		Assert.Contains("sound: pill", output.ToString());
		Safe(1);
		Assert.InRange(Multiplicateur.jaugeSize, 10, 15);
		List<float> places = new List<float>();
		// This tries up to 30 catches, stopping once the multiplier leaves 1. The recorded x
		// positions must spread by more than a unit, which shows that pills reach the player at
		// different angles around the pipe.
		for (int i = 0; i < 30 && GameManager.multiplyValue == 1; i++)
		{
			Catch(GameManager.numberOfPillsInThisGame + 1);
			places.Add(PlayerAt.x);
		}
		Assert.True(places.Max() - places.Min() > 1);
		Assert.Equal(2, GameManager.multiplyValue);
		Assert.Contains("sound: level up", output.ToString());
		Assert.Equal(pills + GameManager.numberOfPillsInThisGame, GameManager.numberOfPills);
		Safe(1);
		Assert.Equal(2, Find<MaminetteHeading>().GetComponent<Animator>().GetInteger("animID"));
		Assert.InRange(Multiplicateur.jaugeSize, 25, 40);
	}

	[Fact]
	public void PauseStopsTheRunAndResumeFadesTheBackgroundOut()
	{
		StartRun();
		Safe(1);
		Run("pause", "wait 0.5");
		Assert.Equal("pause", GameManager.state);
		Assert.Equal(0.7f, Scenes.gameManager.bgPause.color.a);
		Assert.True(Scenes.gameManager.resumeButton.gameObject.activeSelf);
		int score = GameManager.score;
		// A second pause press resumes, and the score must not have changed while paused.
		Run("wait 0.5", "pause");
		Assert.Equal(score, GameManager.score);
		Assert.Equal("run", GameManager.state);
		Frames(3);
		// Three frames after resuming, the backdrop fade from 0.7 must be partly done.
		Assert.InRange(Scenes.gameManager.bgPause.color.a, 0.3f, 0.65f);
		Run("wait 0.5");
		Assert.Equal(0, Scenes.gameManager.bgPause.color.a);
		Assert.False(Scenes.gameManager.resumeButton.gameObject.activeSelf);
	}

	[Fact]
	public void SmallPiecesBallHealthAndLifeBars()
	{
		Run("hold W", "wait 1", "free W");
		Transform ball = Find<INPUTSPHERE>().transform;
		// The ball must be more than one unit past z = -8 after W is held for a second, while x
		// stays at 8.
		Assert.True(ball.position.z > -8 + 1);
		Assert.Equal(8, ball.position.x);
		Assert.InRange(Find<HealthScript>().Bar.fillAmount, 0.89f, 0.91f);
		Assert.InRange(Find<LifeBar>().HPBar.size, 0.93f, 0.95f);
	}
}
