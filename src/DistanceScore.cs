using UnityEngine;

/// <summary>
/// The distance the player has run in the current game.
/// </summary>
public class DistanceScore : MonoBehaviour
{
	private float distanceTraveled;
	
	public float DistanceTraveled
	{
		get { return distanceTraveled; }
	}
	
	public void AddDistance(float meters)
	{
		distanceTraveled += meters;
	}
}
