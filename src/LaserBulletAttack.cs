using UnityEngine;

/// <summary>
/// One of the player's weapons; Button_Tut switches them with enabled.
/// </summary>
public class LaserBulletAttack : MonoBehaviour
{
}
