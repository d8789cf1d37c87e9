/*
 * Runs a timed splash sequence from one timer added up in Update. At 0.5 s the logo and wheels
 * slide in with a jingle; at 4 s they slide out while music starts, the title appears and the
 * grandmother object shows 1.5 s later; at 20 s the curtains close and the music fades. passFirst
 * lets the player jump from the title stage to just before the curtain stage. Each stage has its
 * own flag so it runs once.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class SplashTweenManager : MonoBehaviour
{
    public Canvas m_Canvas;
    public GEAnim Rideau;
    public GEAnim Rideau2;
    public GEAnim rideau3;
    public GEAnim logo;
    public GEAnim topTitle;
    public GameObject particles;
    public AudioClip jingle;
    private Image rideauImage;
    private float timer = 0.0f;
    private AudioSource source;
    public AudioClip closeCurtains;
    public AudioClip openCurtains;
    public AudioSource BGMSource;
    private string splashState = "logo1";
    private bool canShowTitle = true;
    private bool canCloseCurtains = true;
    private bool canHideLogo = true;
    private bool canShowLogo = true;
    public Scrollbar jauge;
    public GameObject grandMa;
    public GEAnim roueBlanche;
    public GEAnim roueNoir;
    public GEAnim cacheMisere;

    void Awake()
    {
        GUIAnimSystem.Instance.m_AutoAnimation = false;
        source = GetComponent<AudioSource>();
        if (enabled)
        {
        }
    }

    void Start()
    {
        rideauImage = rideau3.gameObject.GetComponent<Image>();
        // The third curtain is moved up 200 units at start; at 20 s it moves in to the end
        // position read from UpRideauReplace.
        rideauImage.rectTransform.Translate(0, 200, 0);
        GUIAnimSystem.Instance.SetGraphicRaycasterEnable(m_Canvas, true);
    }

    void Update()
    {
        timer += Time.deltaTime;
        // Each stage flag makes its stage run exactly once while the timer keeps counting.
        if (timer >= 0.5f && canShowLogo)
        {
            roueNoir.MoveIn(eGUIMove.SelfAndChildren);
            roueBlanche.MoveIn(eGUIMove.SelfAndChildren);
            logo.MoveIn(eGUIMove.SelfAndChildren);
			BGMSource.PlayOneShot (jingle);
            canShowLogo = false;

        }
        if (timer >= 4.0f && canHideLogo)
        {
			cacheMisere.MoveOut(eGUIMove.SelfAndChildren);
            roueNoir.MoveOut(eGUIMove.SelfAndChildren);
            roueBlanche.MoveOut(eGUIMove.SelfAndChildren);
            logo.MoveOut(eGUIMove.SelfAndChildren);
            splashState = "log";
            canHideLogo = false;
			BGMSource.Play ();
        }
        // This shares the 4 s threshold with the block above; the else branch is only checked
        // while canShowTitle stays false.
        if (timer >= 4.0f && canShowTitle)
        {
            StartCoroutine(goGrandMa());
            particles.SetActive(true);
            topTitle.MoveIn(eGUIMove.SelfAndChildren);
            splashState = "title";
            canShowTitle = false;
        }
        else if (timer >= 20.0f && canCloseCurtains)
        {
            StartCoroutine(fadeOut());
            source.PlayOneShot(closeCurtains, 1.0f);
            Rideau.MoveOut(eGUIMove.Self);
            Rideau2.MoveOut(eGUIMove.Self);
            // The target is set just before MoveIn so this move uses it.
            rideau3.m_MoveIn.EndPos = UpRideauReplace.uprideaureplace;
            rideau3.MoveIn(eGUIMove.Self);
            splashState = "logo2";
            canCloseCurtains = false;
        }
    }
    public void loadLevelGame()
    {
        // This only reveals the gauge.
        jauge.gameObject.SetActive(true);
    }

    public void passFirst()
    {
        Debug.Log(splashState);
        // Setting 19.9 puts the curtain close about 0.1 s away; the jump is ignored outside the
        // title stage.
        if (splashState == "title")
            timer = 19.9f;
    }

    IEnumerator fadeOut()
    {
        // Fades at 1 volume unit per second, so from full volume 1 it takes about one second.
        while (BGMSource.volume > 0.0f)
        {
            BGMSource.volume -= 1.0f * Time.deltaTime;
            yield return 0;
        }
        yield return 0;
    }

    IEnumerator goGrandMa()
    {
        // This local timer shadows the field, so the 1.5 s delay counts from when the title
        // appears.
        float timer = 0.0f;
        while (timer < 1.5f)
        {
            timer += Time.deltaTime;
            yield return 0;
        }
        grandMa.SetActive(true);
        yield return 0;
    }
}
