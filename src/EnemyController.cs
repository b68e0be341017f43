/*
 * Base for every enemy. It holds health, speed and drop settings, moves the Rigidbody2D, and takes
 * damage. On death it drops coins, unlocks a boss door and destroys itself. Subclasses drive it
 * from FixedUpdate through Move, Flip and FindTarget, and read takenDamage and justHit, which
 * ApplyDamage sets.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]

[RequireComponent(typeof(Animator))]
public class EnemyController : WizardBehaviour 
{
	public int health;
	public float maxSpeed;

	private float m_coinForce = 5.0f;

	public bool particlesOnHit;
	public GameObject particlesOnHitPrefab;

	public bool particlesOnDeath;
	public bool boss;
	public Door door;
	public GameObject particlesPrefab;
	public GameObject coinPrefab;
	public GameObject hurtSound;
	public int coinsToDrop;

	public bool takenDamage;
	public bool justHit;

	void Awake()
	{
		// ApplyDamage plays this object's audio whenever audio is not muted, so a scene object
		// with this name has to be found.
		hurtSound = GameObject.Find("EnemyHurt");
	}

	public void Jump(float force)
	{
		if(PixelData.paused) { return; }

		// Zeroing vertical speed first means the jump force never fights a fall already under way.
		rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, 0);
		rigidbody2D.AddForce(new Vector2(0.0f, force));
	}

	public void Flip()
	{
		Vector3 scale = transform.localScale;
		scale.x *= -1;

		transform.localScale = scale;
	}

	public void Move(float horizontal, float speed)
	{
		if(PixelData.paused) { return; }
		// Keeps the current vertical speed, so gravity still acts.
		rigidbody2D.velocity = new Vector2(horizontal * speed, rigidbody2D.velocity.y);
	}

	public void Move(Vector2 direction, float speed)
	{
		if(PixelData.paused) { return; }
		rigidbody2D.velocity = new Vector2(direction.x * speed, direction.y * speed);
	}

	public void Move(Vector2 direction, Vector2 speed)
	{
		// Unlike the other overloads, pausing here stops the body by zeroing its velocity instead
		// of leaving it unchanged.
		if(PixelData.paused) { direction = Vector2.zero; }
		rigidbody2D.velocity = new Vector2(direction.x * speed.x, direction.y * speed.y);
	}
	
	/// <summary>
	/// Hits while paused are ignored. Health may go below zero; the hit that takes it to 0 or less kills.
	/// </summary>
	public void ApplyDamage(int damage)
	{
		if(PixelData.paused) { return; }
		// In the death check, health + damage is the health before this hit. Health 3 hit for 5
		// leaves -2, and -2 + 5 = 3 > 0, so the enemy dies. A later hit of 1 gives -3 + 1 < 0, so
		// the death steps do not run again.
		health = health - damage;
		takenDamage = true;
		justHit = true;

		if(!PixelData.muteAudio)
		{
			hurtSound.audio.Play();
		}

		if(particlesOnHit) 
		{
			InstanceParticles(particlesOnHitPrefab);
		}

		// Destroy is deferred, so a later hit in the same frame finds health already at or below zero.
		if(health <= 0 && health + damage > 0)
		{
			if(boss)
			{
				door.locked = false;
				door.RemoveLockSprite();
			}

			if(particlesOnDeath)
			{
				InstanceParticles(particlesPrefab);
			}
			
			for(int i = 0; i < coinsToDrop; i++)
			{
				GameObject clone;
				// Each coin spawns one unit above the enemy, with a random velocity of up to
				// m_coinForce on each axis.
				clone = (GameObject)Instantiate(coinPrefab, transform.position + Vector3.up, Quaternion.identity);
				clone.rigidbody2D.velocity = new Vector2(Random.Range(-m_coinForce, m_coinForce), Random.Range(-m_coinForce, m_coinForce));
			}
			
			Destroy(gameObject);
		}
	}

	public void InstanceParticles(GameObject particlePrefab)
	{
		GameObject clone;
		clone = (GameObject)Instantiate(particlePrefab, transform.position, Quaternion.identity);

		// The prefab needs a ParticleSystem; the clone is destroyed when its duration ends.
		Destroy(clone, clone.GetComponent<ParticleSystem>().duration);
	}

	void OnTriggerStay2D(Collider2D coll)
	{
		if(coll.gameObject.CompareTag("Player"))
		{
			// Runs on every physics step that the player overlaps the trigger.
			coll.gameObject.GetComponent<WizardLife>().ApplyDamage();
		}
	}

	public Transform FindTarget()
	{
		return WizardController.instance.transform;
	}

	public static bool operator !(EnemyController a)
	{
		// UnityEngine.Object's == treats destroyed objects as null, so ! is also true for a
		// destroyed enemy.
		if(a == null)
		{
			return true;
		}

		return false;
	}
}
