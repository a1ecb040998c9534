using UnityEngine;

/// <summary>
/// Implements the main menu state.
/// </summary>
public class MainMenuState : GameState
{
	/// <summary>
	/// True until the menu has been left once, so only the first menu after launch plays the intro.
	/// </summary>
	public bool isIntro = true;
	
	/// <summary>
	/// Called when the state gets activated.
	/// </summary>
	public override void OnActivate()
	{
		Application.LoadLevelAsync( "MenuScene" );
	}

	/// <summary>
	/// Called when the state gets deactivated.
	/// </summary>
	public override void OnDeactivate()
	{
		isIntro = false;
	}

	/// <summary>
	/// Called once per frame to allow the state to update the game logic.
	/// </summary>
	public override void OnUpdate()
	{
	}
}
