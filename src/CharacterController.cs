using UnityEngine;

/// <summary>
/// The player's own controller, not Unity's. SpeedUp is the speed item's boost.
/// </summary>
public class CharacterController : MonoBehaviour
{
    public bool SpeedUp;
}
