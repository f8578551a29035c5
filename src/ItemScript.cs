/*
 * A spinning pickup that applies the effect named by ItemType to a Player, BasicHelper or
 * BasicEnemy tagged object it touches. FullHp heals at once and destroys the pickup. SpeedUp,
 * AttackUp and DefenceUp set a flag on the target's component, then move the pickup far below the
 * map and keep it alive as a countdown. When Timer runs out, Update switches on the target's tag
 * again to clear the same flag, then destroys the pickup. Player pickups also raise the static
 * ItemTimeDisplay.ItemCount so the player's on-screen timers start.
 */
using UnityEngine;

public class ItemScript : MonoBehaviour
{
    public string ItemType;
    /// <summary>
    /// The object the boost was applied to; it is set only when a pickup succeeds and is read again
    /// at expiry to undo the flag.
    /// </summary>
    private GameObject Target;
    /// <summary>
    /// Effect length in seconds. Awake sets it to 20, overriding any Inspector value, because Awake
    /// runs after serialized fields are loaded.
    /// </summary>
    public float Timer;
    /// <summary>
    /// True once a timed effect has been applied; it gates the countdown in Update and the move out
    /// of view at the end of OnTriggerEnter.
    /// </summary>
    private bool Count;
    private int OriginalValue;
    private int CurrentValue;

    private void Awake()
    {
        Timer = 20.0f;
        Count = false;
    }

