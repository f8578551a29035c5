using UnityEngine;

/// <summary>
/// A helper's movement. SpeedUp is the speed item's boost.
/// </summary>
public class HelperMovement : MonoBehaviour
{
    public bool SpeedUp;
}
