/*
 * Every second while the game is not paused, counts objects tagged BasicEnemy and BasicHelper and
 * writes the counts to two Text labels, prefixed with the current language's first two entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectCount : MonoBehaviour 
{
	public Text EnemyCount, HelperCount;
	public int NumberOfHelper, NumberOfEnemy;

	// Use this for initialization
	void Start () 
	{
		NumberOfHelper = GameObject.FindGameObjectsWithTag ("BasicHelper").Length;
		NumberOfEnemy = GameObject.FindGameObjectsWithTag ("BasicEnemy").Length;
		EnemyCount.text = "";
		HelperCount.text = "";
		// The labels stay blank until the first count, one second after Start.
		InvokeRepeating ("Count", 1.0f, 1.0f);
	}
	void Count()
	{
		if(!ButtonScript.Pause)
		{
			NumberOfHelper = GameObject.FindGameObjectsWithTag ("BasicHelper").Length;
			NumberOfEnemy = GameObject.FindGameObjectsWithTag ("BasicEnemy").Length;

			EnemyCount.text = LanguageManager.Language[0] + NumberOfEnemy;
			HelperCount.text = LanguageManager.Language[1] + NumberOfHelper;
		}
	}

	/// <summary>
	/// Scans every scene GameObject for the given layer and returns null, not an empty array, when
	/// none match.
	/// </summary>
	GameObject[] FindGameObjectsWithLayer (int layer)
	{
		GameObject[] goArray = FindSceneObjectsOfType(typeof(GameObject)) as GameObject[];
		System.Collections.Generic.List<GameObject> goList = new System.Collections.Generic.List<GameObject>();

		for (int i = 0; i < goArray.Length; i++)
		{
			if (goArray[i].layer == layer)
			{
				goList.Add(goArray[i]);
			}
		}
		if (goList.Count == 0)
		{
			return null;
		}
		return goList.ToArray();
	}
	
}
