/*
 * Tracks the player's upgrade points, spent stats, score and experience, and turns experience into
 * levels up to a cap of 70. Level and HighestScore are static, so other scripts read the level
 * without a reference. TakeExperience feeds score and experience, and Update turns experience into
 * levels and refreshes the HUD. PlayerRevive rolls the player back two levels and refunds all
 * points.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerUpgrade : MonoBehaviour
{

    public int HpRepair;
    public int MaxHp;
    public int Defence;
    public int Attack;
    public float BulletForce;
    public float BulletReload;
    public int Speed;
    public static int Level;
    public int Score;
    public static int HighestScore;
    public int Experience;
    public int ExpForUpgrade;
    public int UpgradePoints;
    public Text HpRepairDisplay;
    public Text MaxHpDisplay;
    public Text DefenceDisplay;
    public Text AttackDisplay;
    public Text BulletForceDisplay;
    public Text BulletReloadDisplay;
    public Text SpeedDisplay;
    public Text ExperienceDisplay;
    public Text LevelDisplay;
    public Text UpgradePointsDisplay;
    public Slider ExperienceSlider;
    public GameObject UpgradeButton;
    public GameObject EvolutionBoard;

    // Use this for initialization
    void Start()
    {
        HpRepair = 0;
        MaxHp = 0;
        Defence = 0;
        Attack = 0;
        BulletForce = 0.0f;
        BulletReload = 0.0f;
        Speed = 0;

        Level = 1;
        Experience = 0;
        ExpForUpgrade = Level * 300;
        Score = 0;
        UpgradePoints = 1;

        HpRepairDisplay.text = LanguageManager.Language[14] + HpRepair;
        MaxHpDisplay.text = LanguageManager.Language[15] + MaxHp;
        DefenceDisplay.text = LanguageManager.Language[16] + Defence;
        AttackDisplay.text = LanguageManager.Language[17] + Attack;
        BulletForceDisplay.text = LanguageManager.Language[18] + BulletForce;
        BulletReloadDisplay.text = LanguageManager.Language[19] + BulletReload;
        SpeedDisplay.text = LanguageManager.Language[20] + Speed;
        ExperienceDisplay.text = LanguageManager.Language[5] + Experience + "/" + ExpForUpgrade;
        LevelDisplay.text = LanguageManager.Language[3] + Level;
        ExperienceSlider.maxValue = ExpForUpgrade;
        ExperienceSlider.value = Experience;
    }

    // Update is called once per frame
    void Update()
    {
        // Stat texts refresh only while the upgrade button is active. The button is still active
        // on the frame after the last point is spent, so that spend still shows before the button
        // hides below.
        if (UpgradeButton.activeSelf)
        {
            HpRepairDisplay.text = LanguageManager.Language[14] + HpRepair;
            MaxHpDisplay.text = LanguageManager.Language[15] + MaxHp;
            DefenceDisplay.text = LanguageManager.Language[16] + Defence;
            AttackDisplay.text = LanguageManager.Language[17] + Attack;
            BulletForceDisplay.text = LanguageManager.Language[18] + BulletForce;
            BulletReloadDisplay.text = LanguageManager.Language[19] + BulletReload;
            SpeedDisplay.text = LanguageManager.Language[20] + Speed;
            UpgradePointsDisplay.text = LanguageManager.Language[21] + UpgradePoints;

        }

        // Level 70 is the cap: experience no longer grows there, so the bar shows the fixed text
        // 21K/21K.
        if(Level == 70)
        {
            ExperienceDisplay.text = LanguageManager.Language[5] + "21K/21K";
        }
        else if (ExpForUpgrade > 1000)
        {
            // Above 1000 the bar switches to thousands. Experience keeps one decimal, while
            // ExpForUpgrade is divided as an integer, so 1500 of 1800 shows as 1.5K /1K.
            ExperienceDisplay.text = LanguageManager.Language[5] + (Experience / 1000.0f).ToString("F1") + "K /" + ExpForUpgrade / 1000 + "K";
        }else
        {
            ExperienceDisplay.text = LanguageManager.Language[5] + Experience + "/" + ExpForUpgrade;
        }
        
        if (UpgradePoints == 0)
        {
            UpgradeButton.SetActive(false);
        }
        else
        {
            UpgradeButton.SetActive(true);
        }

        // At most one level is gained per frame. The current requirement, Level × 300, is
        // subtracted before Level rises: level 3 with 1000 experience keeps 100, reaches level 4
        // and then needs 1200. Each level grants one point, and every tenth level opens
        // EvolutionBoard.
        if (Experience >= ExpForUpgrade && Level < 70)
        {
            Experience -= Level * 300;
            Level += 1;
            LevelDisplay.text = LanguageManager.Language[3] + Level;
            if(Level % 10 == 0)
            {
                EvolutionBoard.SetActive(true);
            }
            ExpForUpgrade = Level * 300;
            ExperienceSlider.maxValue = ExpForUpgrade;
            UpgradePoints += 1;
        }

        ExperienceSlider.value = Experience;
    }

    public void TakeExperience(int Exp)
    {
        Score += Exp;
        // Score grows at any level, but experience stops at the cap.
        if(Level < 70)
        {
            Experience += Exp;
        }
        
    }

    public void PlayerRevive()
    {
        transform.position = new Vector3(99.0f, -0.48f, 99.0f);
        // Revival drops two levels, with a floor of 1. It refunds by setting points equal to the
        // new level, with every stat back to zero, so level 5 becomes level 3 with 3 points.
        Level -= 2;
        if (Level < 1)
        {
            Level = 1;
        }
        UpgradePoints = Level;
        HpRepair = 0;
        MaxHp = 0;
        Defence = 0;
        Attack = 0;
        BulletForce = 0.0f;
        BulletReload = 0.0f;
        Speed = 0;
        Score = 0;
        Experience = 0;
        ExpForUpgrade = Level * 300;
        ExperienceSlider.maxValue = ExpForUpgrade;
        LevelDisplay.text = LanguageManager.Language[3] + Level;
    }
}
