using UnityEngine;

/// <summary>
/// Moves the game's pop-ups and panels: MoveIn shows one, MoveOut hides it.
/// </summary>
public class TweenManager : MonoBehaviour {

	public GEAnim popUpForAd;
	public GEAnim scorePanel;
	public GEAnim popUpNoLogin;
	public GEAnim scoreRuban;
	public GEAnim rideau;

	/// <summary>
	/// The ad pop-up while the run's extra life is unused, else the score panel at once.
	/// </summary>
	public void OkTweenPopUpForAd()
	{
		if(GameManager.getLucky)
		{
			popUpForAd.MoveIn(eGUIMove.SelfAndChildren);
		}
		else
		{
			showScorePanel();
		}
	}

	public void CiaoTweenPopUpForAd()
	{
		popUpForAd.MoveOut(eGUIMove.SelfAndChildren);
		showScorePanel();
	}

	/// <summary>
	/// The video was watched: the run goes on, with one extra life a run.
	/// </summary>
	public void oneUp()
	{
		popUpForAd.MoveOut(eGUIMove.SelfAndChildren);
		GameManager.defeat = false;
		GameManager.defeatTimer = 0;
		GameManager.defeatTimerCallOneTime = true;
		GameManager.getLucky = false;
		ObstacleMoove.DownSpeed = ObstacleMoove.saveDownSpeed;
	}

	public void okNoLogin()
	{
		popUpNoLogin.MoveIn(eGUIMove.SelfAndChildren);
	}

	public void okGoScoreRuban()
	{
		scoreRuban.MoveIn(eGUIMove.SelfAndChildren);
	}

	public void okHelloRideau()
	{
		rideau.MoveIn(eGUIMove.SelfAndChildren);
	}

	/// <summary>
	/// The panel stays inactive until now, so its texts start adding the pills only then.
	/// </summary>
	void showScorePanel()
	{
		scorePanel.gameObject.SetActive(true);
		scorePanel.MoveIn(eGUIMove.SelfAndChildren);
	}
}
