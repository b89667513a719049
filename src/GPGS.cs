using UnityEngine;

/// <summary>
/// Passes scores, achievements and board requests to the platform's game services through Social.
/// </summary>
public class GPGS : MonoBehaviour {

	/// <summary>
	/// Board 0 arcade, 1 grab, 2 to 4 evade against Blitzcrank, Thresh and Nautilus.
	/// </summary>
	string[] LeaderBoards = {
		"LEADERBOARD_ID_ARCADE",
		"LEADERBOARD_ID_GRAB",
		"LEADERBOARD_ID_EVADE_BLITZ",
		"LEADERBOARD_ID_EVADE_THRESH",
		"LEADERBOARD_ID_EVADE_NAUTILUS"
	};

	public void SendLeaderBoardScore(int score, int board){
		Social.ReportScore(score, LeaderBoards[board], (bool success) => {});
	}

	public void SendAchievementScore(string id, double percent){
		Social.ReportProgress(id, percent, (bool success) => {});
	}

	public void ShowLeaderBoard(){
		Social.ShowLeaderboardUI();
	}

	public void ShowAchieveBoard(){
		Social.ShowAchievementsUI();
	}
}
