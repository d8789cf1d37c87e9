using UnityEngine;
using UnityEngine.UI;

public class LifeBar : MonoBehaviour
{
	public Scrollbar HPBar;
	public float curHP = 100;
	public float maxHP = 100;

    /// <summary>
    /// The bar size is maxHP / 100, so 100 fills it and 50 shows half.
    /// </summary>
    public void damage(float value)
    {
        this.maxHP -= value;
       this.gameObject.GetComponent<Scrollbar>().size = this.maxHP / 100;
    }

    void OnGUI()
	{
		if (curHP >0) {
		}
	}
	
		
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
    {


        // Drains 0.1 per frame, so the rate follows the frame rate: 100 lasts 1000 frames.
        this.damage(0.1f);
    }
}
