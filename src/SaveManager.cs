using UnityEngine;
using System.IO;

/// <summary>
/// Keeps the records in SaveFile.txt, a line a value: the highest score, the fastest times of
/// Normal, Easy and Hard, and the four new game flags.
/// </summary>
public class SaveManager : MonoBehaviour
{
    public void SaveData()
    {
        File.WriteAllLines(Application.persistentDataPath + "/SaveFile.txt", new string[] {
            PlayerUpgrade.HighestScore.ToString(),
            GameEventManager.Min_Time.ToString(),
            GameEventManager.Min_Time_E.ToString(),
            GameEventManager.Min_Time_H.ToString(),
            SystemStart.SurNewGame.ToString(),
            SystemStart.OccNewGame.ToString(),
            SystemStart.OccNewGame_E.ToString(),
            SystemStart.OccNewGame_H.ToString() });
    }

    /// <summary>
    /// With no file yet this is a first game, so the four new game flags are raised.
    /// </summary>
    public void LoadData()
    {
        if (File.Exists(Application.persistentDataPath + "/SaveFile.txt"))
        {
            string[] Data = File.ReadAllLines(Application.persistentDataPath + "/SaveFile.txt");
            PlayerUpgrade.HighestScore = int.Parse(Data[0]);
            GameEventManager.Min_Time = float.Parse(Data[1]);
            GameEventManager.Min_Time_E = float.Parse(Data[2]);
            GameEventManager.Min_Time_H = float.Parse(Data[3]);
            SystemStart.SurNewGame = bool.Parse(Data[4]);
            SystemStart.OccNewGame = bool.Parse(Data[5]);
            SystemStart.OccNewGame_E = bool.Parse(Data[6]);
            SystemStart.OccNewGame_H = bool.Parse(Data[7]);
        }
        else
        {
            SystemStart.SurNewGame = true;
            SystemStart.OccNewGame = true;
            SystemStart.OccNewGame_E = true;
            SystemStart.OccNewGame_H = true;
        }
    }
}
