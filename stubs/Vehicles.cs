// Stand-in for Realistic Car Controller (RCC_CarControllerV3, RCC_Camera) and the minimap package
// (bl_MiniMap, bl_MiniMapItem). Nothing is driven or drawn here.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour { }

public class RCC_Camera : MonoBehaviour
{
    public RCC_CarControllerV3 playerCar;

    /// <summary>Follows the car in play.</summary>
    public void SetCar() => playerCar = FindObjectOfType<RCC_CarControllerV3>();
}

public class bl_MiniMap : MonoBehaviour { }

public class bl_MiniMapItem : MonoBehaviour
{
    /// <summary>Takes the item's icon off the minimap; no minimap is drawn here.</summary>
    public void OnDisable() { }
}
