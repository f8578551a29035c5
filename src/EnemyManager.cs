using UnityEngine;

public class EnemyManager : MonoBehaviour 
{
	public GameObject Enemy;
	public float SpawnTime;
	private Vector3 RandomArea;
	private int MaxNumber;
	public int MaxAreaEdge, MinAreaEdge;

	// Use this for initialization
	void Start () 
	{
		// The cap counts every object with the enemy's tag, including dying ones still waiting to
		// be destroyed.
		MaxNumber = 70;//It a given number wound effect the number of basic enemy in a stage.
		InvokeRepeating ("Spawn", SpawnTime, SpawnTime);
	}
	void Spawn()
	{
		if (!ButtonScript.Pause) 
		{
			if (GameObject.FindGameObjectsWithTag (Enemy.tag).Length < MaxNumber) 
			{
				// Integer Random.Range excludes MaxAreaEdge, so positions fall on whole numbers
				// from MinAreaEdge to MaxAreaEdge-1.
				RandomArea = new Vector3 (Random.Range (MinAreaEdge, MaxAreaEdge), -0.51f, Random.Range (MinAreaEdge, MaxAreaEdge));
				GameObject GeneratedEnemy = Instantiate (Enemy, RandomArea, Quaternion.identity)as GameObject;
				// At level 20 or below, the enemy keeps its prefab level and points.
				if (PlayerUpgrade.Level > 20)//let enemy have initialize with levelUP template if the player achieve level 20 
				{
					GeneratedEnemy.GetComponent<EnemyUpgrade> ().Level = PlayerUpgrade.Level;
					GeneratedEnemy.GetComponent<EnemyUpgrade> ().UpgradePoint = PlayerUpgrade.Level;
				}
			}
		}
	}
}
