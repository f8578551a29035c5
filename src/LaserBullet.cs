/*
 * Adds nothing to BaseBullet; Host.Command attaches it for Laser hits.
 */
using UnityEngine;

public class LaserBullet : BaseBullet
{
}
