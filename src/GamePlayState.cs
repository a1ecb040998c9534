using UnityEngine;
using System.Collections;

/// <summary>
/// Implements the main game play state.
/// </summary>
public class GamePlayState : GameState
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
		// Ending play stops the sound and finalizes the score.
		Managers.SoundMgr.Deactivate();
		Managers.ScoreMgr.PlayStateDeactivate();
	}

	/// <summary>
	/// Called once per frame to allow the state to update the game logic.
	/// </summary>
	public override void OnUpdate()
	{
	}

	private IEnumerator ActivateState()
	{
		AsyncOperation async = Application.LoadLevelAsync( "GameScene" );
		// The coroutine finishes once the game scene has loaded; nothing follows it.
		yield return async;
	}
}
