using UnityEngine;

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

    void Awake()
    {
        // A game over leaves Pause set, so each round starts unpaused.
        Pause = false; // in game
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
}
