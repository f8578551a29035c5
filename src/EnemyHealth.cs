/*
 * Tracks an enemy's hit points, built from its EnemyUpgrade stats. It regenerates health over
 * time, applies defence-reduced damage from bullets caught in OnTriggerEnter, and destroys the
 * enemy at zero. Start must run first, since Update and TakeDamage read the EnemyUpgrade it
 * caches. Each hit restarts a one-minute countdown that otherwise refills health completely, and
 * hits from the player's own shots push this enemy's health to the player's display.
 */
using UnityEngine;

public class EnemyHealth : MonoBehaviour 
{
	public int MaxHp;
	public int CurrectHp;
	public int HpRepair;
	/// <summary>
	/// Seconds between regeneration ticks; RepairTimer counts toward it only while health is not
	/// full.
	/// </summary>
	private float RepairDelay;
	private float RepairTimer;
	/// <summary>
	/// Seconds before health is restored completely; only TakeDamage and a full restore reset
	/// FullRepairTimer.
	/// </summary>
	private float FullRepairDelay;
	private float FullRepairTimer;
	private EnemyUpgrade EnemyUpgrade;
	/// <summary>
	/// While true, TakeDamage removes no health.
	/// </summary>
	public bool DefenceUp;
	private GameObject Player;



	// Use this for initialization
	void Start () 
	{
		DefenceUp = false;
		EnemyUpgrade = GetComponent<EnemyUpgrade> ();
		// Each upgrade point adds 100 to a base of 100, so an upgrade MaxHp of 2 gives 300.
		MaxHp = EnemyUpgrade.MaxHp*100+100;
		CurrectHp = MaxHp;
		RepairDelay = 2.5f;
		// Starting at 1.0 makes the first regeneration tick come 1.5 seconds after the enemy first
		// drops below full health.
		RepairTimer = 1.0f;

		FullRepairDelay = 60.0f;
		FullRepairTimer = 1.0f;

		Player = GameObject.FindGameObjectWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!ButtonScript.Pause)
		{
			if (CurrectHp != MaxHp) 
			{
				RepairTimer += Time.deltaTime;
			}
			
			if (CurrectHp<MaxHp && RepairTimer>=RepairDelay && CurrectHp > 0) 
			{
				// Heals 5 per HpRepair point of the EnemyUpgrade, not the HpRepair field here.
				// With 3 points, each tick heals 15 and is then clamped to MaxHp.
				CurrectHp += EnemyUpgrade.HpRepair*5;
			
				if (CurrectHp > MaxHp)
				{
					CurrectHp = MaxHp;
				}
				RepairTimer = 0.0f;
			}

			if (CurrectHp != MaxHp) 
			{
				FullRepairTimer += Time.deltaTime;
			}
			
			// Reached after about 60 seconds of accumulated time below full health since the last
			// hit.
			if (FullRepairTimer >= FullRepairDelay)
			{
				CurrectHp = MaxHp;
				FullRepairTimer = 0.0f;
			}

			if (CurrectHp <= 0)
			{
				Destroy (gameObject);
			}
		}
	}

	public void TakeDamage (int amount)
	{
		// Every hit restarts the full-repair countdown, even when DefenceUp blocks the damage.
		FullRepairTimer = 0.0f;
		if (!DefenceUp)
		{
			// Defence takes 5 per point off each hit, with at least 5 damage. Example: Defence 3
			// and a 40-damage bullet gives 25, a 10-damage bullet gives 5.
			if (amount - (EnemyUpgrade.Defence*5) < 5) 
			{
				CurrectHp -= 5;//Give him a least damage
			} 
			else
			{
				CurrectHp -= amount - (EnemyUpgrade.Defence*5);
			}
		}
	}

	void OnTriggerEnter (Collider Other)
	{
		switch (Other.tag) 
		{
		case "BaseBullet":
			// Only bullets whose owner is on layer 9 count; bullets from other owners pass through
			// without effect.
			if (Other.gameObject.GetComponent<BaseBullet>().Owner.layer == 9)
			{
				Other.gameObject.transform.position = new Vector3 (0, -1000.0f ,0);//Use this to destroy the collider on the next frame.
				TakeDamage (Other.gameObject.GetComponent<BaseBullet>().BulletDamage);
				if (Other.gameObject.GetComponent<BaseBullet>().Owner.tag == "Player")
				{
					HealthDisplay ();
				}
				if (CurrectHp <= 0) 
				{
					// On a kill, the bullet is credited Level*500 experience, so level 4 gives
					// 2000. The enemy is then dropped far below the map and destroyed two seconds
					// later.
					Other.gameObject.GetComponent<BaseBullet>().TakeExperience(EnemyUpgrade.Level*500);
					gameObject.transform.position = new Vector3 (gameObject.transform.position.x, -1000.0f, gameObject.transform.position.z);
					Destroy (gameObject, 2.0f);
				}
			}
			break;
		case "SnipeBullet":
			if (Other.gameObject.GetComponent<SnipeBullet>().Owner.layer == 9)
			{
				Other.gameObject.transform.position = new Vector3 (0, -1000.0f ,0);//Use this to destroy the collider on the next frame.
				TakeDamage (Other.gameObject.GetComponent<SnipeBullet>().BulletDamage);
				if (Other.gameObject.GetComponent<SnipeBullet>().Owner.tag == "Player")
				{
					HealthDisplay ();
				}
				if (CurrectHp <= 0) 
				{
					Other.gameObject.GetComponent<SnipeBullet>().TakeExperience(EnemyUpgrade.Level*500);
					gameObject.transform.position = new Vector3 (gameObject.transform.position.x, -1000.0f, gameObject.transform.position.z);
					Destroy (gameObject, 2.0f);
				}

			}
			break;

		case "Laser":
			// Unlike the other bullets, a laser is not moved away, so it keeps its collider after
			// the hit.
			if (Other.gameObject.GetComponent<LaserBullet>().Owner.layer == 9)
			{
				TakeDamage (Other.gameObject.GetComponent<LaserBullet>().BulletDamage);
				if (Other.gameObject.GetComponent<LaserBullet>().Owner.tag == "Player")
				{
					HealthDisplay ();
				}
				if (CurrectHp <= 0) 
				{
					Other.gameObject.GetComponent<LaserBullet>().TakeExperience(EnemyUpgrade.Level*500);
					gameObject.transform.position = new Vector3 (gameObject.transform.position.x, -1000.0f, gameObject.transform.position.z);
					Destroy (gameObject, 2.0f);
				}
			}
			break;

		case "TrackBullet":
			if (Other.gameObject.GetComponent<TrackBullet>().Owner.layer == 9)
			{
				Other.gameObject.GetComponent<TrackBullet>().IsHit = true;
				TakeDamage (Other.gameObject.GetComponent<TrackBullet>().BulletDamage);
				if (Other.gameObject.GetComponent<TrackBullet>().Owner.tag == "Player")
				{
					HealthDisplay ();
				}
				
				if (CurrectHp <= 0) 
				{
					Other.gameObject.GetComponent<TrackBullet>().TakeExperience(EnemyUpgrade.Level*500);
					gameObject.transform.position = new Vector3 (gameObject.transform.position.x, -1000.0f, gameObject.transform.position.z);
					Destroy (gameObject, 2.0f);
				}
			}
			break;
		default:
			
			break;
		}
	}

	void HealthDisplay()
	{
		// Writes this enemy's health to the PlayerHealth on the object found by the Player tag in
		// Start and shows its enemy health panel.
		Player.GetComponent<PlayerHealth> ().EnemyCurrectHp = CurrectHp;
		Player.GetComponent<PlayerHealth> ().EnemyMaxHp = MaxHp;
		Player.GetComponent<PlayerHealth> ().EHpDisplay.SetActive (true);
	}
}