    private void Update()
    {
        // Turns 4 degrees about Y every frame, whether or not the item has been picked up.
        transform.Rotate(new Vector3(0.0f, 4.0f, 0.0f));

        if (Count)
        {
            // If the boosted object was destroyed before expiry, there is no flag left to clear,
            // so the pickup just removes itself. The early return also keeps Target.tag from being
            // read on a destroyed object.
            if (Target == null)
            {
                Destroy(gameObject);
                return;
            }

            // Time.deltaTime keeps the countdown in seconds; at 50 frames per second Timer drops
            // by 0.02 a frame and reaches zero after about 1000 frames.
            Timer -= Time.deltaTime;   
            if(Timer <= 0.0f)
            {
                // The tag and ItemType pair must match a case used in OnTriggerEnter, because each
                // tag keeps its flag on a different component, for example CharacterController,
                // HelperMovement or EnemyMovement for speed.
                switch (Target.tag)
                {
                    case "Player":
                        switch (ItemType)
                        {
                            case "SpeedUp":
                                Target.GetComponent<CharacterController>().SpeedUp = false;
                                Count = true;
                                Destroy(gameObject);
                                break;

                            case "AttackUp":
                                Target.GetComponent<GunIndex>().AttackUp = false;
                                Count = true;
                                Destroy(gameObject);
                                break;

                            case "DefenceUp":
                                Target.GetComponent<PlayerHealth>().DefenceUp = false;       
                                Count = true;
                                Destroy(gameObject);
                                break;
                            default:
                                break;
                        }
                        break;

                    case "BasicHelper":
                        switch (ItemType)
                        {
                            case "SpeedUp":
                                Target.GetComponent<HelperMovement>().SpeedUp = false;
                                Destroy(gameObject);
                                break;

                            case "AttackUp":
                                Target.GetComponent<GunIndex>().AttackUp = false;
                                Destroy(gameObject);
                                break;

                            case "DefenceUp":
                                Target.GetComponent<HelperHealth>().DefenceUp = false;
                                Destroy(gameObject);
                                break;
                            default:
                                break;
                        }
                        break;

                    case "BasicEnemy":
                        switch (ItemType)
                        {
                            case "SpeedUp":
                                Target.GetComponent<EnemyMovement>().SpeedUp = false;
                                Destroy(gameObject);
                                break;

                            case "AttackUp":
                                Target.GetComponent<GunIndex>().AttackUp = false;
                                Destroy(gameObject);
                                break;

                            case "DefenceUp":
                                Target.GetComponent<EnemyHealth>().DefenceUp = false;
                                Destroy(gameObject);
                                break;
                            default:
                                break;
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }

    private void OnTriggerEnter(Collider Other)
    {
        // Each tag and ItemType pair applies only when the target's flag is not already set. A
        // second boost of the same kind is refused, and the pickup stays where it is for another
        // object to take. Only the Player branches raise ItemTimeDisplay.ItemCount.
        switch (Other.tag)
        {
            case "Player":
                switch (ItemType)
                {
                    case "SpeedUp":
                        if (!Other.gameObject.GetComponent<CharacterController>().SpeedUp)
                        {
                            Target = Other.gameObject;
                            Target.GetComponent<CharacterController>().SpeedUp = true;
                            Count = true;
                            // Starts the player's HUD countdown, which runs on its own 21-second
                            // timer rather than reading Timer here.
                            ItemTimeDisplay.ItemCount = true;
                        }
                        break;

                    case "AttackUp":
                        if (!Other.gameObject.GetComponent<GunIndex>().AttackUp)
                        {
                            Target = Other.gameObject;
                            Target.GetComponent<GunIndex>().AttackUp = true;
                            Count = true;
                            ItemTimeDisplay.ItemCount = true;
                        }
                        break;

                    case "DefenceUp":
                        if (!Other.gameObject.GetComponent<PlayerHealth>().DefenceUp)
                        {
                            Target = Other.gameObject;
                            Target.GetComponent<PlayerHealth>().DefenceUp = true;
                            Count = true;
                            ItemTimeDisplay.ItemCount = true;
                        }
                        break;

                    // FullHp needs no countdown: it sets current HP to max and destroys the
                    // pickup, and it is skipped when HP is already full. Count stays false, so the
                    // pickup is not moved below.
                    case "FullHp":
                        if(Other.gameObject.GetComponent<PlayerHealth>().CurrectHp < Other.gameObject.GetComponent<PlayerHealth>().MaxHp)
                        {
                            Target = Other.gameObject;
                            Target.GetComponent<PlayerHealth>().CurrectHp = Target.GetComponent<PlayerHealth>().MaxHp;
                            Destroy(gameObject);
                        }
                        break;
                    default:
                        break;
                }
                break;

            case "BasicHelper":
                switch (ItemType)
                {
                    case "SpeedUp":
                        if (!Other.gameObject.GetComponent<HelperMovement>().SpeedUp)
                        {
                            Target = Other.gameObject;
                            Target.GetComponent<HelperMovement>().SpeedUp = true;
                            Count = true;
                        }
                        break;

                    case "AttackUp":
                        if (!Other.gameObject.GetComponent<GunIndex>().AttackUp)
                        {
                            Target = Other.gameObject;
                            Target.GetComponent<GunIndex>().AttackUp = true;
                            Count = true;
                        }
                        break;

                    case "DefenceUp":
                        if (!Other.gameObject.GetComponent<HelperHealth>().DefenceUp)
                        {
                            Target = Other.gameObject;
                            Target.GetComponent<HelperHealth>().DefenceUp = true;
                            Count = true;
                        }
                        break;

                    case "FullHp":
                        if (Other.gameObject.GetComponent<HelperHealth>().CurrectHp < Other.gameObject.GetComponent<HelperHealth>().MaxHp)
                        {
                            Target = Other.gameObject;
                            Target.GetComponent<HelperHealth>().CurrectHp = Target.GetComponent<HelperHealth>().MaxHp;
                            Destroy(gameObject);
                        }
                        break;
                    default:
                        break;
                }
                break;

            case "BasicEnemy":
                switch (ItemType)
                {
                    case "SpeedUp":
                        if (!Other.gameObject.GetComponent<EnemyMovement>().SpeedUp)
                        {
                            Target = Other.gameObject;
                            Target.GetComponent<EnemyMovement>().SpeedUp = true;
                            Count = true;
                        }
                        break;

                    case "AttackUp":
                        if (!Other.gameObject.GetComponent<GunIndex>().AttackUp)
                        {
                            Target = Other.gameObject;
                            Target.GetComponent<GunIndex>().AttackUp = true;
                            Count = true;
                        }
                        break;

                    case "DefenceUp":
                        if (!Other.gameObject.GetComponent<EnemyHealth>().DefenceUp)
                        {
                            Target = Other.gameObject;
                            Target.GetComponent<EnemyHealth>().DefenceUp = true;
                            Count = true;
                        }
                        break;

                    case "FullHp":
                        if (Other.gameObject.GetComponent<EnemyHealth>().CurrectHp < Other.gameObject.GetComponent<EnemyHealth>().MaxHp)
                        {
                            Target = Other.gameObject;
                            Target.GetComponent<EnemyHealth>().CurrectHp = Target.GetComponent<EnemyHealth>().MaxHp;
                            Destroy(gameObject);
                        }
                        break;
                    default:
                        break;
                }
                break;
            default:
                break;
        }

        // The pickup moves to y = -1000 rather than being destroyed, so its Update keeps counting
        // Timer down and can later clear the flag. The move also takes it away from the play area.
        if (Count)
        {
            transform.position = new Vector3(0.0f, -1000.0f, 0.0f);
        }
    }
}
