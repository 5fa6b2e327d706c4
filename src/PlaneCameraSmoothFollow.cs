using UnityEngine;

/// <summary>
/// Marks the camera that follows the plane.
/// </summary>
public class PlaneCameraSmoothFollow : MonoBehaviour
{
}
