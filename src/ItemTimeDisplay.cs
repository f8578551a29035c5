/*
 * Builds the player's timed-boost text from three countdowns, one each for the attack, defence and
 * speed flags read from components on the same object. ItemScript turns the static ItemCount on
 * when the player picks up a boost. The countdowns run only while it is set, and it is cleared
 * once no boost is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemTimeDisplay : MonoBehaviour
{
    public Text ItemTime;
    private float SpeedUpTimer;
    private float AttackUpTimer;
    private float DefenceUpTimer;
    private string SpeedUpDisplay;
    private string AttackUpDisplay;
    private string DefenceUpDisplay;
    public static bool ItemCount;

    private void Start()
    {
        // Counting starts at 21 and shows whole seconds, so the first frames read 20 (21 - 0.4 =
        // 20.6, shown as 20), matching the pickup's 20-second Timer.
        SpeedUpTimer = 21.0f;
        AttackUpTimer = 21.0f;
        DefenceUpTimer = 21.0f;
        ItemCount = false;
    }

    private void Update()
    {
        if (ItemCount)
        {
            if (GetComponent<PlayerHealth>().DefenceUp)
            {
                DefenceUpTimer -= Time.deltaTime;
                DefenceUpDisplay = LanguageManager.Language[13] + (int)DefenceUpTimer + "\n";
            }
            else
            {
                DefenceUpTimer = 21.0f;
                DefenceUpDisplay = string.Empty;
            }

            if (GetComponent<GunIndex>().AttackUp)
            {
                AttackUpTimer -= Time.deltaTime;
                AttackUpDisplay = LanguageManager.Language[12] + (int)AttackUpTimer + "\n";
            }
            else
            {
                AttackUpTimer = 21.0f;
                AttackUpDisplay = string.Empty;
            }

            if (GetComponent<CharacterController>().SpeedUp)
            {
                SpeedUpTimer -= Time.deltaTime;           
                SpeedUpDisplay = LanguageManager.Language[11] + (int)SpeedUpTimer + "\n";
            }
            else
            {
                SpeedUpTimer = 21.0f;
                SpeedUpDisplay = string.Empty;
            }

            ItemTime.text = AttackUpDisplay + DefenceUpDisplay + SpeedUpDisplay;
            if (ItemTime.text == string.Empty)
            {
                ItemCount = false;
            }
        }
    }
}
