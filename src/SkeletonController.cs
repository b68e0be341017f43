/*
 * Patrols between walls and ledges until a hit sets takenDamage. From then on it stops checking
 * for obstacles and turns each step to walk toward the wizard. Attack reverses m_horizontal
 * whenever the wizard is behind. The flip block runs before Attack, so the sprite catches up on
 * the next step.
 */
using UnityEngine;

[AddComponentMenu("Pixel Wizard/Enemies/Skeleton Controller")]
public class SkeletonController : EnemyController
{
	public LayerMask groundLayers;
	
	private Transform m_player;
	private bool m_facingRight = true;
	private float m_horizontal = 1;

	void FixedUpdate()
	{
		Move(m_horizontal, maxSpeed);

		if(!takenDamage)
		{
			// This check is skipped once the skeleton is hit, so a chasing skeleton no longer
			// turns at ledges.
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
			m_player = FindTarget();
			
			if(m_player)
			{
				Attack(m_player, transform, m_facingRight);
			}
			else
			{
				takenDamage = false;
			}
		}
	}
	
	private void Attack(Transform player, Transform enemy, bool facingRight)
	{
		// Reads the m_player field, which is set just before the call, rather than the player
		// parameter.
		if(m_player.position.x < enemy.position.x && facingRight)
		{
			m_horizontal *= -1;
		}
		
		if(m_player.position.x > enemy.position.x && !facingRight)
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
