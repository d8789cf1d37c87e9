/*
 * Moves each spawned obstacle. It orbits the pipe's vertical axis when canRotate is set and falls
 * at a speed shared through static fields. It counts itself once in GameManager's obstacle totals
 * and removes itself below y = -10 or when the game pauses. In the noInput state it stays frozen.
 */
using UnityEngine;

public class ObstacleMoove : MonoBehaviour {
	public GameObject pipe;
	public float RotateSpeed;
	public static float DownSpeed;
    public static float saveDownSpeed;
    public static float blockedSpeed;
    public static float timeToBlockSpeed = 2.1f;
	[HideInInspector]
    public float rotationDirection;
    bool canAddObstacle = true;
	[HideInInspector]
	public bool canAddScore = true;
	[HideInInspector]
    public bool canRotate = true;
	static bool canBlockSpeed;

	// Use this for initialization
	void Awake () {	
		canAddScore = true;
		// Every new obstacle sets the shared DownSpeed back to 2.
		DownSpeed = 2;
	}
	
	// Update is called once per frame
	void Update () {
		if (GameManager.state != "pause" && GameManager.state != "noInput")
		{
          
			if (canRotate)
			{
			this.transform.RotateAround (pipe.transform.position, new Vector3 (0, 1, 0), rotationDirection * 50 * Time.deltaTime);
            }
			if (GameManager.state == "goToSky")
			{
				transform.position -= new Vector3 (0, 15 * Time.deltaTime);
			}
			if (GameManager.defeat == false)
			{
                // Translate works in local space, and obstacles only turn about y, so this is a
                // straight drop. DownSpeed 2 at timerDif 1 gives 4 units per second.
                if (GameManager.timerDif < timeToBlockSpeed)
                {
                    transform.Translate(new Vector3(0, -DownSpeed * (1 + GameManager.timerDif) * Time.deltaTime, 0));
                }
                else
                {
                    // From timeToBlockSpeed on, the first obstacle to reach this point stores its
                    // speed in the static blockedSpeed. With DownSpeed 2 and timerDif 3 that is
                    // -8, and every obstacle then falls at that fixed rate.
                    if (!canBlockSpeed)
                    {
                        transform.Translate(new Vector3(0, -DownSpeed * (1 + GameManager.timerDif) * Time.deltaTime, 0));
                        canBlockSpeed = true;
                        blockedSpeed = -DownSpeed * (1 + GameManager.timerDif);
                    }
                    else
                    {
                        transform.Translate(new Vector3(0, blockedSpeed * Time.deltaTime, 0));
                    }
                }
                    
            }
   
           if (canAddObstacle)
           {
               // canAddObstacle makes the count happen only once per obstacle.
               if(this.gameObject.transform.position.y <= 0.5)
               {
                  GameManager.numberOfObstacles += 1;
                  GameManager.numberOfObstaclesInThisGame += 1;
                   canAddObstacle = false;
               }
           }
            

            if (this.gameObject.transform.position.y <= -10 || GameManager.state == "pause")
			{
				Destroy(this.gameObject);
			}
		}
		else if (GameManager.state == "pause")
		{
			Destroy (this.gameObject);
		}
	}
}
