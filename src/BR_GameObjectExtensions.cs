using UnityEngine;

public static class BR_GameObjectExtensions
{

	/// <summary>
	/// Searches the object's descendants, depth first; null when none has that name.
	/// </summary>
	public static Transform GetChildTransform(this GameObject gameObject, string childName)
	{
		foreach (Transform child in gameObject.transform)
		{
			if (child.name == childName)
			{
				return child;
			}
			Transform found = child.gameObject.GetChildTransform(childName);
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}

	/// <summary>
	/// Sets the named descendant and its children active or inactive, when there is one.
	/// </summary>
	public static void SetChildActive(this GameObject gameObject, string childName, bool active)
	{
		Transform child = gameObject.GetChildTransform(childName);
		if (child != null)
		{
			child.gameObject.SetActiveRecursively(active);
		}
	}
}
