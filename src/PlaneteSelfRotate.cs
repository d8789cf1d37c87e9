/*
 * Orbits this object about axe around the parent it had at Start, and spins it about its own Y
 * axis, both in degrees per second.
 */
using UnityEngine;

public class PlaneteSelfRotate : MonoBehaviour {

    private GameObject planeteMother  ;

    public float rotateAroundSpeed;
    public float rotateSelfSpeed;
    public Vector3 axe;
    
    // Use this for initialization
    void Start() {
        if (transform.parent != null)
            planeteMother = transform.parent.gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        if (planeteMother != null)
            transform.RotateAround(planeteMother.transform.position, axe, rotateAroundSpeed * Time.deltaTime);

            // This runs every frame, with or without a parent.
            transform.Rotate(new Vector3(0, rotateSelfSpeed * Time.deltaTime, 0));

    }
}
