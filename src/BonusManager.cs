/*
 * Spawns bonus prefabs at random angles around the pipe while play is active and the score is at
 * least 5. The interval is 1 second at multiplier 1 and 0.7 seconds at multipliers 2 to 4. Any
 * other value keeps the last interval.
 */
using UnityEngine;

public class BonusManager : MonoBehaviour
{
	public GameObject pipe;
	public GameObject bonus;
	float timer;

	float timeToPop = 1;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(GameManager.state != "pause" && GameManager.state != "noInput" && !GameManager.defeat)
		{
			
			if(GameManager.multiplyValue == 1)
			{
				timeToPop = 1;
			}
			else if(GameManager.multiplyValue == 2)
			{
				timeToPop = 0.7f;
			}
			else if(GameManager.multiplyValue == 3)
			{
				timeToPop = 0.7f;
			}
			else if(GameManager.multiplyValue == 4)
			{
				timeToPop = 0.7f;
			}

			timer += Time.deltaTime;
			// The timer keeps running while score is below 5, so the first spawn can come on the
			// very frame score reaches 5.
			if(timer >= timeToPop && GameManager.score >= 5)
			{
				// The integer Random.Range excludes its maximum, giving a yaw of 0 to 359. The new
				// instance then orbits the pipe's vertical axis by that angle.
				transform.rotation = Quaternion.Euler(0, Random.Range(0,360), 0);
				GameObject obj = Instantiate(bonus, transform.position, transform.rotation) as GameObject;
				obj.transform.RotateAround(pipe.transform.position, new Vector3(0, 1, 0), transform.eulerAngles.y);
				timer = 0;
			}
		}

	}
}
