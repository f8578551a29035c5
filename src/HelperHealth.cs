using UnityEngine;

/// <summary>
/// A helper's health. Bullets from the enemy side (layer 8) hurt it unless DefenceUp is set; at 0
/// the helper is destroyed, and with none left the Occupant round is lost.
/// </summary>
public class HelperHealth : MonoBehaviour
{
    public bool DefenceUp;
    public int CurrectHp;
    public int MaxHp;

    void Start()
    {
        CurrectHp = MaxHp;
    }

    void OnTriggerEnter(Collider Other)
    {
        switch (Other.tag)
        {
            // Every bullet kind derives from BaseBullet.
            case "BaseBullet":
            case "SnipeBullet":
            case "Laser":
            case "TrackBullet":
                BaseBullet Bullet = Other.gameObject.GetComponent<BaseBullet>();
                if (Bullet.Owner.layer == 8 && !DefenceUp)
                {
                    CurrectHp -= Bullet.BulletDamage;
                    if (CurrectHp <= 0)
                    {
                        Destroy(gameObject);
                    }
                }
                break;
            default:
                break;
        }
    }
}
