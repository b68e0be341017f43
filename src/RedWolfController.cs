/*
 * Patrols at maxSpeed, turns at walls and ledges, and fires a projectile every fireRate seconds
 * whether or not the wizard is near. Firing runs before the facing update, so shots go the way
 * m_facingRight pointed at the end of the previous step.
 */
using UnityEngine;

[AddComponentMenu("Pixel Wizard/Enemies/RedWolf Controller")]
public class RedWolfController : EnemyController
{
	public LayerMask groundLayers;
	
	public GameObject projectile;
	public float fireRate;
	
	private float m_nextUsage = 0;
	private bool m_facingRight = true;
	private float m_horizontal = 1;

	void FixedUpdate()
	{
		Move(m_horizontal, maxSpeed);

		// m_nextUsage starts at 0, so the first shot comes on the first step once Time.time is
		// above 0.
		if(Time.time > m_nextUsage)
		{
			m_nextUsage = Time.time + fireRate;
			int offset = m_facingRight ? 1 : -1;
			
			GameObject proInstance = (GameObject)Instantiate(projectile, transform.position + Vector3.right * offset / 2.0f, Quaternion.identity);
			proInstance.GetComponent<EnemyProjectile>().speed *= offset;
		}
		
		// The wall probe is one unit ahead, but the ledge probe is only 0.2 ahead and one unit
		// down, so the wolf turns near the edge itself.
		if(Physics2D.OverlapPoint(new Vector2(transform.position.x + m_horizontal, transform.position.y), groundLayers)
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
		Gizmos.DrawWireSphere(new Vector2(transform.position.x + renderer.bounds.extents.x * m_horizontal, transform.position.y), 0.1f);

		Gizmos.color = Color.blue;
		Gizmos.DrawWireSphere(new Vector2(transform.position.x + renderer.bounds.size.x * m_horizontal, transform.position.y - 1), 0.1f);
	}
}
