using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The in-game buttons of the Survivor and Occupant stages; Button_Tut is the tutorial copy.
/// Pause and Difficults are static so the gameplay scripts read them directly.
/// </summary>
public class ButtonScript : MonoBehaviour
{
    public static bool Pause; // in game

    /// <summary>
    /// 0 Easy, 1 Normal, 2 Difficult: GameEventManager keeps a fastest time for each.
    /// </summary>
    public static int Difficults;
    public GameObject GameController;
    private GameObject Player;
    private PlayerUpgrade PlayerUpgrade;
    public GameObject Canvas;
    public GameObject UpgradeBoard;
    private Animator Anim;
    private int MaxUpdate;

    void Awake()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        PlayerUpgrade = Player.GetComponent<PlayerUpgrade>();
        // A game over leaves Pause set, so each round starts unpaused.
        Pause = false; // in game
        // The pause menu starts hidden; ResumeGame closes whichever of it and the board is open.
        GameController.SetActive(false);
        Anim = Canvas.GetComponent<Animator>();
        // Cap on upgrade levels per stat.
        MaxUpdate = 10;
    }

    public void Easy()
    {
        Difficults = 0;
    }

    public void Normal()
    {
        Difficults = 1;
    }

    public void Difficult()
    {
        Difficults = 2;
    }

    public void Upgrade()
    {
        UpgradeBoard.SetActive(true);
        Pause = true;
    }

    public void AddHpRepair()
    {
        if (PlayerUpgrade.HpRepair < MaxUpdate && PlayerUpgrade.UpgradePoints > 0)
        {
            PlayerUpgrade.HpRepair += 1;
            PlayerUpgrade.UpgradePoints -= 1;
        }
    }

    public void AddMaxHp()
    {
        if (PlayerUpgrade.MaxHp < MaxUpdate && PlayerUpgrade.UpgradePoints > 0)
        {
            PlayerUpgrade.MaxHp += 1;
            PlayerUpgrade.UpgradePoints -= 1;
        }
    }

    public void AddDefence()
    {
        if (PlayerUpgrade.Defence < MaxUpdate && PlayerUpgrade.UpgradePoints > 0)
        {
            PlayerUpgrade.Defence += 1;
            PlayerUpgrade.UpgradePoints -= 1;
        }
    }

    public void AddAttack()
    {
        if (PlayerUpgrade.Attack < MaxUpdate && PlayerUpgrade.UpgradePoints > 0)
        {
            PlayerUpgrade.Attack += 1;
            PlayerUpgrade.UpgradePoints -= 1;
        }
    }

    public void AddBulletForce()
    {
        if (PlayerUpgrade.BulletForce < MaxUpdate && PlayerUpgrade.UpgradePoints > 0)
        {
            PlayerUpgrade.BulletForce += 1;
            PlayerUpgrade.UpgradePoints -= 1;
        }
    }

    public void AddBulletReload()
    {
        if (PlayerUpgrade.BulletReload < MaxUpdate && PlayerUpgrade.UpgradePoints > 0)
        {
            PlayerUpgrade.BulletReload += 1;
            PlayerUpgrade.UpgradePoints -= 1;
        }
    }

    public void AddSpeed()
    {
        if (PlayerUpgrade.Speed < MaxUpdate && PlayerUpgrade.UpgradePoints > 0)
        {
            PlayerUpgrade.Speed += 1;
            PlayerUpgrade.UpgradePoints -= 1;
        }
    }

    public void PauseGame()
    {
        Pause = true; // in game
        GameController.SetActive(true);
    }

    public void ResumeGame()
    {
        if (UpgradeBoard.activeSelf == true)
        {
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

    public void Continue()
    {
        Anim.SetBool("Continue", true);
    }

    public void Replay()
    {
        // The build indices must match the build settings (2 Survivor, 3 Occupant).
        if (Application.loadedLevelName == "Occupant")
        {
            SceneManager.LoadScene(3); // stage Occupant
        }
        else if (Application.loadedLevelName == "Survivor")
        {
            SceneManager.LoadScene(2); // stage Survivor
        }
    }

    /// <summary>
    /// Track, Laser and Snipe each turn on their own attack script and off the other three, so
    /// exactly one fires, and close the evolution board.
    /// </summary>
    public void Track()
    {
        Player.GetComponentInChildren<BaseBulletAttack>().enabled = false;
        Player.GetComponentInChildren<LaserBulletAttack>().enabled = false;
        Player.GetComponentInChildren<SnipeBulletAttack>().enabled = false;
        Player.GetComponentInChildren<TrackBulletAttack>().enabled = true;
        PlayerUpgrade.EvolutionBoard.SetActive(false);
    }

    public void Laser()
    {
        Player.GetComponentInChildren<BaseBulletAttack>().enabled = false;
        Player.GetComponentInChildren<LaserBulletAttack>().enabled = true;
        Player.GetComponentInChildren<SnipeBulletAttack>().enabled = false;
        Player.GetComponentInChildren<TrackBulletAttack>().enabled = false;
        PlayerUpgrade.EvolutionBoard.SetActive(false);
    }

    public void Snipe()
    {
        Player.GetComponentInChildren<BaseBulletAttack>().enabled = false;
        Player.GetComponentInChildren<LaserBulletAttack>().enabled = false;
        Player.GetComponentInChildren<SnipeBulletAttack>().enabled = true;
        Player.GetComponentInChildren<TrackBulletAttack>().enabled = false;
        PlayerUpgrade.EvolutionBoard.SetActive(false);
    }
}
