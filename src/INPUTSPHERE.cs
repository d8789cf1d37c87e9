/*
 * Pushes a Rigidbody across the horizontal plane from four configurable keys, and puts it back at
 * the origin when it falls below y = -5.
 */
using UnityEngine;

public class INPUTSPHERE : MonoBehaviour
{
	public float speed;
	public KeyCode devant;
	public KeyCode derriere;
	public KeyCode gauche;
	public KeyCode droite;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{

		if (Input.GetKey (devant))
		{
			// Velocity is added to each frame rather than set, so a held key keeps accelerating
			// the body and opposite keys cancel each other.
			this.gameObject.GetComponent<Rigidbody>().velocity +=  new Vector3 (0, 0, speed * Time.deltaTime);
		}
		if (Input.GetKey (derriere))
		{
			this.gameObject.GetComponent<Rigidbody>().velocity +=  new Vector3 (0, 0, -speed * Time.deltaTime);
		}
		if (Input.GetKey (gauche))
		{
			this.gameObject.GetComponent<Rigidbody>().velocity +=  new Vector3 (-speed * Time.deltaTime, 0, 0);
		}
		if (Input.GetKey (droite))
		{
			this.gameObject.GetComponent<Rigidbody>().velocity +=  new Vector3 (speed * Time.deltaTime, 0, 0);
		}
		if (this.gameObject.transform.position.y < -5f)
		{
			// Only the position is reset, so any existing velocity carries on.
			this.gameObject.GetComponent<Rigidbody>().gameObject.transform.position = new Vector3 (0, 0, 0);
		}





		
	}
	
}
