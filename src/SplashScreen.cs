/*
 * Starts loading the "GAME" scene in the background and mirrors its load progress on a scrollbar
 * every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class SplashScreen : MonoBehaviour
{
    public int counter;
    public AsyncOperation loadOp;
    public Scrollbar jauge;

    void Start()
    {
        loadOp = Application.LoadLevelAsync("GAME");
    }

    void Update()
    {
        jauge.size = loadOp.progress;
        Debug.Log(loadOp.progress);
    }
}
