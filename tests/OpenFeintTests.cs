/*
 * Checks the game's OpenFeint integration through a logged-in state toggled by InitOF and the list
 * of calls recorded in OpenFeint.sent, plus the Twitter share link. Results and menu buttons that
 * need a login either raise an alert, log in first, or open the dashboard, depending on that
 * state.
 */
using Xunit;

public class OpenFeintTests : GameTest
{
	[Fact]
	public void ResultsAchievementsNeedALogIn()
	{
		LaunchToMenu();
		PlayRun("points 10");
		Do("tap btnGCAchievment");
		Assert.True(Said("alert: Achievements | Achievements require Open Feint Login | [Okay]"));
		Assert.False(Said("openfeint: achievements opened"));
		// Logging in directly makes the same button open achievements instead of the alert.
		Managers.OpenFeintMgr.InitOF();
		Do("tap btnGCAchievment");
		Assert.True(Said("openfeint: achievements opened"));
		Assert.True(Said("analytics: r_GCAchievements"));
	}

	[Fact]
	public void TheMenusOpenFeintButtonLogsInThenOpensTheDashboard()
	{
		LaunchToMenu();
		// The first OpenFeint tap on the stats panel only logs in; the dashboard opens on the next
		// tap.
		Do("tap btnStatsBulb", "wait 3", "tap btnGCLeaderboards");
		Assert.True(Said("openfeint: logged in"));
		Assert.False(Said("openfeint: dashboard opened"));
		Do("tap btnGCAchievements");
		Assert.True(Said("openfeint: dashboard opened"));
	}

	[Fact]
	public void ARunEndedWhileLoggedInReportsItsAchievements()
	{
		LaunchToMenu();
		Managers.OpenFeintMgr.InitOF();
		PlayRun("points 6000", "run 100");
		var sent = Managers.OpenFeintMgr.OpenFeint.sent;
		// The run's points go to the score leaderboard, and achievements are either unlocked or
		// reported as a percentage of progress.
		Assert.Contains("score 6000 to leaderboard 1083057", sent);
		Assert.Contains("achievement 1532202 unlocked", sent);
		Assert.Contains("achievement 1532292 at 6%", sent);
		// Achievements the run did not earn must not be sent at all.
		Assert.DoesNotContain(sent, call => call.Contains("1532252"));
	}

	[Fact]
	public void TwitterSharesTheRunsScore()
	{
		LaunchToMenu();
		PlayRun("points 1200", "run 345");
		Do("tap btnTwitter");
		// The share text is URL-encoded into the status parameter, with each space written as %20.
		Assert.True(Said("open: http://twitter.com/home?status=I%20scored%201200%20points%20and%20ran%20345%20meters"));
	}
}
