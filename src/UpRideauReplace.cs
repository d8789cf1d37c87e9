using UnityEngine;

/// <summary>
/// Marks where the closing curtain of the splash must end.
/// </summary>
public class UpRideauReplace : MonoBehaviour {

	public static Vector3 uprideaureplace;

	void Awake()
	{
		uprideaureplace = transform.position;
	}
}
