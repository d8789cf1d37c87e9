/*
 * Runs a multiplier gauge that AddJauge fills and time drains, kept between 5 and 95 and shown on
 * a scrollbar as jaugeSize / 100. Reaching 95 raises GameManager.multiplyValue up to 6, plays a
 * sound, flags the face change and pulls the gauge down toward 33; draining to 5 resets the
 * multiplier to 1. The gauge starts one screen width to the left and slides in once the game
 * leaves the "begin" state. jaugeSize is static, so all instances share it, and Start resets it to
 * 5.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Multiplicateur : MonoBehaviour
{
    public GameObject maminette;
    private MaminetteHeading maminetteHeading;
    public Scrollbar multiplicateur;
    private Vector3 positionOrigin;
    private Animator animator;
    private Animator maminetteAnimator;
    private bool toMultiply1;
    private bool scaleIsFinish = true;
    private bool scaleMaminetteIsFinish = true;
    public AudioClip levelUpSound;
    private AudioSource source;
    private bool canPlaceJauge = true;
    public static float jaugeSize = 0;

    void Start()
    {
        source = GetComponent<AudioSource>();
        maminetteHeading = maminette.GetComponent<MaminetteHeading>();
        maminetteAnimator = maminette.GetComponent<Animator>();
        animator = transform.GetComponent<Animator>();
        positionOrigin = transform.position;
        jaugeSize = 5f;
        multiplicateur.size = jaugeSize / 100;
        transform.position -= new Vector3(Screen.width, 0, 0);
    }

    // Update is called once per frame
    void Update()
    {
        // A fill can pass 95 by less than one frame's drain, so reaching or passing it counts.
        if (jaugeSize >= 95)
        {
            // At multiplier 6 the gauge just stays clamped at 95 and drains from there; below 6
            // downJaugeCorrots lowers it at 90 per second and leaves it at 33.
            if (GameManager.multiplyValue < 6)
            {
                source.PlayOneShot(levelUpSound);
                GameManager.multiplyValue++;
                StartCoroutine(downJaugeCorrots(70.0f));
                maminetteHeading.canChangeFace = true;
            }
            jaugeSize = 95;
            multiplicateur.size = jaugeSize / 100;
        }
        if (jaugeSize > 5)
        {
            // While paused the gauge neither drains nor redraws.
            if (GameManager.state != "pause")
            {
            	// toMultiply1 marks that the gauge was above the floor, so reaching 5 triggers a
            	// single face change back to x1.
            	toMultiply1 = true;
				// Drain per second grows with the multiplier, 2 at x1 up to 4.5 at x5 and x6; e.g.
				// at x3 and 60 fps each frame removes 3.5 / 60 ≈ 0.058 points.
				if (GameManager.multiplyValue == 1) {
                	jaugeSize -= 2.0f * Time.deltaTime;
				} 
				else if (GameManager.multiplyValue == 2) {
                	jaugeSize -= 3.0f * Time.deltaTime;
				} 
				else if (GameManager.multiplyValue == 3) {
                	jaugeSize -= 3.5f * Time.deltaTime;
				} 
				else if (GameManager.multiplyValue == 4) {
                	jaugeSize -= 4.0f * Time.deltaTime;
				} 
				else if (GameManager.multiplyValue == 5) {
                	jaugeSize -= 4.5f * Time.deltaTime;
				} else if (GameManager.multiplyValue == 6) {
                	jaugeSize -= 4.5f * Time.deltaTime;
				}
				multiplicateur.size = jaugeSize / 100;
            }
        }
        else
        {
            // The face only changes on a real drop from a higher multiplier; at x1 the floor reset
            // is silent.
            if (toMultiply1 && GameManager.multiplyValue != 1)
			{
				maminetteHeading.canChangeFace = true;
				toMultiply1 = false;
			}
            GameManager.multiplyValue = 1;
            jaugeSize = 5;
        }
        if (jaugeSize > 95)
        {
            jaugeSize = 95;
        }

        // placeJauge is started once, on the first frame the state is not "begin".
        if (canPlaceJauge && GameManager.state != "begin")
        {
            StartCoroutine(placeJauge());
            canPlaceJauge = false;
        }

        // The animator speed follows the fill, from 0.05 to 0.95.
        animator.SetFloat("speed", jaugeSize / 100);
    }

    /// <summary>
    /// Each pickup starts three coroutines at once: a scale pulse on the gauge, the character's
    /// bonus animation, and a fill that begins after half a second.
    /// </summary>
    public void AddJauge(float value)
    {
        StartCoroutine(scaleJaugeCorrots());
        StartCoroutine(scaleMaminetteCorrots());
        StartCoroutine(upJaugeCoroots(value));
    }

    /// <summary>
    /// Nothing is added if the gauge is already at 95 when the pickup arrives.
    /// </summary>
    IEnumerator upJaugeCoroots(float value)
    {
        if (jaugeSize < 95)
        {	yield return new WaitForSeconds(0.5f);
            float toUp = 0.0f;
            // Fills at 100 points per second until value points are added or 95 is reached; e.g.
            // value 10 at 60 fps takes about 6 frames. Update then handles the level-up.
            while (toUp < value && jaugeSize < 95)
            {
                toUp += 100.0f * Time.deltaTime;
                if (jaugeSize < 95)
                {
                    jaugeSize += 100.0f * Time.deltaTime;
                }
                else
                {
                    jaugeSize = 95;
                }
                multiplicateur.size = jaugeSize / 100;
                yield return 0;
            }
        }

        yield return 0;
    }

    IEnumerator downJaugeCorrots(float value2)
    {
        while (jaugeSize > 33)
        {
            jaugeSize -= 90 * Time.deltaTime;
            multiplicateur.size = jaugeSize / 100;
            yield return 0;
        }

        jaugeSize = 33;
        multiplicateur.size = jaugeSize / 100;
        yield return 0;
    }


    /// <summary>
    /// scaleIsFinish keeps overlapping pickups from stacking pulses.
    /// </summary>
    IEnumerator scaleJaugeCorrots()
    {
        if (scaleIsFinish)
        {
            scaleIsFinish = false;
            yield return new WaitForSeconds(0.5f);
            Vector3 jaugeScale = multiplicateur.transform.localScale;
            // Grows x by 0.2 at 3 per second, shrinks back, then reapplies the saved scale to
            // remove any overshoot from the last frame step.
            while (multiplicateur.transform.localScale.x < jaugeScale.x + 0.2)
            {
                multiplicateur.transform.localScale += new Vector3(Time.deltaTime * 3.0f, Time.deltaTime * 3.0f, Time.deltaTime * 3.0f);
                yield return 0;
            }
            while (multiplicateur.transform.localScale.x > jaugeScale.x)
            {
                multiplicateur.transform.localScale -= new Vector3(Time.deltaTime * 3.0f, Time.deltaTime * 3.0f, Time.deltaTime * 3.0f);
                yield return 0;
            }
            multiplicateur.transform.localScale = jaugeScale;
            scaleIsFinish = true;
        }
        yield return 0;
    }

    /// <summary>
    /// Waits 4 s, slides right at 500 units per second until the starting x is reached, snaps there
    /// and enables rotation.
    /// </summary>
    IEnumerator placeJauge()
    {
        yield return new WaitForSeconds(4.0f);
        while (transform.position.x < positionOrigin.x)
        {
            transform.position += new Vector3(Time.deltaTime * 500.0f, 0, 0);
            yield return 0;
        }
        transform.position = positionOrigin;
        animator.SetBool("canRotate", true);
        yield return 0;
    }

    /// <summary>
    /// While one bonus animation is running, scaleMaminetteIsFinish makes later calls skip;
    /// takeBonus is held for 0.5 s.
    /// </summary>
    IEnumerator scaleMaminetteCorrots()
    {
        if (scaleMaminetteIsFinish)
        {
			maminetteAnimator.SetBool("takeBonus", true);
            scaleMaminetteIsFinish = false;
            Vector3 jaugeScale = maminette.transform.localScale;
			yield return new WaitForSeconds(0.5f);
            scaleMaminetteIsFinish = true;
            maminette.transform.localScale = jaugeScale;
			maminetteAnimator.SetBool("takeBonus", false);
        }
        yield return 0;
    }
}
