// Stand-in for the OpenFeint service (sign-in, leaderboards, achievements), not the service
// itself: logged out until login, it prints each call and keeps what it is sent.
using System.Collections.Generic;
using UnityEngine;

public class OpenFeint
{
	public readonly List<string> sent = new List<string>();
	private bool loggedIn;

	public bool isUserLoggedIn()
	{
		return loggedIn;
	}

	public void login()
	{
		loggedIn = true;
		Call("logged in");
	}

	public void openDashboard()
	{
		Call("dashboard opened");
	}

	public void openAchievements()
	{
		Call("achievements opened");
	}

	public void openLeaderboards()
	{
		Call("leaderboards opened");
	}

	public void submitScore(string leaderboardId, int score)
	{
		Call("score " + score + " to leaderboard " + leaderboardId);
	}

	public void unlockAchievement(int achievementId)
	{
		Call("achievement " + achievementId + " unlocked");
	}

	public void updateAchievementProgress(int achievementId, float percentComplete)
	{
		Call("achievement " + achievementId + " at " + percentComplete.ToString("0.##") + "%");
	}

	private void Call(string what)
	{
		sent.Add(what);
		EngineHost.Print("openfeint: " + what);
	}
}
