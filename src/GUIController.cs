using UnityEngine;

/// <summary>
/// The results screen declares one; nothing calls it.
/// </summary>
public class GUIController : MonoBehaviour
{
}
