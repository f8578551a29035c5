using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Script of build scene 0: loads the saved records through the SaveManager on the same object,
/// then opens the title.
/// </summary>
public class SystemStart : MonoBehaviour
{
    /// <summary>
    /// Raised while a mode has no saved record yet, so its first result is not compared with the
    /// stored one.
    /// </summary>
    public static bool SurNewGame, OccNewGame, OccNewGame_E, OccNewGame_H;

    void Start()
    {
        GetComponent<SaveManager>().LoadData();
        SceneManager.LoadScene(1); // Title
    }
}
