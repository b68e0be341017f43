/*
 * Patrols at maxSpeed, turns only at walls, and grows faster with each hit it survives.
 * ApplyDamage sets justHit, and the next physics step consumes it by adding speedIncrement to
 * maxSpeed. A speed of 2 with increment 0.5 reaches 3.5 after three hits.
 */
using UnityEngine;

[AddComponentMenu("Pixel Wizard/Enemies/Frank Controller")]
public class FrankController : EnemyController
{
	public LayerMask groundLayers;
	public float speedIncrement;
	private bool m_facingRight = true;
	private float m_horizontal = 1;

	void FixedUpdate()
	{
		if(justHit)
		{
			maxSpeed += speedIncrement;

			justHit = false;
		}
		
		Move(m_horizontal, maxSpeed);
		
		// Only a wall one unit ahead turns it; nothing here checks for a ledge.
		if(Physics2D.OverlapPoint(new Vector2(transform.position.x + m_horizontal, transform.position.y), groundLayers))
		{ m_horizontal *= -1; }
		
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

	void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere(new Vector2(transform.position.x + renderer.bounds.extents.x * m_horizontal, transform.position.y), 0.1f);

		Gizmos.color = Color.blue;
		Gizmos.DrawWireSphere(new Vector2(transform.position.x + renderer.bounds.size.x * m_horizontal, transform.position.y - 1), 0.1f);
	}
}
