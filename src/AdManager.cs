/*
 * Starts Unity Ads in test mode and polls readiness into the static adIsready flag. ShowAd plays a
 * rewarded video. During a defeat, a finished view grants an extra life through
 * tweenManager.oneUp, and for any result the camera's BGM goes back to the looping run clip.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class AdManager : MonoBehaviour
{
	public TweenManager tweenManager;
	public jaugeForAd jauge;
	[SerializeField]string gameId= "YOUR_GAME_ID";
	public static bool adIsready = false;

	void Awake()
	{
		adIsready = false;
		Advertisement.Initialize(gameId, true);

		StartCoroutine(checkIfReady());
	}


	//When AD Taped
	public void ShowAd()
	{
		var options = new ShowOptions() { resultCallback = adCallbackHandler }; 
		if(Advertisement.IsReady("rewardedVideoZone"))
		{
			Advertisement.Show("rewardedVideoZone", options);
			// Set only when an ad actually starts, so the gauge keeps its state if the zone is not
			// ready.
			jauge.candDownJauge = false;
		}
	}

	void adCallbackHandler(ShowResult result)
	{
		if(GameManager.defeat)
		{
			switch (result)
			{
			case ShowResult.Finished:
				tweenManager.oneUp ();
				break;
			}
			Camera.main.GetComponent<BGM> ().source.Stop ();
			Camera.main.GetComponent<BGM>().source.loop = true;
			Camera.main.GetComponent<BGM>().source.clip = Camera.main.GetComponent<BGM> ().runClip;
			Camera.main.GetComponent<BGM>().source.Play();
			Camera.main.GetComponent<BGM>().canPlay = false;
		}
	}



	IEnumerator checkIfReady()
	{
		// Polls once per frame with no placement argument.
		while(!Advertisement.IsReady())
		{
			adIsready = false;
			yield return null;
		}
		adIsready = true;
	}
}
