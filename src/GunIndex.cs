using UnityEngine;

/// <summary>
/// The gun of the player, a helper or an enemy. AttackUp is the attack item's boost.
/// </summary>
public class GunIndex : MonoBehaviour
{
    public bool AttackUp;
}
