/*
 * Swaps the character's face animation to match GameManager.multiplyValue, covering the swap with
 * a smoke puff placed at the object's starting position; other code raises canChangeFace and
 * Update consumes it once, starting the swap coroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MaminetteHeading : MonoBehaviour
{
	private Vector3 positionOrigin;
	private Animator animator;
	public GameObject smoke;
	private Animator smokeAnimator;
	public bool canChangeFace;
	private bool canPlaceMaminette = true;

	void Start ()
	{
		smokeAnimator = smoke.GetComponent<Animator>();
		animator = gameObject.GetComponent<Animator>();
		positionOrigin = transform.position;
	}

	void Update () 
	{
		if (canChangeFace) {
			StartCoroutine(changeFace());
			canChangeFace = false;
		}
	}

	IEnumerator changeFace() 
	{
		smoke.transform.position = positionOrigin;
		smokeAnimator.SetBool("playing", true);
		// The short wait lets the smoke appear before the animation ID changes underneath it.
		yield return new WaitForSeconds(0.07f);
		animator.SetInteger("animID", GameManager.multiplyValue);
		smokeAnimator.SetBool("playing", false);
	}
}
