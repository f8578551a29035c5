using UnityEngine;

/// <summary>
/// An enemy's movement. SpeedUp is the speed item's boost.
/// </summary>
public class EnemyMovement : MonoBehaviour
{
    public bool SpeedUp;
}
