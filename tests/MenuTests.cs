/*
 * Checks the menu scene. Saved stats are shown after loading, and the saved best is reported to
 * the leaderboard at sign-in. The leaderboard and achievements screens appear while signed in, and
 * the not-signed-in pop-up appears when signed out. Ads are ready, and quit ends the start.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	/// <summary>
	/// The placeholder board id under which the menu's report is looked up in the stub's scores.
	/// </summary>
	const string board = "YOUR_LEADERBOARD_ID";

	[Fact]
	public void MenuShowsSavedStatsAndReportsTheSavedBest()
	{
		GameManager.bestScore = 1234;
		GameManager.totalTimePlayed = 3725;
		GameManager.numberOfGames = 3;
		PlayerData.Save_Data();
		// The statics are zeroed after saving, so the menu can only show 1234, 3725 and 3 by
		// loading them back from the file.
		GameManager.bestScore = GameManager.totalTimePlayed = GameManager.numberOfGames = 0;
		PlayGamesPlatform.Instance.scores.Clear();
		Engine.Load("GAME");
		Run("wait 0.5");
		Assert.Contains("sign-in: local player signed in", output.ToString());
		Assert.Contains("sound: menu music", output.ToString());
		Assert.Equal(1234, PlayGamesPlatform.Instance.scores[board]);
		// 3725 seconds is 1 h 2 min 5 s, shown as 01 : 02 : 05.
		Assert.Equal("01 : 02 : 05", TextOf("statsTime"));
		Assert.Equal("3", TextOf("statsGame"));
		Assert.Equal("1234", TextOf("bestSore"));
		Assert.Equal("1234", Named("bestScore3D").GetComponent<TextMesh>().text);
		Assert.True(Scenes.gameManager.loadingArrow == null && Scenes.gameManager.loadingArrow2 == null);
		Animator left = Scenes.gameManager.doogLeft.GetComponent<Animator>();
		Assert.True(left.GetBool("playing"));
		Run("wait 1");
		Assert.False(left.GetBool("playing"));
		Assert.True(Scenes.gameManager.doogRight.GetComponent<Animator>().GetBool("playing"));
	}

	[Fact]
	public void LeaderboardAndAchievementsShowWhileSignedInElseTheNotSignedInPopUp()
	{
		Run("wait 0.1", "leaderboard", "achievements");
		Assert.Contains("leaderboard " + board + ": ", output.ToString());
		Assert.Contains("achievements: ", output.ToString());
		GEAnim popUp = Scenes.gameManager.tweenManager.popUpNoLogin;
		Run("disconnect", "leaderboard", "wait 1.1");
		Assert.True(MovedIn(popUp));
		// The pop-up is put back at its move-out end, so the next MovedIn can only pass if a new
		// move-in happens.
		popUp.transform.position = popUp.m_MoveOut.EndPos;
		Run("achievements", "wait 1.1");
		Assert.True(MovedIn(popUp));
		Assert.False(Social.localUser.authenticated);
		Run("connect");
		Assert.True(Social.localUser.authenticated);
	}

	[Fact]
	public void AdsAreReadyAndSimpleAdsShowsOneAd()
	{
		Run("wait 2");
		Assert.True(AdManager.adIsready);
		// Exactly one output line may report a watched video.
		Assert.Single(output.ToString().Split('\n'), line => line == "ad: video default watched to the end");
	}

	[Fact]
	public void QuitEndsTheStart()
	{
		Frames(1);
		Assert.False(Commands.Run("quit"));
		Assert.True(Engine.quit);
	}
}
