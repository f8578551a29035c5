/*
 * Runs the tutorial as a numbered step machine. Every half second StepUpdate reads the static
 * step, shows that step's arrows and mission text from LanguageManager.Tut_Language, and advances
 * step itself when a player or scene condition is met. Button_Tut's buttons advance the other
 * steps, so both classes coordinate through this shared static field.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StepSystem : MonoBehaviour
{
    public static int step;
    public GameObject Arrow1;
    public GameObject Arrow2;
    public GameObject Arrow3;
    public GameObject Arrow4;
    public GameObject Arrow5;

    public GameObject Item1;
    public GameObject Item2;
    public GameObject Item3;
    public GameObject Item4;

    public GameObject MissionBoard;
    public GameObject FinishBoard;

    public Text FinishText;
    public Text Mission;
    public Text MissionText;

    PlayerUpgrade PlayerUpgrade;
    PlayerHealth PlayerHealth;
    public GameObject Enemy;

    void Awake()
    {
        // Reset here because a static field keeps its value across scene loads.
        step = 0;
    }

    // Use this for initialization
    void Start()
    {
        // Ticks every 0.5 s, and each tick re-applies the current step's UI, so every case must be
        // safe to repeat.
        InvokeRepeating("StepUpdate", 0.0f, 0.5f);
        PlayerUpgrade = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerUpgrade>();
        PlayerHealth = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHealth>();
        Mission.text = LanguageManager.Tut_Language[0];
        MissionText.text = string.Empty;
    }

    void StepUpdate()
    {
        switch (step)
        {
            // Nothing in this method leaves step 0; it only shows the first arrow and its text
            // again.
            case 0:
                Arrow1.SetActive(true);
                MissionText.text = LanguageManager.Tut_Language[1];
                break;
            case 1:
                Arrow1.SetActive(false);
                Arrow2.SetActive(true);
                // Moves on once the player's level is exactly 3.
                if (PlayerUpgrade.Level == 3)
                    step = 2;
                break;
            // Steps 2, 4, 7, 8 and 9 only show prompts; Button_Tut's Upgrade, ResumeGame and Laser
            // buttons move them on.
            case 2:
                MissionText.text = LanguageManager.Tut_Language[2];
                Arrow2.SetActive(false);
                Arrow3.SetActive(true);
                break;
            case 3:
                MissionText.text = LanguageManager.Tut_Language[3];
                Arrow3.SetActive(false);
                Arrow4.SetActive(true);
                if (PlayerUpgrade.Attack == 3)
                {
                    step = 4;
                    Arrow4.SetActive(false);
                }
                break;
            case 4:
                MissionText.text = LanguageManager.Tut_Language[4];
                Arrow5.SetActive(true);
                break;
            case 5:
                MissionText.text = LanguageManager.Tut_Language[5];
                Arrow5.SetActive(false);
                // The enemy stays shown while its reference is non-null. Unity reports a destroyed
                // object as null, so destroying the enemy moves the tutorial to step 6.
                if (Enemy != null)
                    Enemy.SetActive(true);
                else
                    step = 6;
                // During the fight, any HP below 30 is raised to 50.
                if (PlayerHealth.CurrectHp < 30)
                    PlayerHealth.CurrectHp = 50;
                break;
            case 6:
                MissionText.text = LanguageManager.Tut_Language[6];
                // Same pattern for the item: it stays shown until it is destroyed, then step
                // becomes 7; meanwhile HP of 100 or more is cut to 50.
                if (Item2 != null)
                {
                    Item2.SetActive(true);
                    if (PlayerHealth.CurrectHp >= 100)
                        PlayerHealth.CurrectHp = 50;
                }
                else
                    step = 7;
                break;
            case 7:
                Arrow3.SetActive(true);
                MissionText.text = LanguageManager.Tut_Language[7];
                break;
            case 8:
                Arrow3.SetActive(false);
                MissionText.text = LanguageManager.Tut_Language[8];
                break;
            case 9:
                Arrow5.SetActive(true);
                MissionText.text = LanguageManager.Tut_Language[9];
                break;
            // The final step swaps the mission board for the finish board; step stays at 10 and
            // this is re-applied every tick.
            case 10:
                Arrow5.SetActive(false);
                MissionBoard.SetActive(false);
                FinishBoard.SetActive(true);
                FinishText.text = LanguageManager.Tut_Language[10];
                break;
            default:
                break;
        }
    }
}
