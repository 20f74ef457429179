// Stand-in for RCCCarControllerV2, the vehicle controller of a third-party car-physics package that
// can't be had here: only the steering-wheel switch that the scripts in src/ use.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    /// <summary>True while the steering-wheel control is on.</summary>
    public bool SteerCheck;

    /// <summary>Switches the steering-wheel control off or on.</summary>
    public void ChangeStering()
    {
        SteerCheck = !SteerCheck;
    }

    public override string ToString()
    {
        return "RCCCarControllerV2 SteerCheck=" + SteerCheck;
    }
}
