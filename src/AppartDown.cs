/*
 * Moves this object down while the game runs and deactivates it below y = -20.
 */
using UnityEngine;

public class AppartDown : MonoBehaviour
{

	bool canReplace;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(GameManager.state != "pause" && GameManager.state != "noInput")
		{
			if(GameManager.state == "run" && ObstacleMoove.DownSpeed == 0)
			{
				transform.position -= new Vector3 (0, 20 * Time.deltaTime);

				canReplace = true;
			}
			else if(GameManager.state == "run")
			{
				// Scaled by 1 + timerDif, so DownSpeed 10 with timerDif 0.5 gives 15 units per
				// second.
				transform.position -= new Vector3 (0, ObstacleMoove.DownSpeed * (1 + GameManager.timerDif) * Time.deltaTime, 0);
			}



			if(transform.position.y < -20)
			{
				gameObject.SetActive(false);
			}
		}
	}
}
