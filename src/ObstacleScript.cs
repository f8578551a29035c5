/*
 * A destructible obstacle whose level sets its hit points and its reward. Each bullet trigger
 * subtracts that bullet's damage and, when the bullet is player-owned, shows the obstacle's HP on
 * the player's HUD. On the killing hit it passes Score to the bullet's TakeExperience and then
 * destroys the obstacle.
 */
using UnityEngine;

public class ObstacleScript : MonoBehaviour
{

    public int ObstacleLv;
    public int Score;
    public int MaxHp;
    public int CurrentHp;
    private bool Attacked;
    private GameObject Player;

    private void Awake()
    {
        // Values scale with level, so a level 2 obstacle has 40 HP and is worth 1200. ObstacleLv
        // must already be set on the prefab, since Awake reads it.
        Score = ObstacleLv * 600;
        MaxHp = ObstacleLv * 20;
        CurrentHp = MaxHp;

        Player = GameObject.FindGameObjectWithTag("Player");
    }

    private void OnTriggerEnter(Collider Other)
    {
        // In the Tutorial scene, the first contact of any kind moves tutorial step 0 on to 1.
        if (Application.loadedLevelName == "Tutorial")
        {
            if (StepSystem.step == 0)
            {
                StepSystem.step = 1;
            }
        }

        switch (Other.tag)
        {
            case "BaseBullet":
                CurrentHp -= Other.gameObject.GetComponent<BaseBullet>().BulletDamage;
                if (Other.gameObject.GetComponent<BaseBullet>().Owner.tag == "Player")
                {
                    HealthDisplay();
                }
                // The bullet is parked at y = -1000 instead of being destroyed; the Laser case
                // leaves its bullet where it is.
                Other.gameObject.transform.position = new Vector3(0.0f, -1000.0f, 0.0f);
                if (CurrentHp <= 0)
                {
                    Other.gameObject.GetComponent<BaseBullet>().TakeExperience(Score);
                    Destroy(gameObject);
                }
                break;

            case "SnipeBullet":
                CurrentHp -= Other.gameObject.GetComponent<SnipeBullet>().BulletDamage;
                if (Other.gameObject.GetComponent<SnipeBullet>().Owner.tag == "Player")
                {
                    HealthDisplay();
                }
                Other.gameObject.transform.position = new Vector3(0.0f, -1000.0f, 0.0f);
                if (CurrentHp <= 0)
                {
                    Other.gameObject.GetComponent<SnipeBullet>().TakeExperience(Score);
                    Destroy(gameObject);
                }
                break;

            case "Laser":
                CurrentHp -= Other.gameObject.GetComponent<LaserBullet>().BulletDamage;
                if (Other.gameObject.GetComponent<LaserBullet>().Owner.tag == "Player")
                {
                    HealthDisplay();
                }
                if (CurrentHp <= 0)
                {
                    Other.gameObject.GetComponent<LaserBullet>().TakeExperience(Score);
                    Destroy(gameObject);
                }
                break;

            case "TrackBullet":
                CurrentHp -= Other.gameObject.GetComponent<TrackBullet>().BulletDamage;
                if (Other.gameObject.GetComponent<TrackBullet>().Owner.tag == "Player")
                {
                    HealthDisplay();
                }
                // A TrackBullet is flagged as hit rather than moved.
                Other.gameObject.GetComponent<TrackBullet>().IsHit = true;
                if (CurrentHp <= 0)
                {
                    Other.gameObject.GetComponent<TrackBullet>().TakeExperience(Score);
                    Destroy(gameObject);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Copies this obstacle's HP into PlayerHealth, whose Update writes the text and hides it again
    /// after five seconds of display.
    /// </summary>
    private void HealthDisplay()
    {
        Player.GetComponent<PlayerHealth>().EnemyCurrectHp = CurrentHp;
        Player.GetComponent<PlayerHealth>().EnemyMaxHp = MaxHp;
        Player.GetComponent<PlayerHealth>().EHpDisplay.SetActive(true);
    }
}
