/*
 * Stays idle until the wizard comes within huntingRange. It then keeps walking, fires a projectile
 * every fireRate seconds, jumps at walls and ledges, and sometimes turns toward the wizard.
 * takenDamage latches this hunting state and is also set by ApplyDamage. Facing is first turned
 * toward the wizard, then the final block makes it match m_horizontal again, so firing and Attack
 * both see the walking direction.
 */
using UnityEngine;

[AddComponentMenu("Pixel Wizard/Enemies/Demon Controller")]
public class DemonController : EnemyController
{
	public LayerMask groundLayers;
	public float huntingRange;
	
	public float jumpForce;
	
	public float fireRate;
	public GameObject projectile;
	
	private Transform m_player;
	private float m_nextUsage = 0;
	private bool m_grounded;
	private bool m_facingRight = true;
	private float m_horizontal = 1;

	void FixedUpdate()
	{
		// The demon is grounded when a circle of radius 0.2 at the bottom of the renderer bounds
		// touches a ground layer.
		m_grounded = Physics2D.OverlapCircle(new Vector2(transform.position.x, transform.position.y - renderer.bounds.extents.y), 0.2f, groundLayers);
		
		m_player = FindTarget();
		
		if(m_player)
		{
			if(Vector3.Distance(transform.position, m_player.position) < huntingRange)
			{
				takenDamage = true;
			}
			
			if(takenDamage)
			{
				Move(m_horizontal, maxSpeed);
				
				if(Time.time > m_nextUsage)
				{
					m_nextUsage = Time.time + fireRate;
					// offset is 1 or -1. The shot spawns half a unit ahead, and its speed takes
					// the facing sign.
					int offset = m_facingRight ? 1 : -1;
					
					GameObject proInstance = (GameObject)Instantiate(projectile, transform.position + Vector3.right * offset / 2.0f, Quaternion.identity);
					proInstance.GetComponent<EnemyProjectile>().speed *= offset;
				}
				
				if(m_player)
				{
					Attack(m_player, transform, m_facingRight);
				}
				else
				{
					takenDamage = false;
				}
				
				if(Physics2D.OverlapPoint(new Vector2(transform.position.x + m_horizontal, transform.position.y), groundLayers)
				|| !Physics2D.OverlapPoint(new Vector2(transform.position.x + m_horizontal, transform.position.y - 1), groundLayers))
				{
					// Jumps only when grounded, and clears the flag so the force is added once
					// this step.
					if(m_grounded)
					{
						m_grounded = false;
						rigidbody2D.AddForce(new Vector2(0, jumpForce));
					}
				}
			}
			
			if(m_player.position.x < transform.position.x && m_facingRight)
			{
				Flip ();
				m_facingRight = false;
			}
			
			if(m_player.position.x > transform.position.x && !m_facingRight)
			{
				Flip ();
				m_facingRight = true;
			}
		}
		
		if(m_horizontal > 0 && !m_facingRight)
		{
			// Invert direction
			m_facingRight = !m_facingRight;
			
			// Flip the enemy
			Flip();
		}
		else if(m_horizontal < 0 && m_facingRight)
		{
			// Invert direction
			m_facingRight = !m_facingRight;
			
			// Flip the enemy
			Flip();
		}
	}

	
	private void Attack(Transform player, Transform enemy, bool facingRight)
	{
		int r = Random.Range(0, 10);
		
		// Integer Random.Range excludes the top, so r runs from 0 to 9. The test r >= 9 gives a
		// one-in-ten chance per step of reversing while facing away from the wizard.
		if(m_player.position.x < enemy.position.x && facingRight && r >= 9.0f)
		{
			m_horizontal *= -1;
		}
		
		if(m_player.position.x > enemy.position.x && !facingRight && r >= 9.0f)
		{
			m_horizontal *= -1;
		}	
	}
	
	void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere(new Vector2(transform.position.x + renderer.bounds.extents.x * m_horizontal, transform.position.y), 0.1f);

		Gizmos.color = Color.blue;
		Gizmos.DrawWireSphere(new Vector2(transform.position.x + renderer.bounds.size.x * m_horizontal, transform.position.y - 1), 0.1f);
	}
}
