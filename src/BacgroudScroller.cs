/*
 * Moves a scenery object down each frame, using the shared GameManager state and
 * ObstacleMoove.DownSpeed, then handles it by tag. Clouds spin, pipe segments wrap back to the
 * top, and the sky fades out once it is below -240 while the camera backs away. While paused, the
 * object does not move and is destroyed if it is already below -800.
 */
using UnityEngine;

public class BacgroudScroller : MonoBehaviour {
	Renderer mainTexture;
	bool offsetInit;
	bool canDown;
	float percent100;
	public float speedForOverlay;
	float pipeDifY;

	//For Sky
	Renderer textureSky;
	bool canGoTransparentSky;
	float alphaTextureSky = 1;
	bool canBackCamera = true;

	// Use this for initialization
	void Start ()
	{
		if (transform.tag == "sky")
		{
			textureSky = transform.GetComponent<Renderer>();
		}
		// A speedForOverlay left at zero in the inspector becomes 1.
		if (speedForOverlay != 0)
		{

		}
		else
		{
			speedForOverlay = 1;
		}
		mainTexture = this.gameObject.GetComponent<Renderer> ();
	}

	void Update () {
		if (GameManager.state != "pause")
		{
		if (canDown == false)
		{
		if (this.gameObject.tag == ("clouds"))
		{
		 	transform.Rotate (new Vector3 (0, 0, 2 * Time.deltaTime));
		}

			if (GameManager.defeat == false && GameManager.state == "run")
			{
				// With no obstacle speed and getLucky set, the object falls at a fixed 20 units
				// per second. Otherwise its speed grows with timerDif: DownSpeed 2 and timerDif 1
				// give 4 units per second.
				if (ObstacleMoove.DownSpeed == 0 && GameManager.getLucky == true)
				{
					Debug.Log ("Here");
					transform.position -= new Vector3 (0, 20 * Time.deltaTime);
				}
				else
				{
					Debug.Log ("or HEre");
					if (GameManager.difficulty != 1)
						offsetInit = true;
					transform.position -= new Vector3(0, ObstacleMoove.DownSpeed * (1+GameManager.timerDif) * Time.deltaTime, 0);
				}
			}
            else if (GameManager.state == "goToSky")
			{
                
                ObstacleManager.canPop = false;
				transform.position -= new Vector3 (0, 30 * Time.deltaTime);

			}
		}
		else
		{
			Debug.Log ("NOOOOO HEEEEERRE");
			transform.position -= new Vector3 (0, ObstacleMoove.DownSpeed * 2.5f  * Time.deltaTime, 0);
		}

		if (transform.tag == ("pipe"))
		{
			if (transform.position.y < -32)
			{
				// The overshoot past -32 carries into the new top position, so the scroll stays
				// continuous. For example, y = -33.5 gives pipeDifY 1.5 and a new y of 27.5.
				pipeDifY = Mathf.Abs (transform.position.y) - 32;
				transform.position = new Vector3 (0, 29 - pipeDifY, 0);
            }
		}
		else if (transform.tag == ("sky"))
		{
			if (transform.position.y < -240)
			{
				if (canBackCamera == true)
				{
				if (Camera.main.transform.localPosition.z > -13)
				{
					Camera.main.transform.localPosition -= new Vector3 (0, 0, Time.deltaTime);
				}
				}
				
				// Alpha drops by a quarter per second, so it reaches 0 about four seconds after
				// the sky passes -240.
				alphaTextureSky -= (Time.deltaTime) / 4;
				textureSky.material.color = new Color(textureSky.material.color.r, textureSky.material.color.g, textureSky.material.color.b, alphaTextureSky);
			}

		}
        }
        else
        {
            if (transform.position.y < - 800)
                Destroy(this.gameObject);
        }
	}
}
