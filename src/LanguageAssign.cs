/*
 * Fills the scene's UI Text labels from a language string array, choosing which labels to set by
 * the loaded scene's name. Each of the three scenes sets its own subset and leaves the rest
 * untouched, so a scene only needs the Text references its branch uses.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageAssign : MonoBehaviour
{
    /// <summary>
    /// Labels assigned in the inspector; which ones must be set depends on the scene branch below
    /// that reads them.
    /// </summary>
    public Text Follow,
       UpgradePoint,
       Evolution,
       Track,
       Laser,
       Snipe,

       ResumeGame,
       Resume,
       ControlQuit,

       WinText,
       GameOverText,
       OhNo,
       Replay,
       EventQuit,
       Continue,
       UpgradeButton,

       Easy,
       Normal,
       Difficult,

       Finish,
       Objective,

       RewardInfo,
       RewardButton;

    /// <summary>
    /// Language must hold at least 46 entries in Occupant (highest index 45), 43 in Survivor (index
    /// 42) and 37 in Tutorial (index 36). Any other scene name changes nothing.
    /// </summary>
    public void LanguageUpdate(string[] Language)
    {
        if (Application.loadedLevelName == "Occupant") //Occupant Campaign
        {
            Follow.text = Language[6];
            UpgradePoint.text = Language[21];
            Evolution.text = Language[23];
            Track.text = Language[24];
            Laser.text = Language[25];
            Snipe.text = Language[26];

            ResumeGame.text = Language[22];
            Resume.text = Language[27];
            ControlQuit.text = Language[28];

            WinText.text = Language[30];
            GameOverText.text = Language[29];
            OhNo.text = Language[31];

            Replay.text = Language[34];
            // EventQuit reuses entry 28, the same text as ControlQuit, so both quit buttons read
            // alike.
            EventQuit.text = Language[28];
            Continue.text = Language[35];
            UpgradeButton.text = Language[36];
         
            Easy.text = Language[39];
            Normal.text = Language[40];
            Difficult.text = Language[41];

            Objective.text = Language[43];
            RewardButton.text = Language[44];
            RewardInfo.text = Language[45];
        }

        else if (Application.loadedLevelName == "Survivor") //Surivor Mode
        {
            UpgradePoint.text = Language[21];
            Evolution.text = Language[23];
            Track.text = Language[24];
            Laser.text = Language[25];
            Snipe.text = Language[26];

            ResumeGame.text = Language[22];
            Resume.text = Language[27];
            ControlQuit.text = Language[28];

            WinText.text = Language[30];
            GameOverText.text = Language[29];
            OhNo.text = Language[31];

            Replay.text = Language[34];
            EventQuit.text = Language[28];
            Continue.text = Language[35];
            UpgradeButton.text = Language[36];

            // Survivor takes its objective from entry 42 while Occupant uses 43, so each mode
            // shows its own objective.
            Objective.text = Language[42];
        }

        else if (Application.loadedLevelName == "Tutorial") //Tutorial
        {
            Follow.text = Language[6];
            UpgradePoint.text = Language[21];
            Evolution.text = Language[23];
            Track.text = Language[24];
            Laser.text = Language[25];
            Snipe.text = Language[26];

            ResumeGame.text = Language[22];
            Resume.text = Language[27];
            ControlQuit.text = Language[28];

            WinText.text = Language[30];
            GameOverText.text = Language[29];
            OhNo.text = Language[31];

            Replay.text = Language[34];
            EventQuit.text = Language[28];
            Continue.text = Language[35];
            UpgradeButton.text = Language[36];

            // Finish also reuses entry 28, the quit text.
            Finish.text = Language[28];
        }
    }
}
