using UnityEngine;

/// <summary>
/// Runs the current game: it totals the points and the enemies killed, and ends the run.
/// </summary>
public class GameManager : MonoBehaviour
{
	public delegate void GameManagerEventHandler();
	public delegate void GameManagerEventHandler<T1, T2>(T1 arg1, T2 arg2);
	
	public static GameManager instance;
	
	public event GameManagerEventHandler<int, Vector3> ScoreChanged;
	public event GameManagerEventHandler CurrentGameEnded;
	
	private int score;
	private int numEnemiesKilled;
	
	public int NumEnemiesKilled
	{
		get { return numEnemiesKilled; }
	}
	
	void Awake()
	{
		instance = this;
	}
	
	/// <summary>
	/// Adds points scored at a location and reports the new total.
	/// </summary>
	public void AddPoints(int points, Vector3 location)
	{
		score += points;
		if (ScoreChanged != null)
		{
			ScoreChanged(score, location);
		}
	}
	
	public void EnemyKilled()
	{
		numEnemiesKilled++;
	}
	
	/// <summary>
	/// Reports the end of the run, then moves to the game over state.
	/// </summary>
	public void EndCurrentGame()
	{
		if (CurrentGameEnded != null)
		{
			CurrentGameEnded();
		}
		Managers.GameStateMgr.SetState(typeof(GameOverState));
	}
}
