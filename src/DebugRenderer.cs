/*
 * Shows GameManager.score in the attached Text each frame, and replaces it with the word DEFEAT
 * once GameManager.defeat is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugRenderer : MonoBehaviour {

    Text txt;
    float timer;
    // Use this for initialization
    void Start () {
        txt = gameObject.GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
        if (GameManager.defeat == false)
        {

            timer += (Time.deltaTime - timer)* 0.1f;
            txt.text = "";
            txt.text += "\nSCORE \n    " + GameManager.score;
        }
        else
        {
            txt.text = "DEFEAT";
        }

    }
}
