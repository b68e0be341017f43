/*
 * Patrols at maxSpeed, turns at walls and ledges probed at short fixed distances instead of one
 * unit, and flips its sprite to face the way it travels.
 */
using UnityEngine;

[AddComponentMenu("Pixel Wizard/Enemies/Slime Controller")]
public class SlimeController : EnemyController
{
	public LayerMask groundLayers;
	private bool m_facingRight = true;
	private float m_horizontal = 1;

	void FixedUpdate()
	{
		Move(m_horizontal, maxSpeed);
		
		// The wall probe is 0.4 ahead at body height; the ledge probe is 0.2 ahead and one unit
		// down.
		if(Physics2D.OverlapPoint(new Vector2(transform.position.x + 0.4f * m_horizontal, transform.position.y), groundLayers)
		|| !Physics2D.OverlapPoint(new Vector2(transform.position.x + 0.2f * m_horizontal, transform.position.y - 1), groundLayers))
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
		// These gizmos mark the same points the probes test.
		Gizmos.DrawWireSphere(new Vector2(transform.position.x + 0.4f * m_horizontal, transform.position.y), 0.1f);

		Gizmos.color = Color.blue;
		Gizmos.DrawWireSphere(new Vector2(transform.position.x + 0.2f * m_horizontal, transform.position.y - 1), 0.1f);
	}
}
