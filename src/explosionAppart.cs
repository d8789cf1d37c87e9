/*
 * Drives falling objects. An ordinary one plays an explode animation, a sound and a camera shake
 * once it drops below y = 3. One tagged plafondCiel instead steps the game through the sky
 * transition as it falls: below 15 spawning stops, below 8 the state becomes goToSky and a
 * one-time zoom starts, below -18 the state returns to run and spawning resumes, and below -20 it
 * is destroyed. The lowest matching threshold returns first, so only one stage acts per frame, and
 * nothing runs while the state is pause.
 */
using UnityEngine;
using System.Collections;

public class explosionAppart : MonoBehaviour {

    Animator animator;


    bool canTweenCamera = true ;
    bool canPlaySound = true;
    AudioSource audioSource;
    // Use this for initialization
    void Start()
    {
      
        // The sky ceiling gets no AudioSource, since only the other objects play sound.
        if (transform.tag != "plafondCiel")
            audioSource = GetComponent<AudioSource>();

        animator = transform.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

        if (GameManager.state != "pause")
        { 
            if (transform.position.y < 3 && transform.tag != "plafondCiel")
            {
                animator.SetBool("explode", true);
                // canPlaySound makes the shake and sound fire once, while the explode flag is set
                // again every frame.
                if (canPlaySound == true)
                {
                    StartCoroutine(cameraScreenShake());
                    audioSource.Play();
                    canPlaySound = false;
                }
            }

            if (transform.tag == "plafondCiel")
            {
                if (transform.position.y < -20)
                {
                    Destroy(gameObject);
                    return;
                }
            }

            if (transform.tag == "plafondCiel")
            {
                if (transform.position.y < -18)
                {
                    GameManager.state = "run";
                    ObstacleManager.canPop = true;
                    return;
                }
            }

            if (transform.tag == "plafondCiel")
            {
                if (transform.position.y < 8)
                {
                    GameManager.state = "goToSky";
                    if (transform.tag == "plafondCiel" && canTweenCamera == true)
                    {
                        StartCoroutine(cameraFieldOfView());
                        canTweenCamera = false;
                    }
                    return;
                }
            }

            if (transform.tag == "plafondCiel")
            {
                if (transform.position.y < 15)
                {
                    ObstacleManager.canPop = false;
                }
            }
        }
    }

    IEnumerator cameraFieldOfView( )
    {
        

        // The timer drops 4 per second, so the widening lasts about half a second and slows as the
        // timer nears 0. The view then narrows at 10 per second back to 60.
        float timer = 2.0f;

        while (timer >= 0)
        {
            Camera.main.transform.localPosition -= new Vector3(0,0, 3* Time.deltaTime);
            timer -= Time.deltaTime * 4;
            Camera.main.fieldOfView += Time.deltaTime * 30 * timer;

            yield return 0;
        }

        yield return new WaitForSeconds(0.5f);

        while (Camera.main.fieldOfView > 60)
        {
            Camera.main.fieldOfView -= Time.deltaTime * 10;
            
            yield return 0;
        }

        Camera.main.fieldOfView = 60;

        yield return 0;
    }


    IEnumerator cameraScreenShake()
    {
        Camera camera = Camera.main;
        Vector3 cameraOri = camera.transform.localPosition;
        
        // The shake's half-width starts at 1 and shrinks to 0 over one second, and then the camera
        // returns to its saved position.
        float decreaseFactor = 2;
    
        while (decreaseFactor > 0) 
        {
            camera.transform.localPosition = new Vector3(Random.Range(cameraOri.x - decreaseFactor*0.5f, cameraOri.x + decreaseFactor * 0.5f), Random.Range(cameraOri.y- decreaseFactor * 0.5f, cameraOri.y + decreaseFactor * 0.5f), Random.Range(cameraOri.z - decreaseFactor * 0.5f, cameraOri.z + decreaseFactor * 0.5f));
            decreaseFactor -= Time.deltaTime * 2;
            yield return 0;
        }
        camera.transform.localPosition = cameraOri;
        

        yield return 0;
    }

  

}
