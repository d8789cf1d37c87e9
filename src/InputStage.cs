/*
 * Turns the player around the pipe's vertical axis, driven by the arrow keys or by flags that the
 * on-screen button handlers set. It ends the run when the player touches an obstacle.
 */
using UnityEngine;

public class InputStage : MonoBehaviour {

	public GameObject pipe;
	[HideInInspector]
	public float speed;
	public bool buttonLeft;
	public bool buttonRight;
	AudioSource source;
	// Use this for initialization
	void Start () {
		source = GetComponent<AudioSource>();
		speed = 7;
	}
	
	// Update is called once per frame
	void Update () {
		// Speed goes back to 7 every frame while the run lasts, so the zero set on a hit only
		// holds once defeat is set.
		if (!GameManager.defeat)
		{
			speed = 7;
		}
		if (GameManager.state != "pause")
		{
		// RightArrow or buttonLeft turns by a negative angle. At speed 7 the rate is 7 × 55 = 385
		// degrees per second, and it doubles when timerDif reaches 50.
		if (Input.GetKey(KeyCode.RightArrow) || buttonLeft)
		{
			transform.RotateAround(pipe.transform.position, new Vector3(0,1,0), -speed * Time.deltaTime * 55 * (1 + GameManager.timerDif/50));
		}
		else if (Input.GetKey(KeyCode.LeftArrow) || buttonRight)
		{
			transform.RotateAround(pipe.transform.position, new Vector3(0,1,0), speed * Time.deltaTime * 55 * (1 + GameManager.timerDif/50));
		
		}
		}
	}

    void OnTriggerEnter(Collider collision)
    {
        if (collision.tag == "obstacle")
        {
            source.Play();
            GameManager.defeat = true;
            speed = 0;
        }

    }

	public void touchRight () {

		if (GameManager.state != "pause")
		{
		transform.FindChild ("Trigo").GetComponent<Animator>().SetBool ("leftAnim", true);
		}
		// The animation flag changes in any state except pause, but the movement flags change only
		// in these three states.
		if (GameManager.state == "goToSky" || GameManager.state == "speedUpTransition" || GameManager.state == "run")
		{
		buttonLeft = false;
		buttonRight = true;
		}


		
	}
	
	public void touchLeft () {
		if (GameManager.state != "pause")
		{
		transform.FindChild ("Trigo").GetComponent<Animator>().SetBool ("rightAnim", true);
		}
		if (GameManager.state == "goToSky" || GameManager.state == "speedUpTransition" || GameManager.state == "run")
		{
		buttonLeft = true;
		buttonRight = false;
		}
	}

	/// <summary>
	/// Undoes touchLeft by clearing the rightAnim flag and buttonLeft that it set.
	/// </summary>
	public void stopLeft () {
		transform.FindChild ("Trigo").GetComponent<Animator>().SetBool ("rightAnim", false);
		buttonLeft = false;
	}

	public void stopRight () {
		transform.FindChild ("Trigo").GetComponent<Animator>().SetBool ("leftAnim", false);
		buttonRight = false;
	}
}
