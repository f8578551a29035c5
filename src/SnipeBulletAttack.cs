using UnityEngine;

/// <summary>
/// One of the player's weapons; ButtonScript and Button_Tut switch them with enabled.
/// </summary>
public class SnipeBulletAttack : MonoBehaviour
{
}
