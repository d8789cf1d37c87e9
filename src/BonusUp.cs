/*
 * Moves a bonus along the pipe and steers it around obstacles. Each active frame it casts 2-unit
 * rays downward (only when tagged "ballz") and upward. A hit on "obstacleForBonus" makes it move
 * faster and orbit the pipe. Otherwise it moves at the obstacle speed. It is destroyed below y =
 * -5. goScaleBonusCorrouts shrinks the "Bonus" child toward the targetBonus object and then
 * destroys both.
 */
using UnityEngine;
using System.Collections;

public class BonusUp : MonoBehaviour {
	GameObject targetParticles;
	float upSpeed;
	bool turn;
	public GameObject pipe;
	public bool turnUp;
	bool isScaling;
	float rotation =1;
	[HideInInspector]public bool canCollide = true;
	Transform bonusChild;
	bool canChangeRotation = true;
	// Use this for initialization
	void Start () {
		targetParticles = GameObject.FindGameObjectWithTag("targetBonus");
		bonusChild = transform.FindChild("Bonus");
		canCollide = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(GameManager.state != "pause" && GameManager.state != "noInput")
		{

			if(!GameManager.defeat && !isScaling)
			{
				

				RaycastHit hit;
				if(transform.tag == "ballz" && Physics.Raycast (transform.position, -Vector3.up, out hit, 2))
				{
					Debug.Log (hit.transform.tag);
					// A hit with any other tag leaves turn at its previous value.
					if (hit.transform.tag == "obstacleForBonus") {
						turn = true;
							
					}
				}
				else
				{
					// This branch also runs when the tag is not "ballz", so turn is always false
					// for those objects.
					canChangeRotation = true;
					turn = false;
				}

				RaycastHit hitUp;
				if (Physics.Raycast (transform.position, Vector3.up, out hitUp, 2)) {
					if (hitUp.transform.tag == "obstacleForBonus") {
						turnUp = true;
					}
				}
				else
				{
					turnUp = false;
				}


				if(!turn && !turnUp)
				{
					// Once timerDif reaches ObstacleMoove.timeToBlockSpeed, the bonus moves at
					// blockedSpeed, with the direction taken from that value's sign.
					if(GameManager.timerDif < ObstacleMoove.timeToBlockSpeed)
					{
						transform.Translate ((new Vector3 (0, -ObstacleMoove.DownSpeed * (1 + GameManager.timerDif) * Time.deltaTime, 0)));
					}
					else
					{
						transform.Translate ((new Vector3 (0, ObstacleMoove.blockedSpeed * Time.deltaTime, 0)));
					}

					if(GameManager.state == "goToSky")
					{
						transform.position -= new Vector3 (0, 15 * Time.deltaTime);
					}
				}
				else if(turn || turnUp)
				{
					// Translate works in local space. While blocked, the bonus moves five times
					// faster and orbits at rotation * 2 * 120 degrees per second, which is 240 at
					// rotation 1.
					transform.Translate ((new Vector3 (0, -ObstacleMoove.DownSpeed * 5 * (1 + GameManager.timerDif) * Time.deltaTime, 0)));
					transform.RotateAround(pipe.transform.position, Vector3.up, rotation * 2 * Time.deltaTime * 120);
				}
				
			}
			if(gameObject.transform.position.y <= -5)
			{
				Destroy(gameObject);
			}
		}


	}

	void OnTriggerEnter(Collider collision)
	{
		if(collision.tag == "obstacleForBonus")
		{
			// Pushes the bonus back by ten times one frame's normal step.
			transform.Translate ((new Vector3 (0, ObstacleMoove.DownSpeed * 10 * (1 + GameManager.timerDif) * Time.deltaTime, 0)));
		}
		
	}

	public void goScaleBonusCorrouts()
	{
		StartCoroutine(scaleBonus());
	}
	IEnumerator scaleBonus()
	{
		// Reparenting detaches the child, so it survives while it shrinks. isScaling stops the
		// movement in Update.
		bonusChild.transform.SetParent(targetParticles.transform);
		while(gameObject != null && bonusChild.localScale.y > 0)
		{
			isScaling = true;
			
			// Scale falls by 2 per second on each axis, so a unit-scale child vanishes in 0.5
			// seconds. It moves toward the target at 5 units per second.
			bonusChild.localScale -= new Vector3 (Time.deltaTime * 2, Time.deltaTime * 2, Time.deltaTime * 2);
			bonusChild.transform.position = Vector3.MoveTowards(bonusChild.transform.position, targetParticles.transform.position, 5 * Time.deltaTime);
			yield return null;
		}
		Destroy(bonusChild.gameObject);
		Destroy(gameObject);
		yield return null;
	}
}
