/*
 * Adds nothing to BaseBullet; Host.Command attaches it for SnipeBullet hits.
 */
using UnityEngine;

public class SnipeBullet : BaseBullet
{
}
