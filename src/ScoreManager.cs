/*
 * Persists per-run and lifetime statistics (points, distance, enemies killed, flowers collected)
 * through PlayerPrefs, submits leaderboard scores and reports achievement progress when a game
 * ends. The object survives scene loads. On each load in the play state it subscribes to the game
 * manager's score and game-ended events and looks up the distance and platform components it reads
 * from. Start loads the stored high-score tables and lifetime totals. Score events keep the
 * current point score, and CurrentGameEnded saves everything in a fixed order and then checks
 * achievements. Both high-score lists are kept sorted ascending, so index 0 is the lowest entry
 * and the last index is the best.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; 
using System;

public class ScoreManager : MonoBehaviour
{
	/// <summary>
	/// Scratch array reused by the load and save methods of both tables; it carries no state
	/// between calls.
	/// </summary>
	private int[] scores;
	/// <summary>
	/// Size of each high-score table; GetLocalPointsHighScore and GetLocalDistanceHighScore read
	/// index numHighScores - 1, so the lists must hold at least this many entries.
	/// </summary>
	private int numHighScores = 5;
	/// <summary>
	/// Kept sorted ascending: AddCurrentPointScoreToHighScores replaces the lowest score at index
	/// 0, and the last index holds the best.
	/// </summary>
	private List<int> scoresList = new List<int> ();
	
	/// <summary>
	/// The *String fields are PlayerPrefs keys; renaming one leaves previously saved values under
	/// the old key, so they read back as defaults.
	/// </summary>
	private string currentScoreString = "CurrentPointScore";
	/// <summary>
	/// Updated from the ScoreChanged event during a run and read when the game ends.
	/// </summary>
	private int currentPointScore;
	
	private string highPointScoresString = "HighPointScores";
	
	private string lifetimePointScoreString = "LifetimePointScore";
	/// <summary>
	/// Running total across runs: loaded in GetHighPointScores and increased by each finished run's
	/// score in CurrentGameEnded.
	/// </summary>
	private int lifetimePointScore;
	
	private List<int> distancesList = new List<int> ();
	
	private string currentDistanceScoreString = "CurrentDistanceScore";
	private int currentDistanceScore;
	
	private string highDistanceScoresString = "HighDistanceScores";
	
	private string lifetimeDistanceScoreString = "LifetimeDistanceScore";
	private int lifetimeDistanceScore;
	
	private string enemiesKilledString = "EnemiesKilled";
	private int enemiesKilled;
	
	private string lifetimeEnemiesKilledString = "LifetimeEnemiesKilled";
	private int lifetimeEnemiesKilled;
	
	private string flowersCollectedString = "FlowersCollected";
	private int flowersCollected;
	
	private string lifetimeFlowersCollectedString = "LifetimeFlowersCollected";
	private int lifetimeFlowersCollected;
	
	private GameObject playerObj;
	private PlatformManager pPlatformManager;
	/// <summary>
	/// Non-null only when the play scene contained this object at load time; OnDisable uses it to
	/// decide whether there are subscriptions to remove.
	/// </summary>
	private GameObject pGameManager;
	private ScoreHud scoreHud;
	private DistanceScore distanceScore;
	
	// Leaderboards
	private string LeaderboardID_OpenFeint_Distance = "1083047";
	/// <summary>
	/// This ID and the distance ID above are the leaderboard IDs handed to SubmitScore when a run's
	/// score and distance are saved.
	/// </summary>
	private string LeaderboardID_OpenFeint_Points = "1083057";
	
	void Awake()
	{		
		// The component persists across scene loads, so scene-specific references are gathered in
		// OnLevelWasLoaded rather than once in Start.
		DontDestroyOnLoad (this);
	}
	
	void OnLevelWasLoaded()
	{
		// Only play-state scenes hook the events and look up the HUD and platform objects; in
		// other scenes the existing references are left as they were.
		if (Managers.GameStateMgr.State is GamePlayState)
		{		
			pGameManager = GameObject.Find("pGameManager");
			if (pGameManager != null)
			{
				// The find only gates the subscription; the handlers attach to
				// GameManager.instance, not to the object that was found.
				GameManager.instance.ScoreChanged += PointScoreChanged;
				GameManager.instance.CurrentGameEnded += CurrentGameEnded;
			}		
			
			// CurrentGameEnded dereferences distanceScore without a check, so this lookup must
			// succeed before a run ends.
			GameObject distanceScoreObj = GameObject.Find("UIContainer/pDistanceScore");
			if(distanceScoreObj != null)
			{
				distanceScore = distanceScoreObj.GetComponent<DistanceScore>();
			}
			else
			{
				Debug.LogError( "ERROR: + (" + gameObject.name + ") failed to find pDistanceScore object. Has its root been changed?" );
			}
			
			// May stay null; CurrentGameEnded checks it before reading the flower count.
			GameObject pPlatformManagerObj = GameObject.Find("pPlatformManager");
			if (pPlatformManagerObj != null)
			{
				pPlatformManager = pPlatformManagerObj.GetComponent<PlatformManager>();
			}
		}
	}
	
	/// <summary>
	/// Unsubscribes under the same condition used to subscribe, so a scene without pGameManager
	/// causes no removal.
	/// </summary>
	void OnDisable()
	{
		if (pGameManager != null)
		{
			GameManager.instance.ScoreChanged -= PointScoreChanged;
			GameManager.instance.CurrentGameEnded -= CurrentGameEnded;
		}
	}
	
	/// <summary>
	/// Runs once for the persistent object. Before any run ends, it loads both high-score tables,
	/// the lifetime point and distance totals (read inside the Get*Scores methods), and the
	/// lifetime enemy and flower counts.
	/// </summary>
	void Start ()
	{
		GetHighPointScores ();
		GetHighDistanceScores ();
		GetLifetimeEnemiesKilled();
		GetLifetimeFlowersCollected();
	}
		
	void SaveHighPointScores ()
	{
		// Writes the whole ascending table under one key.
		scores = scoresList.ToArray ();
		PlayerPrefsX.SetIntArray (highPointScoresString, scores);
	}
	
	private void SaveLifetimePointScore ()
	{
		PlayerPrefs.SetInt (lifetimePointScoreString, lifetimePointScore);
	}
		
	void GetHighPointScores ()
	{
		// Reads the stored table with a default value of 0 and a length of numHighScores, replaces
		// the list contents, then sorts so index 0 is again the lowest.
		scores = PlayerPrefsX.GetIntArray (highPointScoresString, 0, numHighScores);
		scoresList.Clear ();
		scoresList.InsertRange (0, scores); 
		scoresList.Sort ();
		
		// PlayerPrefs.GetInt returns 0 for a key that has never been written, so the total starts
		// at 0.
		lifetimePointScore = PlayerPrefs.GetInt (lifetimePointScoreString);
	}
	
	/// <summary>
	/// Replaces the lowest entry only when this run strictly beats it, then re-sorts to move the
	/// new score into place. Example: [100, 200, 300, 400, 500] with 350 becomes [350, 200, 300,
	/// 400, 500] and sorts to [200, 300, 350, 400, 500]; a score of 100 changes nothing. An empty
	/// list throws ArgumentOutOfRangeException at index 0.
	/// </summary>
	void AddCurrentPointScoreToHighScores ()
	{
		if (currentPointScore > scoresList [0]) {
			scoresList[0] = currentPointScore;
			scoresList.Sort ();
		}
	}
	
	void SaveCurrentPointScore ()
	{
		// Stores the finished run's score and submits it to the points leaderboard, whether or not
		// it entered the table.
		PlayerPrefs.SetInt (currentScoreString, currentPointScore);
		
		Managers.OpenFeintMgr.SubmitScore(LeaderboardID_OpenFeint_Points, currentPointScore);		
	}
		
	void GetCurrentPointScore ()
	{
		// Leaves currentPointScore unchanged when nothing has been saved.
		if (PlayerPrefs.HasKey (currentScoreString)) {
			currentPointScore = PlayerPrefs.GetInt (currentScoreString);
		}
	}
	
	void SaveHighDistanceScores ()
	{
		// Same storage scheme as SaveHighPointScores, under the distance key.
		scores = distancesList.ToArray();
		PlayerPrefsX.SetIntArray (highDistanceScoresString, scores);
	}
	
	private void SaveLifetimeDistanceScore ()
	{
		PlayerPrefs.SetInt (lifetimeDistanceScoreString, lifetimeDistanceScore);
	}
	
	void GetHighDistanceScores ()
	{
		// Mirrors GetHighPointScores for distances and also loads the lifetime distance total.
		scores = PlayerPrefsX.GetIntArray (highDistanceScoresString, 0, numHighScores);
		distancesList.Clear ();
		distancesList.InsertRange (0, scores); 
		distancesList.Sort ();
		
		lifetimeDistanceScore = PlayerPrefs.GetInt (lifetimeDistanceScoreString);
	}
	
	void AddCurrentDistanceScoreToHighScores ()
	{
		// Same lowest-entry replacement as AddCurrentPointScoreToHighScores; it relies on
		// SaveCurrentDistanceScore having already set currentDistanceScore for this run.
		if (currentDistanceScore > distancesList [0]) {
			distancesList [0] = currentDistanceScore;
			distancesList.Sort ();
		}
	}
	
	private void SaveCurrentDistanceScore (int distance)
	{
		// Setting the field here makes this run's distance visible to the high-score insertion,
		// the lifetime sum and the achievement checks that follow in CurrentGameEnded.
		currentDistanceScore = distance;
		PlayerPrefs.SetInt (currentDistanceScoreString, currentDistanceScore);
		
		Managers.OpenFeintMgr.SubmitScore(LeaderboardID_OpenFeint_Distance, currentDistanceScore);
	}
		
	void GetCurrentDistanceScore ()
	{
		if (PlayerPrefs.HasKey (currentDistanceScoreString)) {
			currentDistanceScore = PlayerPrefs.GetInt (currentDistanceScoreString);
		}
	}

	private void SaveEnemiesKilled(int amount)
	{
		// The field feeds the lifetime sum and the per-run enemy achievements, so this must run
		// before both.
		enemiesKilled = amount;
		PlayerPrefs.SetInt(enemiesKilledString, amount);
	}
	
	private void SaveLifeTimeEnemiesKilled()
	{
		PlayerPrefs.SetInt(lifetimeEnemiesKilledString, lifetimeEnemiesKilled);
	}
	
	private void GetEnemiesKilled()
	{
		// Defaults to 0 when nothing has been saved.
		enemiesKilled = PlayerPrefs.GetInt(enemiesKilledString, 0);
	}
	
	private void GetLifetimeEnemiesKilled()
	{
		lifetimeEnemiesKilled = PlayerPrefs.GetInt(lifetimeEnemiesKilledString, 0);
	}
	
	private void SaveFlowersCollected(int amount)
	{
		// The field feeds the lifetime flower total and the per-run flower achievements; when the
		// platform manager is missing, this is not called and the field keeps its previous value.
		flowersCollected = amount;
		PlayerPrefs.SetInt(flowersCollectedString, amount);
	}
	
	private void SaveLifeTimeFlowersCollected()
	{
		PlayerPrefs.SetInt(lifetimeFlowersCollectedString, lifetimeFlowersCollected);
	}
	
	private void GetFlowersCollected()
	{
		flowersCollected = PlayerPrefs.GetInt(flowersCollectedString, 0);
	}
	
	private void GetLifetimeFlowersCollected()
	{
		lifetimeFlowersCollected = PlayerPrefs.GetInt(lifetimeFlowersCollectedString, 0);
	}
	
	/// <summary>
	/// Each achievement divides a stat by its threshold and routes the ratio by platform. IPAD and
	/// IPHONE_TOUCH use string IDs through ReportAchievementCompletion. ANDROID, AMAZONKINDLEFIRE
	/// and NOOKTABLET use numeric IDs through ReportAchievementCompletionAndroid. Any other
	/// platform reports nothing. The last argument is true for per-run stats and false for lifetime
	/// totals. Nothing is reported for a run when the user is not logged in.
	/// </summary>
	private void CheckAchievementsCompletion()
	{
		if(!Managers.OpenFeintMgr.OpenFeint.isUserLoggedIn())
		{
			Debug.Log("Not Logged Into OpenFeint");
			return;
		}
		
		// Division by a float literal gives a fractional ratio. Example: 2500 points gives 0.5
		// here, 0.25 at 10000, 0.125 at 20000 and about 0.083 at 30000. Ratios above 1 are passed
		// on unclamped.
		float completionPercentage = currentPointScore / 5000f;		
		if(Managers.CurrentPlatform == PLATFORM.IPAD)
			ReportAchievementCompletion("FWHDACH1", completionPercentage, true);
		else if(Managers.CurrentPlatform == PLATFORM.IPHONE_TOUCH)
			ReportAchievementCompletion("FWACH1", completionPercentage, true);
		else if(Managers.CurrentPlatform == PLATFORM.ANDROID || Managers.CurrentPlatform == PLATFORM.AMAZONKINDLEFIRE || Managers.CurrentPlatform == PLATFORM.NOOKTABLET)
			ReportAchievementCompletionAndroid(1532202, completionPercentage, true);

		
		completionPercentage = currentPointScore / 10000f;		
		if(Managers.CurrentPlatform == PLATFORM.IPAD)
			ReportAchievementCompletion("FWHDACH2", completionPercentage, true);
		else if(Managers.CurrentPlatform == PLATFORM.IPHONE_TOUCH)
			ReportAchievementCompletion("FWACH2", completionPercentage, true);
		else if(Managers.CurrentPlatform == PLATFORM.ANDROID || Managers.CurrentPlatform == PLATFORM.AMAZONKINDLEFIRE || Managers.CurrentPlatform == PLATFORM.NOOKTABLET)
			ReportAchievementCompletionAndroid(1532252, completionPercentage, true);
		
		
		completionPercentage = currentPointScore / 20000f;		
		if(Managers.CurrentPlatform == PLATFORM.IPAD)
			ReportAchievementCompletion("FWHDACH3", completionPercentage, true);
		else if(Managers.CurrentPlatform == PLATFORM.IPHONE_TOUCH)
			ReportAchievementCompletion("FWACH3", completionPercentage, true);
		else if(Managers.CurrentPlatform == PLATFORM.ANDROID || Managers.CurrentPlatform == PLATFORM.AMAZONKINDLEFIRE || Managers.CurrentPlatform == PLATFORM.NOOKTABLET)
			ReportAchievementCompletionAndroid(1532272, completionPercentage, true);
				
		completionPercentage = currentPointScore / 30000f;		
		if(Managers.CurrentPlatform == PLATFORM.IPAD)
			ReportAchievementCompletion("FWHDACH4", completionPercentage, true);
		else if(Managers.CurrentPlatform == PLATFORM.IPHONE_TOUCH)
			ReportAchievementCompletion("FWACH4", completionPercentage, true);
		else if(Managers.CurrentPlatform == PLATFORM.ANDROID || Managers.CurrentPlatform == PLATFORM.AMAZONKINDLEFIRE || Managers.CurrentPlatform == PLATFORM.NOOKTABLET)
			ReportAchievementCompletionAndroid(1532282, completionPercentage, true);
	

		// Lifetime point thresholds use the running total, which already includes this run because
		// CurrentGameEnded added it before calling here.
		completionPercentage = lifetimePointScore / 100000f;		
		if(Managers.CurrentPlatform == PLATFORM.IPAD)
			ReportAchievementCompletion("FWHDACH5", completionPercentage, false);
		else if(Managers.CurrentPlatform == PLATFORM.IPHONE_TOUCH)
			ReportAchievementCompletion("FWACH5", completionPercentage, false);
		else if(Managers.CurrentPlatform == PLATFORM.ANDROID || Managers.CurrentPlatform == PLATFORM.AMAZONKINDLEFIRE || Managers.CurrentPlatform == PLATFORM.NOOKTABLET)
			ReportAchievementCompletionAndroid(1532292, completionPercentage, false);
		
		
		completionPercentage = lifetimePointScore / 250000f;		
		if(Managers.CurrentPlatform == PLATFORM.IPAD)
			ReportAchievementCompletion("FWHDACH6", completionPercentage, false);
		else if(Managers.CurrentPlatform == PLATFORM.IPHONE_TOUCH)
			ReportAchievementCompletion("FWACH6", completionPercentage, false);
		else if(Managers.CurrentPlatform == PLATFORM.ANDROID || Managers.CurrentPlatform == PLATFORM.AMAZONKINDLEFIRE || Managers.CurrentPlatform == PLATFORM.NOOKTABLET)
			ReportAchievementCompletionAndroid(1532302, completionPercentage, false);
		
		
		completionPercentage = lifetimePointScore / 500000f;		
		if(Managers.CurrentPlatform == PLATFORM.IPAD)
			ReportAchievementCompletion("FWHDACH7", completionPercentage, false);
		else if(Managers.CurrentPlatform == PLATFORM.IPHONE_TOUCH)
			ReportAchievementCompletion("FWACH7", completionPercentage, false);
		else if(Managers.CurrentPlatform == PLATFORM.ANDROID || Managers.CurrentPlatform == PLATFORM.AMAZONKINDLEFIRE || Managers.CurrentPlatform == PLATFORM.NOOKTABLET)
			ReportAchievementCompletionAndroid(1532312, completionPercentage, false);
											
		
		// Three lifetime distance thresholds; like the other lifetime checks they pass false, so
		// partial progress is sent on the numeric-ID path.
		completionPercentage = lifetimeDistanceScore / 5029f;		
		if(Managers.CurrentPlatform == PLATFORM.IPAD)
			ReportAchievementCompletion("FWHDACH13", completionPercentage, false);
		else if(Managers.CurrentPlatform == PLATFORM.IPHONE_TOUCH)
			ReportAchievementCompletion("FWACH13", completionPercentage, false);
		else if(Managers.CurrentPlatform == PLATFORM.ANDROID || Managers.CurrentPlatform == PLATFORM.AMAZONKINDLEFIRE || Managers.CurrentPlatform == PLATFORM.NOOKTABLET)
			ReportAchievementCompletionAndroid(1532382, completionPercentage, false);
				
		
		completionPercentage = lifetimeDistanceScore / 42195f;		
		if(Managers.CurrentPlatform == PLATFORM.IPAD)
			ReportAchievementCompletion("FWHDACH14", completionPercentage, false);
		else if(Managers.CurrentPlatform == PLATFORM.IPHONE_TOUCH)
			ReportAchievementCompletion("FWACH14", completionPercentage, false);		
		else if(Managers.CurrentPlatform == PLATFORM.ANDROID || Managers.CurrentPlatform == PLATFORM.AMAZONKINDLEFIRE || Managers.CurrentPlatform == PLATFORM.NOOKTABLET)
			ReportAchievementCompletionAndroid(1532392, completionPercentage, false);		
		
		
		completionPercentage = lifetimeDistanceScore / 384539f;		
		if(Managers.CurrentPlatform == PLATFORM.IPAD)
			ReportAchievementCompletion("FWHDACH15", completionPercentage, false);
		else if(Managers.CurrentPlatform == PLATFORM.IPHONE_TOUCH)
			ReportAchievementCompletion("FWACH15", completionPercentage, false);
		else if(Managers.CurrentPlatform == PLATFORM.ANDROID || Managers.CurrentPlatform == PLATFORM.AMAZONKINDLEFIRE || Managers.CurrentPlatform == PLATFORM.NOOKTABLET)
			ReportAchievementCompletionAndroid(1532402, completionPercentage, false);		

		
		// Combined per-run goals are all or nothing and are reported as 1f. Both comparisons are
		// strict: 2000 points with 801 distance qualifies, but 1999 points or 800 distance does
		// not.
		if(currentPointScore > 1999 && currentDistanceScore > 800)
		{
			if(Managers.CurrentPlatform == PLATFORM.IPAD)
				ReportAchievementCompletion("FWHDACH16", 1f, true);
			else if(Managers.CurrentPlatform == PLATFORM.IPHONE_TOUCH)
				ReportAchievementCompletion("FWACH16", 1f, true);
			else if(Managers.CurrentPlatform == PLATFORM.ANDROID || Managers.CurrentPlatform == PLATFORM.AMAZONKINDLEFIRE || Managers.CurrentPlatform == PLATFORM.NOOKTABLET)
				ReportAchievementCompletionAndroid(1532422, 1f, true);
		}
		
		if(currentPointScore > 9999 && currentDistanceScore > 2742)
		{
			if(Managers.CurrentPlatform == PLATFORM.IPAD)
				ReportAchievementCompletion("FWHDACH17", 1f, true);
			else if(Managers.CurrentPlatform == PLATFORM.IPHONE_TOUCH)
				ReportAchievementCompletion("FWACH17", 1f, true);
			else if(Managers.CurrentPlatform == PLATFORM.ANDROID || Managers.CurrentPlatform == PLATFORM.AMAZONKINDLEFIRE || Managers.CurrentPlatform == PLATFORM.NOOKTABLET)
				ReportAchievementCompletionAndroid(1532432, 1f, true);	
		}
		
		if(currentPointScore > 19999 && currentDistanceScore > 4425)
		{
			if(Managers.CurrentPlatform == PLATFORM.IPAD)
				ReportAchievementCompletion("FWHDACH18", 1f, true);
			else if(Managers.CurrentPlatform == PLATFORM.IPHONE_TOUCH)
				ReportAchievementCompletion("FWACH18", 1f, true);
			else if(Managers.CurrentPlatform == PLATFORM.ANDROID || Managers.CurrentPlatform == PLATFORM.AMAZONKINDLEFIRE || Managers.CurrentPlatform == PLATFORM.NOOKTABLET)
				ReportAchievementCompletionAndroid(1532442, 1f, true);
		}
		
		// Per-run kill thresholds of 10, 25 and 50. Example: 5 kills gives 0.5, 0.2 and 0.1, none
		// of which unlock.
		completionPercentage = enemiesKilled / 10f;
		if(Managers.CurrentPlatform == PLATFORM.IPAD)
			ReportAchievementCompletion("FWHDACH19", completionPercentage, true);
		else if(Managers.CurrentPlatform == PLATFORM.IPHONE_TOUCH)
			ReportAchievementCompletion("FWACH19", completionPercentage, true);
		else if(Managers.CurrentPlatform == PLATFORM.ANDROID || Managers.CurrentPlatform == PLATFORM.AMAZONKINDLEFIRE || Managers.CurrentPlatform == PLATFORM.NOOKTABLET)
			ReportAchievementCompletionAndroid(1532472, completionPercentage, true);
		
		completionPercentage = enemiesKilled / 25f;
		if(Managers.CurrentPlatform == PLATFORM.IPAD)
			ReportAchievementCompletion("FWHDACH20", completionPercentage, true);
		else if(Managers.CurrentPlatform == PLATFORM.IPHONE_TOUCH)
			ReportAchievementCompletion("FWACH20", completionPercentage, true);
		else if(Managers.CurrentPlatform == PLATFORM.ANDROID || Managers.CurrentPlatform == PLATFORM.AMAZONKINDLEFIRE || Managers.CurrentPlatform == PLATFORM.NOOKTABLET)
			ReportAchievementCompletionAndroid(1532482, completionPercentage, true);

		completionPercentage = enemiesKilled / 50f;
		if(Managers.CurrentPlatform == PLATFORM.IPAD)
			ReportAchievementCompletion("FWHDACH21", completionPercentage, true);
		else if(Managers.CurrentPlatform == PLATFORM.IPHONE_TOUCH)
			ReportAchievementCompletion("FWACH21", completionPercentage, true);
		else if(Managers.CurrentPlatform == PLATFORM.ANDROID || Managers.CurrentPlatform == PLATFORM.AMAZONKINDLEFIRE || Managers.CurrentPlatform == PLATFORM.NOOKTABLET)
			ReportAchievementCompletionAndroid(1532522, completionPercentage, true);

		
		// Lifetime kills are measured against 100, 1000 and 3000, using the total already updated
		// by this run.
		completionPercentage = lifetimeEnemiesKilled / 100f;
		if(Managers.CurrentPlatform == PLATFORM.IPAD)
			ReportAchievementCompletion("FWHDACH22", completionPercentage, false);
		else if(Managers.CurrentPlatform == PLATFORM.IPHONE_TOUCH)
			ReportAchievementCompletion("FWACH22", completionPercentage, false);
		else if(Managers.CurrentPlatform == PLATFORM.ANDROID || Managers.CurrentPlatform == PLATFORM.AMAZONKINDLEFIRE || Managers.CurrentPlatform == PLATFORM.NOOKTABLET)
			ReportAchievementCompletionAndroid(1532492, completionPercentage, false);

		
		completionPercentage = lifetimeEnemiesKilled / 1000f;
		if(Managers.CurrentPlatform == PLATFORM.IPAD)
			ReportAchievementCompletion("FWHDACH23", completionPercentage, false);
		else if(Managers.CurrentPlatform == PLATFORM.IPHONE_TOUCH)
			ReportAchievementCompletion("FWACH23", completionPercentage, false);
		else if(Managers.CurrentPlatform == PLATFORM.ANDROID || Managers.CurrentPlatform == PLATFORM.AMAZONKINDLEFIRE || Managers.CurrentPlatform == PLATFORM.NOOKTABLET)
			ReportAchievementCompletionAndroid(1532502, completionPercentage, false);
		
		completionPercentage = lifetimeEnemiesKilled / 3000f;
		if(Managers.CurrentPlatform == PLATFORM.IPAD)
			ReportAchievementCompletion("FWHDACH24", completionPercentage, false);
		else if(Managers.CurrentPlatform == PLATFORM.IPHONE_TOUCH)
			ReportAchievementCompletion("FWACH24", completionPercentage, false);
		else if(Managers.CurrentPlatform == PLATFORM.ANDROID || Managers.CurrentPlatform == PLATFORM.AMAZONKINDLEFIRE || Managers.CurrentPlatform == PLATFORM.NOOKTABLET)
			ReportAchievementCompletionAndroid(1532512, completionPercentage, false);
		
		
		// Per-run flower thresholds of 4, 8 and 12. Example: 6 flowers gives 1.5 (unlocks), 0.75
		// and 0.5.
		completionPercentage = flowersCollected / 4f;
		if(Managers.CurrentPlatform == PLATFORM.IPAD)
			ReportAchievementCompletion("FWHDACH25", completionPercentage, true);
		else if(Managers.CurrentPlatform == PLATFORM.IPHONE_TOUCH)
			ReportAchievementCompletion("FWACH25", completionPercentage, true);
		else if(Managers.CurrentPlatform == PLATFORM.ANDROID || Managers.CurrentPlatform == PLATFORM.AMAZONKINDLEFIRE || Managers.CurrentPlatform == PLATFORM.NOOKTABLET)
			ReportAchievementCompletionAndroid(1532932, completionPercentage, true);
		
		completionPercentage = flowersCollected / 8f;
		if(Managers.CurrentPlatform == PLATFORM.IPAD)
			ReportAchievementCompletion("FWHDACH26", completionPercentage, true);
		else if(Managers.CurrentPlatform == PLATFORM.IPHONE_TOUCH)
			ReportAchievementCompletion("FWACH26", completionPercentage, true);
		else if(Managers.CurrentPlatform == PLATFORM.ANDROID || Managers.CurrentPlatform == PLATFORM.AMAZONKINDLEFIRE || Managers.CurrentPlatform == PLATFORM.NOOKTABLET)
			ReportAchievementCompletionAndroid(1532912, completionPercentage, true);
		
		completionPercentage = flowersCollected / 12f;
		if(Managers.CurrentPlatform == PLATFORM.IPAD)
			ReportAchievementCompletion("FWHDACH27", completionPercentage, true);
		else if(Managers.CurrentPlatform == PLATFORM.IPHONE_TOUCH)
			ReportAchievementCompletion("FWACH27", completionPercentage, true);
		else if(Managers.CurrentPlatform == PLATFORM.ANDROID || Managers.CurrentPlatform == PLATFORM.AMAZONKINDLEFIRE || Managers.CurrentPlatform == PLATFORM.NOOKTABLET)
			ReportAchievementCompletionAndroid(1532902, completionPercentage, true);
		
		
		// Lifetime flowers are measured against 100, 200 and 400; if the platform manager was
		// missing, this run did not add to the total.
		completionPercentage = lifetimeFlowersCollected / 100f;
		if(Managers.CurrentPlatform == PLATFORM.IPAD)
			ReportAchievementCompletion("FWHDACH28", completionPercentage, false);
		else if(Managers.CurrentPlatform == PLATFORM.IPHONE_TOUCH)
			ReportAchievementCompletion("FWACH28", completionPercentage, false);
		else if(Managers.CurrentPlatform == PLATFORM.ANDROID || Managers.CurrentPlatform == PLATFORM.AMAZONKINDLEFIRE || Managers.CurrentPlatform == PLATFORM.NOOKTABLET)
			ReportAchievementCompletionAndroid(1532892, completionPercentage, false);
		
		completionPercentage = lifetimeFlowersCollected / 200f;
		if(Managers.CurrentPlatform == PLATFORM.IPAD)
			ReportAchievementCompletion("FWHDACH29", completionPercentage, false);
		else if(Managers.CurrentPlatform == PLATFORM.IPHONE_TOUCH)
			ReportAchievementCompletion("FWACH29", completionPercentage, false);
		else if(Managers.CurrentPlatform == PLATFORM.ANDROID || Managers.CurrentPlatform == PLATFORM.AMAZONKINDLEFIRE || Managers.CurrentPlatform == PLATFORM.NOOKTABLET)
			ReportAchievementCompletionAndroid(1532872, completionPercentage, false);
		
		completionPercentage = lifetimeFlowersCollected / 400f;
		if(Managers.CurrentPlatform == PLATFORM.IPAD)
			ReportAchievementCompletion("FWHDACH30", completionPercentage, false);
		else if(Managers.CurrentPlatform == PLATFORM.IPHONE_TOUCH)
			ReportAchievementCompletion("FWACH30", completionPercentage, false);
		else if(Managers.CurrentPlatform == PLATFORM.ANDROID || Managers.CurrentPlatform == PLATFORM.AMAZONKINDLEFIRE || Managers.CurrentPlatform == PLATFORM.NOOKTABLET)
			ReportAchievementCompletionAndroid(1532862, completionPercentage, false);
	}
	
	public void ReportAchievementCompletion(string achievementId, float completionPercentage, bool isBool)
	{
	}
	
	public void ReportAchievementCompletionAndroid(int achievementId, float completionPercentage, bool isBool)
	{
		// A ratio of 1 or more submits the achievement as complete. Below that, progress is sent
		// as a percentage only when isBool is false, so per-run achievements are reported only on
		// completion. Example: 0.37 with isBool false sends 37.
		if(completionPercentage >= 1.0)
			Managers.OpenFeintMgr.SubmitAchievement(achievementId);
		else if(!isBool)
			Managers.OpenFeintMgr.UpdateAchievement(achievementId, completionPercentage*100);	
	}
	
	// --------------------------
	// Event handlers
	// --------------------------
	
	void PointScoreChanged(int newScore, Vector3 location)
	{
		// Keeps only the latest value; the location argument is not used here.
		currentPointScore = newScore;
	}
	
	/// <summary>
	/// Order matters. Each current value is saved or set before it enters the high-score table and
	/// the lifetime sum, and achievements are checked last so the lifetime totals include this run.
	/// distanceScore must have been found, or the distance step throws NullReferenceException and
	/// every later step is skipped.
	/// </summary>
	void CurrentGameEnded()
	{		
		SaveCurrentPointScore ();
		AddCurrentPointScoreToHighScores ();
		lifetimePointScore += currentPointScore;
		SaveHighPointScores ();
		SaveLifetimePointScore ();
		
		SaveCurrentDistanceScore ((int)distanceScore.DistanceTraveled);
		AddCurrentDistanceScoreToHighScores ();
		lifetimeDistanceScore += currentDistanceScore;
		SaveLifetimeDistanceScore();
		SaveHighDistanceScores ();
		
		SaveEnemiesKilled(GameManager.instance.NumEnemiesKilled);
		lifetimeEnemiesKilled += enemiesKilled;
		SaveLifeTimeEnemiesKilled();
		
		// Two separate checks: without a platform manager, neither the run's flower count nor the
		// lifetime total is updated, and each skipped step logs its own error.
		if(pPlatformManager != null)
		{
			SaveFlowersCollected(pPlatformManager.NumFlowersCollected);
		}
		else
		{
			Debug.LogError( "ERROR: + (" + gameObject.name + ") failed to find pPlatformManager for FlowerCollected" );
		}
		
		if(pPlatformManager != null)
		{
			lifetimeFlowersCollected += flowersCollected;
			SaveLifeTimeFlowersCollected();
		}
		else
		{
			Debug.LogError( "ERROR: + (" + gameObject.name + ") failed to find pPlatformManager for lifetime FlowerCollected" );
		}
		
		CheckAchievementsCompletion();
		
	}
	
	public IList<int> ScoresList
	{
		get 
		{
			// Returns a read-only wrapper over the live list, ordered from lowest to highest;
			// callers cannot modify it, and it reflects later changes.
			return scoresList.AsReadOnly ();
		}
	}
	
	public IList<int> DistancesList
	{
		get 
		{
			// Same read-only ascending view, for distances.
			return distancesList.AsReadOnly ();
		}
	}
	
	public int CurrentPointScore
	{
		get { return currentPointScore; }
	}
	
	public int CurrentDistanceScore
	{
		get { return currentDistanceScore; }
	}
	
	// Cleans up event handlers
	public void PlayStateDeactivate()
	{
		// Removes the handlers unconditionally, unlike OnDisable; removing a handler that was
		// never added leaves the event unchanged.
		GameManager.instance.ScoreChanged -= PointScoreChanged;
		GameManager.instance.CurrentGameEnded -= CurrentGameEnded;
	}
	
	public int GetLocalPointsHighScore()
	{
		// The last index of the ascending list holds the highest stored score; a list shorter than
		// numHighScores throws ArgumentOutOfRangeException.
		return scoresList[numHighScores-1];
	}
	public int GetLocalDistanceHighScore()
	{
		// Same as GetLocalPointsHighScore, for the distance table.
		return distancesList[numHighScores-1];
	}
}
