using UnityEngine;

public class EnemyControl : MonoBehaviour
{
    EnemyUpgrade EU_temp;

    void Awake()
    {
        EU_temp = GetComponent<EnemyUpgrade>();
    }

    // Use this for initialization
    void Start()
    {
        // Fixed stats for the tutorial enemy, set in Start so they replace whatever EnemyUpgrade
        // set in Awake.
        EU_temp.BulletForce = 10.0f;
        EU_temp.Level = 30;
        EU_temp.Speed = 10;
    }
}
