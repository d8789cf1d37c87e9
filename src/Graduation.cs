/*
 * Moves the me marker toward theFirst as GameManager.score grows, and stops once myScore reaches
 * bestScore. Each point is worth the starting gap divided by bestScore.
 */
using UnityEngine;

public class Graduation : MonoBehaviour {

    float firstPlace;
    float playerProgression;
    float myScore;

    public GameObject me;
    public GameObject theFirst;
    private float meFirstPosY;

    // Use this for initialization
    void Start () {
        firstPlace = GameManager.bestScore;
        meFirstPosY = me.transform.position.y;
    }
	
	// Update is called once per frame
	void Update () {

        if (GameManager.score != myScore && myScore < firstPlace)
        {
            // A rise of more than one point moves by the whole difference. For example, a gap of
            // 10, a best of 50 and a jump of 3 give 3 × 10 / 50 = 0.6 up; any other change moves
            // one step.
            if (myScore - GameManager.score < -1)
                me.transform.position += new Vector3(0, -(myScore - GameManager.score)  * (theFirst.transform.position.y - meFirstPosY) / (firstPlace ));

            else
                me.transform.position += new Vector3(0, (theFirst.transform.position.y - meFirstPosY )/ (firstPlace));

            myScore = GameManager.score;
        }

    }
}
