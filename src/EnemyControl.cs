/*
 * Sets the attached EnemyUpgrade's bullet force, level and speed at start, using the component
 * that Awake cached.
 */
using UnityEngine;

public class EnemyControl : MonoBehaviour
{
    EnemyUpgrade EnemyUpgrade;

    void Awake()
    {
        EnemyUpgrade = GetComponent<EnemyUpgrade>();
    }

    // Use this for initialization
    void Start()
    {
        EnemyUpgrade.BulletForce = 10.0f;
        EnemyUpgrade.Level = 30;
        EnemyUpgrade.Speed = 10;
    }
}
