/*
 * Reports achievement progress to the social platform each frame from GameManager's static score,
 * pill count and defeat flag. Milestones are matched by exact equality, so an unlock report is
 * sent on every frame the value sits at 500, 1500, 3000, 5000, 50 or 100. When a defeat is first
 * seen, this game's pill count is added to three incremental achievements through Google Play
 * Games.
 */
using UnityEngine;

public class AchievementManager : MonoBehaviour
{
	bool isDefeat;

    // Use this for initialization
    void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(GameManager.score == 500)
		{
			unlockAchievement("YOUR_ACHIEVEMENT_ID_REGULAR_SCHOLAR");
		}
		else if(GameManager.score == 1500)
		{
			unlockAchievement("YOUR_ACHIEVEMENT_ID_BRONZE_BRAWLER");
		}
		else if(GameManager.score == 3000)
		{
			unlockAchievement("YOUR_ACHIEVEMENT_ID_SILVER_SOLDIER");
		}

		else if(GameManager.score == 5000)
		{
			unlockAchievement("YOUR_ACHIEVEMENT_ID_GOLDEN_GUARDIAN");
		}

		if(GameManager.numberOfPillsInThisGame == 50)
		{
			unlockAchievement("YOUR_ACHIEVEMENT_ID_PILL_ADDICT");
		}
		else if(GameManager.numberOfPillsInThisGame == 100)
		{
			unlockAchievement("YOUR_ACHIEVEMENT_ID_PILLZ");
		}

		// isDefeat is never cleared here, so the increments run at most once for the life of this
		// component.
		if(!isDefeat)
		{
			if(GameManager.defeat)
			{
				incrementAchievement("YOUR_ACHIEVEMENT_ID_KILLER", GameManager.numberOfPillsInThisGame);
				incrementAchievement("YOUR_ACHIEVEMENT_ID_SOOTHER", GameManager.numberOfPillsInThisGame);
				incrementAchievement("YOUR_ACHIEVEMENT_ID_DOWNSTREAM_DESTROYER", GameManager.numberOfPillsInThisGame);
				isDefeat = true;
			}
		}
	}

	void unlockAchievement(string id)
	{
		// Progress is a percentage, so 100 reports the achievement as fully unlocked.
		Social.ReportProgress (id, 100.0f, (bool success) => {
			Debug.Log ("okok");
		});
	}
	void incrementAchievement(string id, int value)
	{
		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement(id, value, (bool success) => {
			Debug.Log ("YEAAAAHH");
		});
	}
}
