/*
 * Plays music on this object's AudioSource according to GameManager's static state. It loops
 * menuClip once while state is "begin", then canPlay latches until set true again. playStageSound
 * switches to runClip on request. The first defeat fades the music out and then plays the defeat
 * clip.
 */
using UnityEngine;
using System.Collections;

public class BGM : MonoBehaviour {
	public AudioClip menuClip;
	public AudioClip runClip;
	public AudioClip defeat;

	[HideInInspector]public AudioSource source;
	[HideInInspector]public bool canPlay;
	bool canPlayRunMusic;
	bool canPlayDef = true;
	// Use this for initialization
	void Start () {
		source = GetComponent<AudioSource>();
		canPlay = true;
		canPlayRunMusic = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(GameManager.state == "begin" && canPlay)
		{
			source.Stop ();
			source.loop = true;
			source.clip = menuClip;
			source.Play();
			canPlay = false;
		}
		if(GameManager.defeat && canPlayDef)
		{
			StartCoroutine(fadeOut());

		
			// Never set back to true here, so the defeat fade runs once per component lifetime.
			canPlayDef = false;
		}

	}

	public void playStageSound()
	{
		source.Stop ();
		source.clip = runClip;
		source.Play ();
		canPlayRunMusic = false;

	}
	

	IEnumerator fadeOut()
	{
		while(source.volume > 0)
		{
			// Volume drops by 1 per second, so a fade from full takes about one second. Volume is
			// then restored to 1 for the defeat clip.
			source.volume -= 1 * Time.deltaTime;
			yield return null;
		}
		source.volume = 1;
		source.Stop ();
		source.clip = defeat;
		source.Play ();
		yield return null;
	}
}
