/*
 * Patrols left and right at maxSpeed, turns back at walls and ledges, and mirrors its sprite to
 * face the way it walks. m_horizontal holds the sign of travel (1 or -1), and m_facingRight
 * records which way the sprite points so Flip runs only on a change.
 */
using UnityEngine;

[AddComponentMenu("Pixel Wizard/Enemies/BigZombie Controller")]
public class BigZombieController : EnemyController
{
	public LayerMask groundLayers;
	private bool m_facingRight = true;
	private float m_horizontal = 1;

	void FixedUpdate()
	{
		Move(m_horizontal, maxSpeed);

		// Turns when a ground-layer collider sits one unit ahead at body height, or when nothing
		// lies one unit ahead and one unit down, which is a ledge.
		if(Physics2D.OverlapPoint(new Vector2(transform.position.x + m_horizontal, transform.position.y), groundLayers)
		|| !Physics2D.OverlapPoint(new Vector2(transform.position.x + m_horizontal, transform.position.y - 1), groundLayers))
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
