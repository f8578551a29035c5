using UnityEngine;

/// <summary>
/// An enemy's level and stat points, set on the scene object or the prefab. EnemyManager raises
/// spawned enemies to the player's level, and EnemyHealth reads MaxHp, HpRepair and Defence.
/// </summary>
public class EnemyUpgrade : MonoBehaviour
{
    public int Level;
    public int UpgradePoint;
    public int MaxHp;
    public int HpRepair;
    public int Defence;
    public int Speed;
    public float BulletForce;
}
