using UnityEngine;

public class TextMeshCadre : MonoBehaviour {

    TextMesh textMesh;

    bool oneTime = true;


    // Use this for initialization
    void Start()
    {
        textMesh =  gameObject.GetComponent<TextMesh>();
        textMesh.text = "" + GameManager.bestScore;
    }

    // Update is called once per frame
    void Update()
    {
        // The best score is written again on the first frame.
        if (oneTime == true)
            textMesh.text = "" + GameManager.bestScore;

        oneTime = false;

        // This text only exists during the "begin" state.
        if (GameManager.state != "begin")
            Destroy(gameObject);
    }
}
