/*
 * Keeps the player's hit points. Max HP comes from the upgrade's MaxHp points, at 100 per point on
 * a base of 100. Health regenerates in small steps, and fully after a long stretch without damage.
 * Enemy-owned bullets deal damage reduced by the Defence points. Update also drives a red damage
 * flash and a timed readout of the last shot enemy's HP, and it sets Die when HP reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour
{
    public int MaxHp;
    public int CurrectHp;
    public int HpRepair;
    public Slider HpSlider;
    /// <summary>
    /// Regeneration interval in seconds. RepairTimer starts at 1.0, so the first heal comes 1.5
    /// seconds after HP first drops.
    /// </summary>
    private float RepairDelay;
    private float RepairTimer;
    private float FullRepairDelay;
    private float FullRepairTimer;
    /// <summary>
    /// Set by TakeDamage and cleared at the end of each Update, so it marks a hit taken since the
    /// previous frame.
    /// </summary>
    private bool Damaged;
    public PlayerUpgrade PlayerUpgrade;
    public Text HpDisplay;
    public Image DamageImage;
    public float FlashSpeed;
    public Color FlashColour;
    public bool Die;
    public int EnemyMaxHp;
    public int EnemyCurrectHp;
    public GameObject EHpDisplay;
    private float EHpDisplayTimer;
    private float EHpDisplayDelay;
    public bool DefenceUp;

    // Use this for initialization
    void Start()
    {
        DefenceUp = false;
        MaxHp = PlayerUpgrade.MaxHp * 100 + 100;
        CurrectHp = MaxHp;
        HpDisplay.text = LanguageManager.Language[4] + CurrectHp + "/" + MaxHp;
        HpSlider.maxValue = MaxHp;
        HpSlider.value = CurrectHp;

        RepairDelay = 2.5f;
        RepairTimer = 1.0f;

        FullRepairDelay = 60.0f;
        FullRepairTimer = 1.0f;

        FlashSpeed = 5.0f;
        FlashColour = new Color(1.0f, 0.0f, 0.0f, 0.1f);

        Die = false;

        EnemyMaxHp = 0;
        EnemyCurrectHp = 0;
        EHpDisplay.GetComponent<Text>().text = string.Empty;

        EHpDisplayDelay = 5.0f;
        EHpDisplayTimer = 0.0f;
    }

    // Update is called once per frame
    void Update()
    {
        if (!ButtonScript.Pause)
        {
            // The enemy HP readout stays up until it has been active for five seconds in total,
            // then hides and its timer resets.
            if (EHpDisplay.activeSelf)
            {
                EHpDisplayTimer += Time.deltaTime;
            }
            if (EHpDisplayTimer >= EHpDisplayDelay)
            {
                EHpDisplay.SetActive(false);
                EHpDisplayTimer = 0.0f;
            }

            if (EnemyCurrectHp > 0)
            {
                EHpDisplay.GetComponent<Text>().text = LanguageManager.Language[8] + EnemyCurrectHp + "/" + EnemyMaxHp;
            }
            else
            {
                EHpDisplay.GetComponent<Text>().text = LanguageManager.Language[8] + "0/" + EnemyMaxHp;
            }


            if (CurrectHp != MaxHp)
            {
                RepairTimer += Time.deltaTime;
            }
            // Every 2.5 seconds below max, a living player heals HpRepair × 5, capped at MaxHp;
            // for example, 2 points heal 10.
            if (CurrectHp < MaxHp && RepairTimer >= RepairDelay && CurrectHp > 0)
            {
                CurrectHp += PlayerUpgrade.HpRepair * 5;
                if (CurrectHp > MaxHp)
                {
                    CurrectHp = MaxHp;
                }
                RepairTimer = 0.0f;
            }

            // FullRepairTimer is reset only by TakeDamage, so after 60 seconds below max with no
            // hit in between, HP jumps to full.
            if (CurrectHp != MaxHp)
            {
                FullRepairTimer += Time.deltaTime;
            }
            if (FullRepairTimer >= FullRepairDelay)
            {
                CurrectHp = MaxHp;
                FullRepairTimer = 0.0f;
            }

            // MaxHp is recomputed every frame so upgrades take effect at once, while current HP is
            // not raised with it.
            MaxHp = PlayerUpgrade.MaxHp * 100 + 100;

            HpDisplay.text = LanguageManager.Language[4] + CurrectHp + "/" + MaxHp;
            HpSlider.maxValue = MaxHp;
            HpSlider.value = CurrectHp;

            if (Damaged)
            {
                DamageImage.color = FlashColour;
            }
            else
            {
                // Without a new hit, the overlay fades toward clear a little each frame, at a rate
                // set by FlashSpeed and frame time.
                DamageImage.color = Color.Lerp(DamageImage.color, Color.clear, FlashSpeed * Time.deltaTime);
            }
            Damaged = false;

            if (CurrectHp <= 0)
            {
                CurrectHp = 0;
                Die = true;
            }
        }
    }

    public void TakeDamage(int amount)
    {
        FullRepairTimer = 0.0f;      
        // DefenceUp blocks the whole hit, including the flash. Otherwise Defence × 5 is subtracted
        // with a floor of 5: 20 damage at Defence 2 removes 10, and 12 damage removes 5 rather
        // than 2.
        if (!DefenceUp)
        {
            Damaged = true;
            if (amount - PlayerUpgrade.Defence * 5 < 5)
            {
                CurrectHp -= 5;
            }
            else
            {
                CurrectHp -= amount - PlayerUpgrade.Defence * 5;
            }
        }
    }

    public void PlayerRevive()
    {       
        // Max HP is taken from the upgrade's MaxHp as it stands now. PlayerUpgrade.PlayerRevive
        // zeroes that field, so if it runs after this call, the next Update lowers MaxHp below the
        // HP set here.
        MaxHp = PlayerUpgrade.MaxHp * 100 + 100;       
        CurrectHp = MaxHp;
        Die = false;
        transform.position = new Vector3(99.0f, -0.48f, 99.0f);
    }

    private void OnTriggerEnter(Collider Other)
    {
        // Only bullets whose owner is on layer 8 hurt the player. The killing hit grants the
        // shooter the static level × 500 experience, so 2500 at level 5.
        switch (Other.tag)
        {
            case "BaseBullet":
                if (Other.gameObject.GetComponent<BaseBullet>().Owner.layer == 8)
                {
                    Other.gameObject.transform.position = new Vector3(0.0f, -1000.0f, 0.0f);
                    TakeDamage(Other.gameObject.GetComponent<BaseBullet>().BulletDamage);
                    if (CurrectHp <= 0)
                    {
                        Other.gameObject.GetComponent<BaseBullet>().TakeExperience(PlayerUpgrade.Level * 500);
                    }
                }
                break;

            case "SnipeBullet":
                if (Other.gameObject.GetComponent<SnipeBullet>().Owner.layer == 8)
                {
                    Other.gameObject.transform.position = new Vector3(0.0f, -1000.0f, 0.0f);
                    TakeDamage(Other.gameObject.GetComponent<SnipeBullet>().BulletDamage);
                    if (CurrectHp <= 0)
                    {
                        Other.gameObject.GetComponent<SnipeBullet>().TakeExperience(PlayerUpgrade.Level * 500);
                    }
                }
                break;

            case "Laser":
                if (Other.gameObject.GetComponent<LaserBullet>().Owner.layer == 8)
                {
                    TakeDamage(Other.gameObject.GetComponent<LaserBullet>().BulletDamage);
                    if (CurrectHp <= 0)
                    {
                        Other.gameObject.GetComponent<LaserBullet>().TakeExperience(PlayerUpgrade.Level * 500);
                    }
                }
                break;

            case "TrackBullet":
                if (Other.gameObject.GetComponent<TrackBullet>().Owner.layer == 8)
                {
                    Other.gameObject.GetComponent<TrackBullet>().IsHit = true;
                    TakeDamage(Other.gameObject.GetComponent<TrackBullet>().BulletDamage);
                    if (CurrectHp <= 0)
                    {
                        Other.gameObject.GetComponent<TrackBullet>().TakeExperience(PlayerUpgrade.Level * 500);
                    }
                }
                break;
            default:
                break;
        }
    }
}
