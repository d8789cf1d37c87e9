// Stand-in for the GUI animation package (GEAnim, GUIAnimSystem, eGUIMove): MoveIn and MoveOut
// slide the object to their end position, in a straight line over one second.
using UnityEngine;

public enum eGUIMove { Self, SelfAndChildren }

public class GEAnimMove
{
	public Vector3 EndPos;
}

public class GEAnim : MonoBehaviour
{
	const float duration = 1;
	public GEAnimMove m_MoveIn = new GEAnimMove();
	public GEAnimMove m_MoveOut = new GEAnimMove();
	Vector3 from, to;
	float elapsed = -1;

	public void MoveIn(eGUIMove move) { Move(move, true); }
	public void MoveOut(eGUIMove move) { Move(move, false); }

	/// <summary>
	/// SelfAndChildren moves the GEAnims below this one too, each to its own end position.
	/// </summary>
	void Move(eGUIMove move, bool moveIn)
	{
		from = transform.position;
		to = moveIn ? m_MoveIn.EndPos : m_MoveOut.EndPos;
		elapsed = 0;
		if (move != eGUIMove.SelfAndChildren)
			return;
		foreach (Transform child in transform.children)
		{
			GEAnim anim = child.GetComponent<GEAnim>();
			if (anim != null)
				anim.Move(move, moveIn);
		}
	}

	void Update()
	{
		if (elapsed < 0)
			return;
		elapsed += Time.deltaTime;
		bool done = elapsed >= duration - 1e-4f;
		transform.position = done ? to : Vector3.Lerp(from, to, elapsed / duration);
		if (done)
			elapsed = -1;
	}
}

public class GUIAnimSystem
{
	public static readonly GUIAnimSystem Instance = new GUIAnimSystem();
	public bool m_AutoAnimation = true;

	public void SetGraphicRaycasterEnable(Canvas canvas, bool enable) { }
}
