/*
 * Fills a Text once with a statistic picked by the object's tag: play time as hh : mm : ss, game,
 * pill and obstacle counts, or best score. The score and pill-count objects wait for
 * GameManager.defeat; then the score text refreshes every frame while the pill text counts down,
 * moving each pill into the score. After counting it runs the ribbon and curtain tweens, saves
 * player data and reloads the GAME scene. A tap can finish the count at once through the static
 * skip flag.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class StatsText : MonoBehaviour
{
    private bool canDisplay = true;
    public static bool skipBonusAdd = false;
	public static bool canLaunchRuban = false;
    private bool isBonusAdd;
    private TweenManager getTweenManager;

    // Use this for initialization
    void Start()
    {
		// Both statics are reset here because they outlive the scene reload at the end of
		// addPillsBonus.
		canLaunchRuban = false;
        skipBonusAdd = false;
        getTweenManager = GameObject.FindGameObjectWithTag("tweenManager").GetComponent<TweenManager>();
    }

    // Update is called once per frame
    void Update()
    {
        // canDisplay makes each object write its text only once.
        if (canDisplay && gameObject.tag == "statsTime")
        {
            // Each part is zero-padded to two digits; e.g. 3725 s gives 01 : 02 : 05.
            string seconde = string.Empty + Mathf.Floor(GameManager.totalTimePlayed % 60);
            if (seconde.Length < 2)
            {
                seconde = "0" + seconde;
            }
            string minute = string.Empty + Mathf.Floor((GameManager.totalTimePlayed / 60) % 60);
            if (minute.Length < 2)
            {
                minute = "0" + minute;
            }
            string heure = string.Empty + Mathf.Floor(GameManager.totalTimePlayed / 3600);
            if (heure.Length < 2)
            {
                heure = "0" + heure;
            }
            if (gameObject.tag == "statsTime")
            {
                gameObject.GetComponent<Text>().text = heure + " : " + minute + " : " + seconde;
            }
            canDisplay = false;
        }
        else if (canDisplay && gameObject.tag == "statsGame")
        {
            gameObject.GetComponent<Text>().text = GameManager.numberOfGames.ToString();
            canDisplay = false;
        }
        else if (canDisplay && gameObject.tag == "statsPills")
        {
            gameObject.GetComponent<Text>().text = GameManager.numberOfPills.ToString();
            canDisplay = false;
        }
        else if (canDisplay && gameObject.tag == "statsObstacles")
        {
            gameObject.GetComponent<Text>().text = GameManager.numberOfObstacles.ToString();
            canDisplay = false;
        }
        else if (canDisplay && gameObject.tag == "bestSore")
        {
            gameObject.GetComponent<Text>().text = GameManager.bestScore.ToString();
            canDisplay = false;
        }
        else if (canDisplay && gameObject.tag == "score" && GameManager.defeat)
        {
            gameObject.GetComponent<Text>().text = GameManager.score.ToString();
            canDisplay = false;
            StartCoroutine(addScoreBonus());
        }
        else if (canDisplay && gameObject.tag == "numberP" && GameManager.defeat)
        {
            gameObject.GetComponent<Text>().text = GameManager.numberOfPillsInThisGame.ToString();
            StartCoroutine(addPillsBonus());
            canDisplay = false;
        }
    }


    IEnumerator addPillsBonus()
    {
        // Pills move one per 0.035 s after a 3 s pause; e.g. 40 pills take about 1.4 s.
        yield return new WaitForSeconds(3.0f);
        int pills = GameManager.numberOfPillsInThisGame;
        while (pills != 0 && skipBonusAdd == false)
        {
            pills -= 1;
            GameManager.score += 1;
            gameObject.GetComponent<Text>().text = pills.ToString();
            yield return new WaitForSeconds(0.035f);
            // isBonusAdd turns true only after the first pill moves, so earlier skip taps are
            // ignored.
            isBonusAdd = true;
        }
        if (skipBonusAdd == true)
        {
            // On skip, the remaining pills go into the score in one step.
            GameManager.score += pills;
            pills = 0;
            gameObject.GetComponent<Text>().text = pills.ToString();
        }
        isBonusAdd = false;
		// canLaunchRuban, cleared in Start, decides whether the score ribbon tween plays.
		if (canLaunchRuban == true) {
			getTweenManager.okGoScoreRuban();
		}
		yield return new WaitForSeconds(2.0f);
        getTweenManager.okHelloRideau();
        yield return new WaitForSeconds(1.0f);
        // Data is saved before LoadLevel restarts the scene.
        PlayerData.Save_Data();
		GameManager.isFirstGameToday = false;
        Application.LoadLevel("GAME");
    }

    IEnumerator addScoreBonus()
    {
        while (true)
        {
            // Redraws every frame so the pill transfer shows live; it ends only when the object is
            // disabled or destroyed.
            this.gameObject.GetComponent<Text>().text = string.Empty + GameManager.score;
            yield return 0;
        }
    }

    public void skipThisBonusScore()
    {
        if (isBonusAdd)
        {
            skipBonusAdd = true;
            Debug.Log("DU BISCUIT AU POULET ");
        }
    }
}
