using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives a scrollbar's size from the async load of the "GAME" scene, so the bar fills as loading
/// advances.
/// </summary>
public class LoadingProgress : MonoBehaviour
{
	private Scrollbar scrollBar;
	private AsyncOperation async;

	// Use this for initialization
	void Start ()
	{
		scrollBar = GetComponent<Scrollbar>();
		// Loading starts here; the bar only mirrors progress, it never triggers the scene switch
		// itself.
		async = Application.LoadLevelAsync("GAME");
		scrollBar.size = async.progress;
	}
	
	// Update is called once per frame
	void Update ()
	{
		scrollBar.size = async.progress;
	}
}
