using UnityEngine;

/// <summary>
/// Holds the achievement and score leaderboard identifiers as compile-time constants, so every
/// caller uses the same spelling of each identifier.
/// </summary>
public static class ressourcesGoogle {
	public	const string achievement_5 = "ACHIEVEMENT_5_ID";
	public	const string achievement_6 = "ACHIEVEMENT_6_ID";
	public	const string leaderboard_score_leader_board = "LEADERBOARD_SCORE_ID";
	public	const string achievement_1 = "ACHIEVEMENT_1_ID";
	public	const string achievement_2 = "ACHIEVEMENT_2_ID";
	public	const string achievement_3 = "ACHIEVEMENT_3_ID";
	public	const string achievement_4 = "ACHIEVEMENT_4_ID";
}
