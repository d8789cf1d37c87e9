/*
 * Holds the game's shared state in static fields that other components read: the state string,
 * score, defeat, the timerDif difficulty clock and multiplyValue. Start resets per-game values,
 * signs in to Google Play Games and loads saved data. Update turns gameTimer into the score, moves
 * state to "run", raises timerDif and maps it to difficulty. On defeat it records stats, reports a
 * new best score and stops obstacles. UI buttons call the public methods for start, pause,
 * leaderboard, achievements, quit and sign-in.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class GameManager : MonoBehaviour {

	public static int numberOfPillsInThisGame;
	public static int numberOfObstaclesInThisGame;
	public static int numberOfObstacles;
	public static int numberOfPills;
	public static int numberOfGames;
	public static float totalTimePlayed;

	public TweenManager tweenManager;
	/// <summary>
	/// doogsCorout keeps alternating the two dog animators as long as this stays true.
	/// </summary>
	public static bool isFirstGameToday = true;
	public GameObject _multiplicateurJauge;
	Multiplicateur multiplicateurJauge;
	/// <summary>
	/// States are compared as plain strings across components, so every writer and reader must use
	/// the same literals.
	/// </summary>
	public static string state = "begin";
	public static string messageInfo = string.Empty;
	public static float bestScore;
	public static float timerDif;
	public GameObject aprtement;

	public static float difficulty;
	public static int score;
	public static bool defeat;
	public static float defeatTimer;
	public static bool canClick = true;
	public AudioClip voiceStart1;
	public static int lastScore;
	public static int multiplyValue = 1;
	public GameObject buttonShowStats;
	public GameObject buttonShowLeaderBoard;
	public GameObject buttonShowAchievement;
	public GameObject buttonStart;
	public static bool canAddBonus;
	public static float gameTimer;
	string previousState;

	bool canScaleButton = true;

	public Image bgPause;
	public RectTransform pause;
	public Button resumeButton;
	Image resumeButtonImage;
	public Image doogRight;
	public Image doogLeft;
	Animator doogRightAnim;
	Animator doogLeftAnim;


	
	public static bool getLucky;
	AudioSource gameAudioSource;
	public GameObject loadingArrow;
	public GameObject loadingArrow2;

	public GameObject Count321Go;

	public GameObject particulesFire;

	public GameObject buttonQuit;
	public static bool defeatTimerCallOneTime = true;
	void Start()
	{
		// Puts the quit button at 92% of screen width and 5% of screen height, in pixels.
		buttonQuit.transform.position = new Vector3 (Screen.width * 0.92f, Screen.height * 0.05f, 0);

		defeatTimerCallOneTime = true;
		getLucky = true;
		gameAudioSource = GetComponent<AudioSource>();
		numberOfPillsInThisGame = 0;
		numberOfObstaclesInThisGame = 0;

		doogRightAnim = doogRight.GetComponent<Animator> ();
		doogLeftAnim = doogLeft.GetComponent<Animator> ();

		// Integer division: a 1080-pixel-wide screen puts the left dog at x 270 and the right dog
		// at about 818.
		doogLeft.rectTransform.position = new Vector3 (Screen.width / 4, Screen.height / 4, 0);
		doogRight.rectTransform.position = new Vector3 (Screen.width / 1.32f, Screen.height / 4, 0);



		resumeButtonImage = resumeButton.GetComponent<Image>();
		bgPause = bgPause.GetComponent<Image>();

		multiplyValue = 1;
		multiplicateurJauge = _multiplicateurJauge.GetComponent<Multiplicateur> ();
		gameTimer = 0;
		defeat = false;
		defeatTimer = 0;
		score = 0;
		difficulty = 0;
		timerDif = 0;
		state = "begin";
		messageInfo = "tap screen for begin or submit your best score.";

		GooglePlayGames.PlayGamesPlatform.Activate ();
		// The callback runs when sign-in completes and appends its status to messageInfo.
		Social.localUser.Authenticate((bool success) => {
			if(success)
			{
				messageInfo += " CONNECTED ";
				messageInfo += "B1 \n";
			}
			else
			{
				messageInfo += " PLEASE SUBMIT YOUR GOOGLE ACCOUNT ";
			}
		});
		PlayerData.Load_Data();

		// This check runs right after Authenticate starts, so the report is sent only if localUser
		// already reads as authenticated here.
		if(Social.localUser.authenticated)
		{
			Social.ReportScore(Mathf.RoundToInt(bestScore), "YOUR_LEADERBOARD_ID", (bool success) => {
				if(success)
				{
					messageInfo = "Defeate ; Your bestscore score is on leaderboard ";
				}
			});
		}





		StartCoroutine(doogsCorout());
		// A duration of 0 hides both dogs at once. onStartGame fades them in and a score of 36
		// fades them out.
		doogRight.CrossFadeAlpha(0f, 0, false);
		doogLeft.CrossFadeAlpha(0f, 0, false);
	}

	void Update()
	{
		if(loadingArrow != null && loadingArrow2 != null)
		{
			if(Social.localUser.authenticated)
			{
				Destroy(loadingArrow);
				Destroy(loadingArrow2);
			}
		}
		if(score == 36)
		{
			doogRight.CrossFadeAlpha(0f, 0.5f, false);
			doogLeft.CrossFadeAlpha(0f, 0.5f, false);
		}
		if(state != "begin" && state != "pause" && state != "noInput" && !defeat)
		{
			// canAddBonus is consumed once. Higher multipliers add less, from 10 at x1 to 5.25 at
			// x6. Values above 6 add nothing but still clear the flag.
			if(canAddBonus)
			{
				if(multiplyValue == 1)
				{
					multiplicateurJauge.AddJauge(10f);
				}
				else if (multiplyValue == 2)
				{
					multiplicateurJauge.AddJauge(8f);
				}
				else if(multiplyValue == 3)
				{
					multiplicateurJauge.AddJauge(6f);
				}
				else if(multiplyValue == 4)
				{
					multiplicateurJauge.AddJauge(5.5f);
				}
				else if(multiplyValue == 5)
				{
					multiplicateurJauge.AddJauge(5.4f);
				}
				else if(multiplyValue == 6)
				{
					multiplicateurJauge.AddJauge(5.25f);
				}
				canAddBonus = false;
			}
			if(!defeat)
			{
				// Score grows at 8 per second times the multiplier, and times
				// Mathf.Round(timerDif) once timerDif exceeds 1. For example, x2 with timerDif 1.6
				// gives 2 * 2 * 8 = 32 per second.
				if(timerDif > 1)
				{
					gameTimer += Time.deltaTime * multiplyValue * Mathf.Round(timerDif) * 8f;
				}
				else
				{
					gameTimer += Time.deltaTime * multiplyValue * 8f;
				}
			}

			// Both branches assign the same value, so score always equals the rounded gameTimer
			// during play.
			if(Mathf.Round(timerDif) >  0 && !defeat)
			{
				score = Mathf.RoundToInt(gameTimer);
			}
			else 
			{
				score = Mathf.RoundToInt(gameTimer);		
			}
		}
		// Only states outside this list enable spawning, such as "speedUpTransition" set by
		// onStartGame.
		if (state != "begin" && state != "run" && !defeat && state != "goToSky" && state != "pause" && state != "noInput")
		{
			ObstacleManager.canPop = true;
		}
		
		// At x1 the score clock gains 8 per second, so "speedUpTransition" becomes "run" after
		// about 0.1 seconds.
		if(gameTimer >= 0.8f && state != "run" && !defeat && state != "goToSky" && state != "pause" && state != "noInput")
		{
			state = "run";
		}

		if(state == "run")
		{
			// timerDif gains 1 every 50 seconds of "run". That gives difficulty 1 at 25 s, 1.5 at
			// 40 s, 2 at 65 s, 3 at 150 s and 4 at 200 s.
			timerDif += Time.deltaTime/50;
		}


		// Below 0.5, difficulty keeps its current value, which Start sets to 0.
		if(timerDif >= 4)
		{
			difficulty = 4;
		}
		else if(timerDif >= 3)
		{
			difficulty = 3;
		}
		else if(timerDif >= 1.3f)
		{
			difficulty = 2;
		}
		else if(timerDif >= 0.8f)
		{
			difficulty = 1.5f;
		}
		else if(timerDif >= 0.5f)
		{
			difficulty = 1;
		}



		
		if(defeat)
		{
			lastScore = score;

			defeatTimer += Time.deltaTime;
			// The ad pop-up comes 0.2 seconds into the defeat. The flag limits this block to once
			// per defeat until Start resets it.
			if(defeatTimer >= 0.2f && defeatTimerCallOneTime)
			{
				tweenManager.OkTweenPopUpForAd();
				numberOfGames++;
				// Multiplying by 50 turns timerDif back into seconds spent in "run".
				totalTimePlayed += timerDif * 50;
				Debug.Log ("TWEEN IS LANCH");
				defeatTimerCallOneTime = false;
			}
			


			
			// bestScore is a float, so it is rounded back to an int for the leaderboard.
			if(score > bestScore)
			{
				StatsText.canLaunchRuban = true;
				bestScore = score;
				if(Social.localUser.authenticated)
				{
					Social.ReportScore(Mathf.RoundToInt(bestScore), "YOUR_LEADERBOARD_ID", (bool success) => {
						if(success)
						{
							messageInfo = "Defeate ; Your bestscore score is on leaderboard ";
						}
					});
				}
			}

			// Saved before the first zeroing so the speed can be restored after an extra life.
			if(ObstacleMoove.DownSpeed != 0)
				ObstacleMoove.saveDownSpeed = ObstacleMoove.DownSpeed;
			ObstacleMoove.DownSpeed = 0f;
		}
	}

	IEnumerator scaleButton(GameObject button)
	{
		
		// The button hides on the coroutine's first step, in the same frame it starts.
		button.transform.localScale = Vector3.zero;
		yield return null;
	}

	/// <summary>
	/// The cast to PlayGamesPlatform depends on Activate having been called in Start.
	/// </summary>
	public void showLeaderBoard1()
	{
		if(canClick)
		{
			if(Social.localUser.authenticated)
			{
				Destroy(loadingArrow);
				((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
			}
			else
			{
				tweenManager.okNoLogin();
			}
		}
	}

	public void showAchievement()
	{
		if(canClick)
		{
			if(Social.localUser.authenticated)
			{
				Destroy(loadingArrow2);
				Social.ShowAchievementsUI();
			}
			else
			{
				tweenManager.okNoLogin();
			}
		}
		
	}

	public void quitGame()
	{
		if(canClick)
		{
			Application.Quit();
		}

	}

	public void onStartGame()
	{
		// The game can only start from "begin", and only while canClick is true.
		if(state == "begin" && canClick)
		{
			particulesFire.SetActive(true);
			state = "speedUpTransition";
			Destroy(loadingArrow);
			gameAudioSource.PlayOneShot(voiceStart1, 0.5f);
			messageInfo = " each screen's sides = move in the left or right position. ";
			StartCoroutine (cameraFieldOfView());
			StartCoroutine(scaleButton(buttonShowLeaderBoard));
			StartCoroutine(scaleButton(buttonShowAchievement));
			StartCoroutine(scaleButton(buttonStart));
			StartCoroutine(scaleButton(buttonShowStats));
			StartCoroutine(scaleButton(buttonQuit));

			doogRight.CrossFadeAlpha(1f, 0.5f, false);
			doogLeft.CrossFadeAlpha(1f, 0.5f, false);
		}
	}

	public void onPause()
	{
		// Pause works from any state except "begin", including "noInput" and "goToSky".
		// previousState restores that state on resume.
		if(state != "begin" && state != "pause")
		{
			previousState = state;
			state = "pause";

			StartCoroutine(tweenAlphaBg(false, bgPause, 0.7f, 5, false));
			resumeButton.gameObject.SetActive(true);
			// The resume button's alpha is reset to 0 so it fades in to 1 at a speed of 3.
			resumeButtonImage.color = new Color(resumeButtonImage.color.r, resumeButtonImage.color.g, resumeButtonImage.color.b, 0);
			StartCoroutine(tweenAlphaBg(false, resumeButtonImage, 1, 3, false));
			
		}
		else if(state == "pause")
		{
			StartCoroutine(tweenAlphaBg(true, resumeButtonImage, 1, 3, true));
			StartCoroutine(tweenAlphaBg(true, bgPause, 0, 3));
			// The state is restored at once, while both fades are still running.
			state = previousState;
		}
	}


	public void connect()
	{
		// Starts sign-in again and uses the same status messages as Start.
		Social.localUser.Authenticate((bool success) => {
			if(success)
			{
				messageInfo += " CONNECTED ";
				messageInfo += "B1 \n";
			}
			else
			{
				messageInfo += " PLEASE SUBMIT YOUR GOOGLE ACCOUNT ";
			}
		});
	}
	
	public void disconnect()
	{
		GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
	}

	/// <summary>
	/// alpha starts from the image's own alpha in both directions.
	/// </summary>
	IEnumerator tweenAlphaBg(bool minus, Image image, float maxValue, float speed, bool desactive = false)
	{
		float alpha = image.color.a;

		if(!minus)
		{
			while(image.color.a < maxValue)
			{
				// Alpha is tracked in a local variable and clamped to maxValue after the loop.
				// From 0 at speed 5, it reaches 0.7 in about 0.14 seconds.
				alpha += speed * Time.deltaTime;			
				image.color = new Color(image.color.r, image.color.g, image.color.b, alpha);
				yield return null;
			}
			image.color = new Color(image.color.r, image.color.g, image.color.b, maxValue);
		}
		else
		{
			// maxValue is ignored when fading out, so the fade always ends at 0.
			while(image.color.a > 0)
			{
				alpha -= speed * Time.deltaTime;
				
				image.color = new Color(image.color.r, image.color.g, image.color.b, alpha);
				yield return null;
			}
			image.color = new Color(image.color.r, image.color.g, image.color.b, 0);
		}

		if(desactive)
		{
			image.gameObject.SetActive(false);
		}
		yield return null;
	}

	IEnumerator doogsCorout()
	{
		while(isFirstGameToday)
		{
			doogLeftAnim.SetBool("playing", true);
			doogRightAnim.SetBool("playing", false);
			yield return new WaitForSeconds(1);
			doogLeftAnim.SetBool("playing", false);
			doogRightAnim.SetBool("playing", true);
			yield return new WaitForSeconds(1);
		}
		isFirstGameToday = false;
		yield return null;
	}

	IEnumerator cameraFieldOfView()
	{

		// value falls from 2 at 4 per second, so this phase lasts about 0.5 seconds. Over that
		// time the field of view widens by about 15 degrees.
		float value = 2;
		while(value >= 0)
		{
			value -= Time.deltaTime * 4;
			Camera.main.fieldOfView += Time.deltaTime * 30 * value;
			yield return null;
		}
		yield return new WaitForSeconds (0.5f);
		// After a 0.5-second hold, the field of view narrows at 10 degrees per second and is then
		// snapped to exactly 60.
		while(Camera.main.fieldOfView > 60)
		{
			Camera.main.fieldOfView -= Time.deltaTime * 10;
			yield return null;
		}
		Camera.main.fieldOfView = 60;
		yield return null;
	}

}
