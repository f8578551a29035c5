/*
 * Spins its object 3 degrees about the Y axis every frame.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
	void Start ()
    {
	
	}

    void Update()
    {
        transform.Rotate(0.0f, 3.0f, 0.0f);    
    }
}
