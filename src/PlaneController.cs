using UnityEngine;

/// <summary>
/// Marks the plane as a player.
/// </summary>
public class PlaneController : MonoBehaviour
{
}
