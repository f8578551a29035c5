/*
 * Finds objects by side: LayerSeach maps layer 8 to the BasicEnemy tag and layer 9 to the Player
 * and BasicHelper tags. It matches by tag only, not by each object's actual layer.
 */
using UnityEngine;
using System.Collections.Generic;

public class SharedFunction : MonoBehaviour
{
    public SharedFunction()
    {

    }
    private static string[] Layer8Tags = new string[] { "BasicEnemy" };
    private static string[] Layer9Tags = new string[] { "Player", "BasicHelper" };
    void Start()
    {

    }

    public static GameObject[] LayerSeach(int layer)
    {
        List<GameObject> dataList = new List<GameObject>();

        switch (layer)
        {
            case 8:
                foreach (var tag in Layer8Tags)
                {
                    dataList.AddRange(GameObject.FindGameObjectsWithTag(tag));
                }
                break;

            case 9:
                foreach (var tag in Layer9Tags)
                {
                    dataList.AddRange(GameObject.FindGameObjectsWithTag(tag));
                }
                break;
            default:
                break;
        }

        // Returns null, not an empty array, when nothing is found or the layer is not 8 or 9, so
        // callers must check for null.
        if (dataList.Count == 0)
        {
            return null;
        }
        else
        {
            return dataList.ToArray();
        }
    }
}
