/*
 * Scatters obstacles at random positions across a square area every SpawnTime seconds, starting
 * after one SpawnTime delay. It spawns only while the static player level is under 50 and the game
 * is not paused.
 */
using UnityEngine;

public class ObstacleManager : MonoBehaviour
{
    public GameObject Lv1Obstacle;
    public GameObject Lv2Obstacle;
    public GameObject Lv3Obstacle;
    public float SpawnTime;
    private Vector3 RandomArea;
    public int MaxNumber;
    public int CurrentNumber;
    public int MaxAreaEdge;
    public int MinAreaEdge;

    private void Start()
    {
        InvokeRepeating("Spawn", SpawnTime, SpawnTime);
    }

    private void Spawn()
    {
        if (PlayerUpgrade.Level < 50)
        {
            CurrentNumber = GameObject.FindGameObjectsWithTag("Obstacle").Length;
            if (!ButtonScript.Pause)
            {
                // The cap is checked once before placing all three levels, so the count can
                // overshoot: with MaxNumber 10 and 9 present, the total becomes 12. Random.Range
                // with int arguments never returns MaxAreaEdge itself.
                if (CurrentNumber < MaxNumber)
                {
                    RandomArea = new Vector3(Random.Range(MinAreaEdge, MaxAreaEdge), -0.48f, Random.Range(MinAreaEdge, MaxAreaEdge));
                    Instantiate(Lv1Obstacle, RandomArea, Quaternion.identity);

                    RandomArea = new Vector3(Random.Range(MinAreaEdge, MaxAreaEdge), -0.48f, Random.Range(MinAreaEdge, MaxAreaEdge));
                    Instantiate(Lv2Obstacle, RandomArea, Quaternion.identity);

                    RandomArea = new Vector3(Random.Range(MinAreaEdge, MaxAreaEdge), -0.48f, Random.Range(MinAreaEdge, MaxAreaEdge));
                    Instantiate(Lv3Obstacle, RandomArea, Quaternion.identity);
                }
            }
        }
    }
}
