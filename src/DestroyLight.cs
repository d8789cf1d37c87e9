using UnityEngine;

public class DestroyLight : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Cleanup threshold matches the -20 used by AppartDown.
		if(gameObject.transform.position.y < -20)
		{
			Destroy(gameObject);
		}
	}
}
