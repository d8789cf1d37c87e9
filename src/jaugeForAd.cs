/*
 * After GameManager.defeat has held for over one second, the gauge slides down 10 units per
 * second. At the same time the oscilloscope sweep starts looping while its speed decays. The first
 * time the gauge reaches y ≤ -65, the ad popup is closed, but only if GameManager.getLucky is set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class jaugeForAd : MonoBehaviour {
	public Image jauge;
	public Image oscillo;
	public TweenManager tweenManagerForPopUpForAd;
	private float timerDefeat = 0;
	private bool stopAfterOnTime = true;
	private bool canStartOscillo = true;
	private float oscilloSpeed = 1;
	private bool StopUpdateTheBoolCanDownJauge = true;

	public bool candDownJauge = false;
	// Use this for initialization
	void Start() {

	}
	
	// Update is called once per frame
	void Update() {

		if (GameManager.defeat) {
			timerDefeat += Time.deltaTime;
		}
		// The flag makes this run once, so later frames don't re-arm the descent.
		if(timerDefeat > 1 && StopUpdateTheBoolCanDownJauge)
		{
			StopUpdateTheBoolCanDownJauge = false;
			candDownJauge = true;
		}
		if (candDownJauge == true) {
			jauge.transform.localPosition -= new Vector3(0, 10 * Time.deltaTime, 0);
			oscilloSpeed -= 0.07f * Time.deltaTime;

			if(canStartOscillo)
			{
				StartCoroutine(oscilloGo());
				canStartOscillo = false;
			}
		}


		// stopAfterOnTime ensures the popup close is attempted once, even though the gauge keeps
		// sinking.
		if (jauge.transform.localPosition.y <= -65 && stopAfterOnTime) {
			if (GameManager.getLucky) {
				tweenManagerForPopUpForAd.CiaoTweenPopUpForAd();
			}
			stopAfterOnTime = false;
		}
	}

	/// <summary>
	/// This fills from origin 0, then drains from origin 1, then restarts itself. oscilloSpeed is
	/// read every frame, so its decay slows a sweep already in progress.
	/// </summary>
	IEnumerator oscilloGo()
	{
		oscillo.fillOrigin = 0;
		oscillo.fillAmount = 0;
		yield return 0;
		while(oscillo.fillAmount < 1)
		{
			oscillo.fillAmount += oscilloSpeed * Time.deltaTime;
			yield return 0;
		}
		oscillo.fillOrigin = 1;
		while(oscillo.fillAmount > 0)
		{
			oscillo.fillAmount -= oscilloSpeed * Time.deltaTime;
			yield return 0;
		}
		StartCoroutine(oscilloGo());
	}
}
