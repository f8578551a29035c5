/*
 * Toggles Wall on and off every SpawnTime seconds, first after one SpawnTime delay.
 */
using UnityEngine;

public class WallScript : MonoBehaviour
{
    public GameObject Wall;
    public float SpawnTime;

    void Start()
    {
        InvokeRepeating("Spawn", SpawnTime, SpawnTime);
    }

    void Spawn()
    {
        if (Wall.activeSelf)
        {
            Wall.SetActive(false);
        }
        else
        {
            Wall.SetActive(true);
        }
    }
}
