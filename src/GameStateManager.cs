using UnityEngine;
using System;

/// <summary>
/// Holds the current game state. The states are components on this persistent object, so their
/// coroutines outlive a scene load. It starts in the main menu.
/// </summary>
public class GameStateManager : MonoBehaviour
{
	private GameState state;
	
	public GameState State
	{
		get { return state; }
	}
	
	void Start()
	{
		SetState(typeof(MainMenuState));
	}
	
	void Update()
	{
		if (state != null)
		{
			state.OnUpdate();
		}
	}
	
	/// <summary>
	/// Deactivates the current state, then activates the state of the given type.
	/// </summary>
	public void SetState(Type stateType)
	{
		if (state != null)
		{
			state.OnDeactivate();
		}
		
		state = (GameState)GetComponent(stateType);
		if (state == null)
		{
			state = (GameState)gameObject.AddComponent(stateType);
		}
		state.OnActivate();
	}
}
