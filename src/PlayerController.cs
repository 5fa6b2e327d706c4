using UnityEngine;

public class PlayerController : MonoBehaviour
{
	/// <summary>
	/// True while the soldier lives; enemies aim only then.
	/// </summary>
	public bool deadOnce = true;
}
