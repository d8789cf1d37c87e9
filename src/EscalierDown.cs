/*
 * Scrolls this object down each frame while the game isn't paused, with a speed taken from
 * GameManager and ObstacleMoove state, and destroys it below y = -80.
 */
using UnityEngine;

public class EscalierDown : MonoBehaviour {



	// Use this for initialization
	void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {

        if (GameManager.state != "pause")
        {
            // With DownSpeed at 0 and getLucky set, it still falls at 20 units per second;
            // otherwise DownSpeed is scaled by 1 + timerDif.
            if (GameManager.defeat == false && GameManager.state == "run")
                if (ObstacleMoove.DownSpeed == 0 && GameManager.getLucky == true)
                    gameObject.transform.position -= new Vector3(0, 20 * Time.deltaTime, 0);
                else
                    transform.position -= new Vector3(0, ObstacleMoove.DownSpeed * (1 + GameManager.timerDif) * Time.deltaTime, 0);
            else if (GameManager.state == "goToSky") // when the player enter the clouds
            {
                // In the clouds phase, spawning stays blocked and the fall speed is a fixed 15.
                ObstacleManager.canPop = false;
                transform.position -= new Vector3(0, 15 * Time.deltaTime );
            }
            if (transform.position.y <= -80)
                Destroy(gameObject);
        }
    }
}
