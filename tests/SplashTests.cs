/*
 * Plays the splash scene, taps during the title and checks that the curtain, the loading gauge and
 * then the switch to GAME follow.
 */
using UnityEngine;
using Xunit;

public class SplashTests : Play
{
	public SplashTests() : base("SPLASH") { }

	[Fact]
	public void TapDuringTitleSkipsToCurtainsThenLoadsGame()
	{
		Run("wait 4.5", "tap", "wait 1.2");
		Assert.Equal(UpRideauReplace.uprideaureplace, Scenes.splash.rideau3.transform.position);
		Assert.Contains("sound: close curtains", output.ToString());
		Assert.True(Scenes.splash.jauge.gameObject.activeSelf);
		Run("wait 0.5");
		// Halfway through loading, the gauge must be only partly filled.
		Assert.InRange(Scenes.splash.jauge.size, 0.2f, 0.9f);
		Run("wait 1.5");
		Assert.Equal("GAME", Engine.scene);
	}
}
