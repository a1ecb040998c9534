using UnityEngine;
using System.Collections;

/// <summary>
/// Implements the game over state.
/// </summary>
public class GameOverState : GameState
{
	/// <summary>
	/// Called when the state gets activated.
	/// </summary>
	public override void OnActivate()
	{
		StartCoroutine(ActivateState());
	}

	/// <summary>
	/// Called when the state gets deactivated.
	/// </summary>
	public override void OnDeactivate()
	{
	}

	/// <summary>
	/// Called once per frame to allow the state to update the game logic.
	/// </summary>
	public override void OnUpdate()
	{
	}

	private IEnumerator ActivateState()
	{
		AsyncOperation async = Application.LoadLevelAsync( "ResultsScene" );
		// Waits until the results scene has finished loading, so the music check runs only after
		// it.
		yield return async;

		// Music that is already playing keeps running instead of being restarted.
		if (Managers.SoundMgr.IsMusicPlaying() == false)
		{
			Managers.SoundMgr.PlayMusic(AUDIO.RESULTS_MUSIC);
		}
	}
}
