using UnityEngine;

/// <summary>
/// Follow-camera settings that GameManager.ChangeCamTarget takes from a new target.
/// </summary>
public class CamStats : MonoBehaviour
{
	public float distance;
	public float height;
	public float rotationDamping;
	public float heightDamping;
}
