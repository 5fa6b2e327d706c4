using UnityEngine;

/// <summary>
/// The level's players in order: the soldier, then the vehicle.
/// </summary>
public class LevelPlayer : MonoBehaviour
{
	public Transform[] levelPlayer;
}
