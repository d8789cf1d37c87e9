using UnityEngine;

public class rotateArrow : MonoBehaviour {

	// Use this for initialization
	void Start() {

	}

	// Update is called once per frame
	void Update() {
		// Turns 2 degrees a frame, so the spin speed depends on frame rate.
		gameObject.transform.Rotate(new Vector3(0, 2, 0));
	}
}
