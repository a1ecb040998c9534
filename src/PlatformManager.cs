using UnityEngine;

/// <summary>
/// Counts the flowers collected on the platforms in the current game.
/// </summary>
public class PlatformManager : MonoBehaviour
{
	private int numFlowersCollected;
	
	public int NumFlowersCollected
	{
		get { return numFlowersCollected; }
	}
	
	public void FlowerCollected()
	{
		numFlowersCollected++;
	}
}
