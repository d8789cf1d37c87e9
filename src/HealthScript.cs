using UnityEngine;
using UnityEngine.UI;

public class HealthScript : MonoBehaviour {

    public Image Bar;

    public float Max_Health = 100;
    public float cur_Health = 100;

    // Use this for initialization
    void Start () {
        cur_Health = Max_Health;
    }
	
	// Update is called once per frame
	void Update () {

        decreaseHealth();

    }


    void decreaseHealth()
    {
        // The bar drains 10 per second, so a full bar of 100 empties in 10 s.
        cur_Health -= 10 * Time.deltaTime;
        // The fill is health over 100: 50 gives half.
        Bar.fillAmount = cur_Health / 100;
    }

}
