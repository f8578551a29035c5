/*
 * Handles the tutorial stage's buttons. The upgrade, attack and laser buttons act only at certain
 * values of StepSystem.step, and each moves it on by one. Pause, resume, quit and replay change
 * the shared static Pause flag, show or hide the pause and upgrade panels, or load scenes. Awake
 * caches the player components that these buttons use.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Button_Tut : MonoBehaviour
{

    /// <summary>
    /// Static, so it keeps its value across scene loads; Awake resets it to false.
    /// </summary>
    public static bool Pause; // in game
    public static int Difficults;
    public GameObject GameController;
    private GameObject Player;
    private PlayerUpgrade PlayerUpgrade;
    private PlayerHealth PlayerHealth;
    private TrackBulletAttack TrackBulletAttack;
    public GameObject Canvas;
    public GameObject UpgradeBoard;
    private Animator Anim;
    private int MaxUpdate;

    void Awake()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        PlayerUpgrade = Player.GetComponent<PlayerUpgrade>();
        PlayerHealth = Player.GetComponent<PlayerHealth>();
        Pause = false; // in game
        GameController.SetActive(false);
        Anim = Canvas.GetComponent<Animator>();
        MaxUpdate = 10;
    }

    void Update()
    {
        // Copies the flag into ButtonScript.Pause every frame, so that field trails this one by at
        // most a frame.
        ButtonScript.Pause = Pause;
    }

    /// <summary>
    /// Acts only at step 2 or 7, moving to 3 or 8; the second check cannot fire right after the
    /// first, since 3 is not 7.
    /// </summary>
    public void Upgrade()
    {
        if (StepSystem.step == 2)
        {
            UpgradeBoard.SetActive(true);
            Pause = true;
            StepSystem.step = 3;
        }
        if (StepSystem.step == 7)
        {
            UpgradeBoard.SetActive(true);
            Pause = true;
            StepSystem.step = 8;
        }
    }

    public void AddHpRepair()
    {

    }

    public void AddMaxHp()
    {
    }

    public void AddDefence()
    {

    }

    public void AddAttack()
    {
        // Works only at step 3, with points left and Attack below MaxUpdate (10). For example,
        // Attack 2 with 1 point becomes Attack 3 with 0 points, and StepSystem's next tick then
        // moves to step 4.
        if (StepSystem.step == 3 && PlayerUpgrade.Attack < MaxUpdate && PlayerUpgrade.UpgradePoints > 0)
        {
            PlayerUpgrade.Attack += 1;
           
            PlayerUpgrade.UpgradePoints -= 1;
        }
    }

    public void AddBulletForce()
    {
    }

    public void AddBulletReload()
    {
    }

    public void AddSpeed()
    {

    }

    public void PauseGame()
    {
        Pause = true; // in game
        GameController.SetActive(true);
    }

    public void ResumeGame()
    {
        // Steps 4 and 9 advance only when the upgrade board is open. The pause-menu check below
        // runs independently, so one click can close both.
        if (StepSystem.step == 4 && UpgradeBoard.activeSelf == true)
        {
            StepSystem.step = 5;
            Pause = false; // in game
            UpgradeBoard.SetActive(false);
        }
        if (StepSystem.step == 9 && UpgradeBoard.activeSelf == true)
        {
            StepSystem.step = 10;
            Pause = false; // in game
            UpgradeBoard.SetActive(false);
        }
        if (GameController.activeSelf == true)
        {
            Pause = false; // in game
            GameController.SetActive(false);
        }
    }

    public void EndGame()
    {
        SceneManager.LoadScene(1); // Title
    }

    public void Finish()
    {
        SceneManager.LoadScene(1); // Title
    }

    public void Continue()
    {
        Anim.SetBool("Continue", true);
    }

    public void Replay()
    {
        // Restarts whichever stage is loaded, matched by scene name; in any other scene this does
        // nothing.
        if (Application.loadedLevelName == "Occupant")
        {
            SceneManager.LoadScene(3); // stage Occupant
        }
        else if (Application.loadedLevelName == "Survivor")
        {
            SceneManager.LoadScene(2); // stage Survivor
        }
    }

    public void Track()
    {
    }

    public void Laser()
    {
        // Leaves only the laser among the four child attack components enabled, hides the
        // evolution board, and moves to step 9.
        if (StepSystem.step ==8)
        {
            Player.GetComponentInChildren<BaseBulletAttack>().enabled = false;
            Player.GetComponentInChildren<LaserBulletAttack>().enabled = true;
            Player.GetComponentInChildren<SnipeBulletAttack>().enabled = false;
            Player.GetComponentInChildren<TrackBulletAttack>().enabled = false;
            PlayerUpgrade.EvolutionBoard.SetActive(false);
            StepSystem.step = 9;
        }
    }

    public void Snipe()
    {
    }
    
}
