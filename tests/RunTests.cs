/*
 * Plays runs from the menu through the game scene to the results scene and checks what each ended
 * run writes to PlayerPrefs, what it sends to the leaderboards and what the results screen shows.
 * PlayRun starts a run with the given steps and ends it; later steps such as tap btnPlay or die
 * continue from the results screen.
 */
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
	[Fact]
	public void PlayReachesTheGameSceneAndTheHudShowsThePoints()
	{
		LaunchToMenu();
		Do("tap btnPlay");
		Assert.Equal("pnl_Loading", Find<UIPanelManager>("pMenuPanels").CurrentPanel.name);
		Do("wait 2");
		Assert.True(Said("analytics: m_Play_Game"));
		Assert.True(Said("scene: GameScene loaded"));
		// The HUD accumulates points: 150 then 50 more shows 200.
		Do("points 150", "wait 0.1");
		Assert.Equal("150", Find<SpriteText>("pScoreHud").Text);
		Do("points 50", "wait 0.1");
		Assert.Equal("200", Find<SpriteText>("pScoreHud").Text);
	}

	[Fact]
	public void AnEndedRunIsStoredSentAndShownOnTheResults()
	{
		LaunchToMenu();
		// A distance of 345.7 is stored as 345, so fractions are cut off rather than rounded up to
		// 346.
		PlayRun("points 1200", "kill", "kill", "flower", "run 345.7");
		Assert.Equal(1200, PlayerPrefs.GetInt("CurrentPointScore"));
		Assert.Equal(345, PlayerPrefs.GetInt("CurrentDistanceScore"));
		// The top-five lists are stored as comma-joined strings, lowest first and padded with
		// zeros, so a single run fills the last slot.
		Assert.Equal("0,0,0,0,1200", PlayerPrefs.GetString("HighPointScores"));
		Assert.Equal("0,0,0,0,345", PlayerPrefs.GetString("HighDistanceScores"));
		Assert.Equal(1200, PlayerPrefs.GetInt("LifetimePointScore"));
		Assert.Equal(345, PlayerPrefs.GetInt("LifetimeDistanceScore"));
		Assert.Equal(2, PlayerPrefs.GetInt("EnemiesKilled"));
		Assert.Equal(2, PlayerPrefs.GetInt("LifetimeEnemiesKilled"));
		Assert.Equal(1, PlayerPrefs.GetInt("FlowersCollected"));
		Assert.Equal(1, PlayerPrefs.GetInt("LifetimeFlowersCollected"));
		Assert.Contains("score 1200 to leaderboard 1083057", Managers.OpenFeintMgr.OpenFeint.sent);
		Assert.Contains("score 345 to leaderboard 1083047", Managers.OpenFeintMgr.OpenFeint.sent);
		Assert.True(Said("scene: ResultsScene loaded"));
		Assert.True(Said("sound: RESULTS_MUSIC"));
		Assert.Equal("distance : 345", Find<SpriteText>("pResultsDistanceScore").Text);
		Assert.Equal("score : 1200", Find<SpriteText>("pResultsPointsScore").Text);
	}

	[Fact]
	public void ResultsPlayAgainStartsOneRunAndPowerUpsAndBackToggleTheButtons()
	{
		LaunchToMenu();
		PlayRun("points 10");
		// Tapping back right after opening the store returns to the results buttons once the 1.1
		// second transition ends.
		Do("tap btnStore", "tap btnBackToResults", "wait 1.1");
		Assert.NotNull(GameObject.Find("btnPlay"));
		Do("tap btnStore", "wait 1.1");
		Assert.Equal("pnl_Store_Results", Find<UIPanelManager>("pResultsPanels").CurrentPanel.name);
		Assert.Null(GameObject.Find("btnPlay"));
		Do("tap btnBackToResults");
		Assert.Null(Find<UIPanelManager>("pResultsPanels").CurrentPanel);
		// The double tap must start only one run: a single analytics event and, after one second,
		// one more GameScene load.
		Do("tap btnPlay", "tap btnPlay");
		Assert.Equal(1, Count("analytics: r_Play_Game"));
		Assert.NotNull(GameObject.Find("pLoadingBackground(Clone)"));
		Assert.Equal("Loading...", Find<SpriteText>("TextLoading(Clone)").Text);
		Do("wait 1");
		Assert.Equal(2, Count("scene: GameScene loaded"));
		Do("points 20", "die", "wait 0.5");
		// The results show only this run's 20 points, not 20 added to the earlier 10.
		Assert.Equal("score : 20", Find<SpriteText>("pResultsPointsScore").Text);
	}

	[Fact]
	public void ResultsMenuReturnsToTheMenuWithoutTheIntro()
	{
		LaunchToMenu();
		PlayRun("points 10");
		Do("tap btnMenu", "wait 0.1");
		Assert.Equal(2, Count("scene: MenuScene loaded"));
		Do("wait 2");
		// Returning from results loads the menu without replaying the intro: the gun shot count
		// stays at 1 and the camera is already at 10, so About works at once.
		Assert.Equal(1, Count("sound: Gun_Shot"));
		Assert.Equal(10f, CameraY());
		Do("tap btnAbout");
		Assert.True(Said("analytics: m_About"));
	}

	[Fact]
	public void OnKindleFirePlayAgainShowsThe1024x600Background()
	{
		LaunchToMenu("Amazon Kindle Fire");
		PlayRun("points 10");
		Do("tap btnPlay");
		// This device model gets the 1024x600 loading background instead of the default one.
		Assert.NotNull(GameObject.Find("pLoadingBackground1024x600(Clone)"));
		Assert.Null(GameObject.Find("pLoadingBackground(Clone)"));
	}

	[Fact]
	public void TheBackKeyOnResultsLeavesTheStorePanelElseAsksToQuit()
	{
		LaunchToMenu();
		PlayRun("points 10");
		// While the store panel is open, the back key only closes it and does not raise the quit
		// alert.
		Do("tap btnStore", "wait 1.1", "key Escape");
		Assert.NotNull(GameObject.Find("btnPlay"));
		Assert.False(Said("alert: Quitting?"));
		Do("key Escape", "alert Yes, Quit");
		Assert.True(EngineHost.HasQuit);
	}

	[Fact]
	public void ARunThatTiesTheLowestTopFiveEntryChangesNothing()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefsX.SetIntArray("HighPointScores", new int[] { 100, 200, 300, 400, 500 });
		LaunchToMenu(keepPrefs: true);
		// A score equal to the lowest stored entry does not replace it; only a strictly higher
		// score gets into the top five.
		PlayRun("points 100");
		Assert.Equal("100,200,300,400,500", PlayerPrefs.GetString("HighPointScores"));
	}

	[Fact]
	public void ASecondRunAddsToTheLifetimeTotals()
	{
		LaunchToMenu();
		PlayRun("points 1200", "kill", "flower", "run 300");
		Do("tap btnPlay", "wait 1");
		// Lifetime totals add up over runs (1200 + 800 = 2000, 300 + 50 = 350, 1 + 2 = 3 kills),
		// while EnemiesKilled holds only the last run's 2.
		Do("points 800", "kill", "kill", "flower", "run 50", "die", "wait 0.5");
		Assert.Equal(2000, PlayerPrefs.GetInt("LifetimePointScore"));
		Assert.Equal(350, PlayerPrefs.GetInt("LifetimeDistanceScore"));
		Assert.Equal(3, PlayerPrefs.GetInt("LifetimeEnemiesKilled"));
		Assert.Equal(2, PlayerPrefs.GetInt("LifetimeFlowersCollected"));
		Assert.Equal(2, PlayerPrefs.GetInt("EnemiesKilled"));
	}

	[Fact]
	public void TheStatsPanelShowsANewBestOnTop()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefsX.SetIntArray("HighPointScores", new int[] { 100, 200, 300, 400, 500 });
		LaunchToMenu(keepPrefs: true);
		PlayRun("points 1200");
		Do("tap btnMenu", "wait 2", "tap btnStatsBulb", "wait 3");
		Assert.Equal("1200", Find<SpriteText>("score1").Text);
		// 1200 goes on top and the old lowest entry, 100, drops out, so the fifth row shows 200.
		Assert.Equal("200", Find<SpriteText>("score5").Text);
	}
}
