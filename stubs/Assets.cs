// Stand-ins for the car-controller asset (RCC_Camera, RCC_Settings) and the minimap asset
// (bl_MiniMapItem): small replacements with only the members the scripts call.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    /// <summary>The game uses two views: behind the car and from the hood.</summary>
    public static readonly string[] views = { "TPS", "FPS" };
    public int cameraMode;

    public string view { get { return views[cameraMode]; } }

    /// <summary>Switches to the next camera view.</summary>
    public void ChangeCamera() { cameraMode = (cameraMode + 1) % views.Length; }
}

public class RCC_Settings
{
    static readonly RCC_Settings instance = new RCC_Settings();
    public static RCC_Settings Instance { get { return instance; } }

    public bool useSteeringWheelForSteering;
    public bool useAccelerometerForSteering;
}

public class bl_MiniMapItem : MonoBehaviour
{
    public bool iconShown = true;

    /// <summary>Hides this item's icon on the map.</summary>
    public void HideItem() { iconShown = false; }
}
