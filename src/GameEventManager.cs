using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives each round by scene name, polling every frame for death, win and loss, then stores the
/// best score or fastest time for the chosen difficulty.
/// </summary>
public class GameEventManager : MonoBehaviour
{
    private PlayerHealth PlayerHealth;
    private PlayerUpgrade PlayerUpgrade;
    private ObjectCount ObjectCount;

    public Text Score,   //Display score
    FinalScore, //Display final score
    Record; //Highest score or fastest time
    public GameObject saveSystem, //GameObject with Save Script
    Joystick; //Disable when game over

    public static float Min_Time, //Fastest time in Normal Mode
        Min_Time_E, //Fastest time in Easy Mode
        Min_Time_H; //Fastest in in Hard Mode

    private Animator anim; //Animation for Pop Up
    private float SecondsCount; //MInutes and Seconds in Mode 1
    private int MinuteCount, //Track minute
        HourCount; //Track Hour

    void Awake()
    {
        anim = GetComponent<Animator>();
        ObjectCount = GetComponent<ObjectCount>();
        PlayerHealth = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHealth>();
        PlayerUpgrade = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerUpgrade>();
        Score.text = string.Empty; //Clear Field

        // Gives a readable result if game over shows before Update sets the label.
        FinalScore.text = "Final Score: 0"; //Init Score won't be overwriten
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Application.loadedLevelName == "Survivor") //For Survivor Mode
        {
            // Exactly 1000 falls to the plain branch; 1500 shows as 1K because integer division
            // drops the remainder.
            if (PlayerUpgrade.Score > 1000 && PlayerUpgrade.Score < 1000000)
            {
                Score.text = LanguageManager.Language[2] + PlayerUpgrade.Score / 1000 + "K"; //Convert to K
            }

            else if (PlayerUpgrade.Score >= 1000000)
            {
                // Float division keeps two decimals, so 2500000 shows as 2.50M.
                Score.text = LanguageManager.Language[2] + (PlayerUpgrade.Score / 1000000.0f).ToString("F2") + "M"; //Convert to M
            }

            else
            {
                Score.text = LanguageManager.Language[2] + PlayerUpgrade.Score;
            }

            if (PlayerHealth.Die)
            {
                // Overwrites the K/M form set above so the final screen shows the exact score.
                Score.text = LanguageManager.Language[2] + PlayerUpgrade.Score; //Keep the score
                FinalScore.text = LanguageManager.Language[33] + PlayerUpgrade.Score;
                anim.SetBool("GameOver", true);
                ButtonScript.Pause = true;

                // Only a strictly higher score saves, so a tie does not write again.
                if (PlayerUpgrade.Score > PlayerUpgrade.HighestScore) //Set the score
                {
                    PlayerUpgrade.HighestScore = PlayerUpgrade.Score;
                    // Clearing the new game flag before saving lets the stored record be compared
                    // from the next round on.
                    SystemStart.SurNewGame = false;
                    saveSystem.GetComponent<SaveManager>().SaveData();
                    // Reloading right after saving brings the in-memory values back in line with
                    // what was written.
                    saveSystem.GetComponent<SaveManager>().LoadData(); //Reload data
                }

                Record.text = LanguageManager.Language[37] + PlayerUpgrade.HighestScore.ToString(); //Display highest score

            }
        }

        if (Application.loadedLevelName == "Occupant") //For Occupant Campaign
        {
            if (!ButtonScript.Pause)
            {
                UpdateTimerUI();
            }

            if (PlayerHealth.Die)
            {
                // Score.text holds the timer in this mode, so the final time reads from the label.
                FinalScore.text = LanguageManager.Language[32] + Score.text; //Disp Final Time
                anim.SetBool("Continue", false);
                ButtonScript.Pause = true;
            }

            // These checks run every frame, so the pop up flags and saves repeat for as long as
            // the count stays at zero.
            if (ObjectCount.NumberOfHelper == 0) //If everyone are dead
            {
                FinalScore.text = LanguageManager.Language[32] + Score.text;
                anim.SetBool("GameOver", true);
                ButtonScript.Pause = true;
                Record.text = string.Empty; //Clear Field when loses
            }

            // If helpers and enemies both hit zero in one frame, GameOver and Win are both set.
            if (ObjectCount.NumberOfEnemy == 0) //If everyone are defeated
            {
                FinalScore.text = LanguageManager.Language[32] + Score.text;
                anim.SetBool("Win", true);
                ButtonScript.Pause = true;

                // Difficults is 0 for Easy, 1 for Normal and 2 for Hard; any other value saves
                // nothing and leaves Record as it was.
                switch (ButtonScript.Difficults)
                {
                    case 0: //For Easy Mode
                        // On a first game the stored time is not compared, so the first win always
                        // becomes the record.
                        if (SecondsCount < Min_Time_E || SystemStart.OccNewGame_E) //Fastest time
                        {
                            Min_Time_E = SecondsCount;
                            SystemStart.OccNewGame_E = false;
                            saveSystem.GetComponent<SaveManager>().SaveData();
                            saveSystem.GetComponent<SaveManager>().LoadData(); //Reload Data
                        }

                        Record.text = LanguageManager.Language[38] + MinTimeToString(Min_Time_E);
                        break;

                    case 1: //For Normal Mode
                        if (SecondsCount < Min_Time || SystemStart.OccNewGame) //Fastest time
                        {
                            Min_Time = SecondsCount;
                            SystemStart.OccNewGame = false;
                            saveSystem.GetComponent<SaveManager>().SaveData();
                            saveSystem.GetComponent<SaveManager>().LoadData(); //Reload Data
                        }

                        Record.text = LanguageManager.Language[38] + MinTimeToString(Min_Time);
                        break;

                    case 2: //For Hard Mode
                        if (SecondsCount < Min_Time_H || SystemStart.OccNewGame_H) //Fastest time
                        {
                            Min_Time_H = SecondsCount;
                            SystemStart.OccNewGame_H = false;
                            saveSystem.GetComponent<SaveManager>().SaveData();
                            saveSystem.GetComponent<SaveManager>().LoadData(); //Reload Data
                        }

                        Record.text = LanguageManager.Language[38] + MinTimeToString(Min_Time_H);
                        break;

                    default:
                        break;
                }            
            }
        }

        if (Application.loadedLevelName == "Tutorial")
        {
            if (!ButtonScript.Pause)
            {
                UpdateTimerUI(); //For Tutorial mode
            }

           
        }

        // Runs in every scene, so the joystick stops taking touches whenever any code sets Pause.
        if (!ButtonScript.Pause)
        {
            Joystick.GetComponent<Image>().raycastTarget = true;
        }

        else
        {
            Joystick.GetComponent<Image>().raycastTarget = false; //Disable Joystick
        }

    }

    //Update Timer
    void UpdateTimerUI()
    {
        // The timer only advances while unpaused, so the saved fastest time leaves out time spent
        // in pause or pop ups.
        SecondsCount += Time.deltaTime;

        // Minutes are not capped at 60, so 3725 seconds shows as 62:05; hours are never shown.
        int Minute = (int) SecondsCount / 60;
        int Second = (int) SecondsCount % 60;
        Score.text = Minute.ToString("00") + ":" + Second.ToString("00");
    }

    //Convert to timer
    private string MinTimeToString (float time)
    {
        // Casting to int first drops fractions, so 59.9 seconds shows as 00:59.
        int Minute = (int)time / 60;
        int Second = (int)time % 60;

        return Minute.ToString("00") + ":" + Second.ToString("00");
    }
}
