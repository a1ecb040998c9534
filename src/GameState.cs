using UnityEngine;

/// <summary>
/// Base of the game's states. GameStateManager activates one at a time and updates it every frame.
/// </summary>
public abstract class GameState : MonoBehaviour
{
	/// <summary>
	/// Called when the state gets activated.
	/// </summary>
	public abstract void OnActivate();

	/// <summary>
	/// Called when the state gets deactivated.
	/// </summary>
	public abstract void OnDeactivate();

	/// <summary>
	/// Called once per frame to allow the state to update the game logic.
	/// </summary>
	public abstract void OnUpdate();
}
