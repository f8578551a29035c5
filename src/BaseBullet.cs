using UnityEngine;

/// <summary>
/// A bullet and who fired it. Its Owner's layer tells the side: 8 the enemies, 9 the player and
/// helpers.
/// </summary>
public class BaseBullet : MonoBehaviour
{
    public GameObject Owner;
    public int BulletDamage;

    /// <summary>
    /// Hands the experience of what this bullet destroyed to its owner, where the owner has a
    /// PlayerUpgrade.
    /// </summary>
    public void TakeExperience(int Exp)
    {
        PlayerUpgrade PlayerUpgrade = Owner.GetComponent<PlayerUpgrade>();
        if (PlayerUpgrade != null)
        {
            PlayerUpgrade.TakeExperience(Exp);
        }
    }
}
