using UnityEngine;

public class TrackBullet : BaseBullet
{
    /// <summary>
    /// Set by what the bullet hits, in place of moving it away.
    /// </summary>
    public bool IsHit;
}
