/*
 * Patrols between walls and ledges until the wizard comes within huntingRange or it is hit. It
 * then switches to attackSpeed, stops turning at obstacles, jumps over them when grounded, and
 * turns toward the wizard on a one-in-ten chance each step. takenDamage latches the chase, and
 * maxSpeed is overwritten, so the patrol speed is not restored afterwards.
 */
using UnityEngine;

[AddComponentMenu("Pixel Wizard/Enemies/Wolf Controller")]
public class WolfController : EnemyController
{
	public LayerMask groundLayers;
	
	public float jumpForce;
	
	public float attackSpeed;

	private bool m_grounded;

	public float huntingRange;

	private Transform m_player;
	private bool m_facingRight = true;
	private float m_horizontal = 1;

	void FixedUpdate()
	{
		m_player = FindTarget();
		
		if(m_player)
		{
			if(Vector3.Distance(transform.position, m_player.position) < huntingRange)
			{
				takenDamage = true;
			}
		}
		
		// The wolf is grounded when a circle of radius 0.2 at the bottom of the renderer bounds
		// touches a ground layer.
		m_grounded = Physics2D.OverlapCircle(new Vector2(transform.position.x, transform.position.y - renderer.bounds.extents.y), 0.2f, groundLayers);

		// Moves before maxSpeed is set to attackSpeed below, so the faster speed first applies on
		// the next step.
		Move(m_horizontal, maxSpeed);

		if(!takenDamage)
		{
			// Turning at walls and ledges applies only while patrolling; once chasing, the same
			// probes trigger a jump instead.
			if(Physics2D.OverlapPoint(new Vector2(transform.position.x + m_horizontal, transform.position.y), groundLayers)
			|| !Physics2D.OverlapPoint(new Vector2(transform.position.x + m_horizontal, transform.position.y - 1), groundLayers))
			{ m_horizontal *= -1; }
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

		if(takenDamage)
		{
			maxSpeed = attackSpeed;
			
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
				if(m_grounded)
				{
					// Clearing the flag stops a second push this step; the flag is recomputed at
					// the start of the next step.
					m_grounded = false;
					rigidbody2D.AddForce(new Vector2(0, jumpForce));
				}
			}
		}
	}
	
	private void Attack(Transform player, Transform enemy, bool facingRight)
	{
		// r runs from 0 to 9, so each reversal test below passes about once in ten steps.
		int r = Random.Range(0, 10);
		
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
