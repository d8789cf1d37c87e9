/*
 * Starts Unity Ads in test mode, then checks once per frame and shows one ad when it is ready.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class SimpleAds : MonoBehaviour {
	void Start () {
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", true);
		StartCoroutine (showAdWhenReady ());	
	}
	
	IEnumerator showAdWhenReady() {
		while (!Advertisement.IsReady ()) {
			yield return 0;
		}
		Advertisement.Show ();
	}
}
