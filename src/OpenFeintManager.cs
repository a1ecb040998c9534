using UnityEngine;

/// <summary>
/// Hands the game's log-in, dashboard, leaderboard and achievement calls on to OpenFeint.
/// </summary>
public class OpenFeintManager : MonoBehaviour
{
	private OpenFeint openFeint = new OpenFeint();
	
	public OpenFeint OpenFeint
	{
		get { return openFeint; }
	}
	
	/// <summary>
	/// Logs the user in.
	/// </summary>
	public void InitOF()
	{
		openFeint.login();
	}
	
	/// <summary>
	/// Whether the user is logged in.
	/// </summary>
	public bool CheckOF()
	{
		return openFeint.isUserLoggedIn();
	}
	
	public void OpenDashboard()
	{
		openFeint.openDashboard();
	}
	
	public void LaunchAchievments()
	{
		openFeint.openAchievements();
	}
	
	public void LaunchLeaderboards()
	{
		openFeint.openLeaderboards();
	}
	
	public void SubmitScore(string leaderboardId, int score)
	{
		openFeint.submitScore(leaderboardId, score);
	}
	
	public void SubmitAchievement(int achievementId)
	{
		openFeint.unlockAchievement(achievementId);
	}
	
	public void UpdateAchievement(int achievementId, float percentComplete)
	{
		openFeint.updateAchievementProgress(achievementId, percentComplete);
	}
}
