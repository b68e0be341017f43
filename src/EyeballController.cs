/*
 * Stays in place and turns to face the wizard. Once the wizard has come within huntingRange, or
 * the eyeball has been hit, it fires a projectile every fireRate seconds in the facing direction.
 * takenDamage latches on, so firing continues after the wizard leaves the range.
 */
using UnityEngine;

[AddComponentMenu("Pixel Wizard/Enemies/Eyeball Controller")]
public class EyeballController : EnemyController
{
	public LayerMask groundLayers;
	public float huntingRange;
	
	public float fireRate;
	public GameObject projectile;
	
	private Transform m_player;
	private float m_nextUsage = 0;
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
			
			if(takenDamage)
			{
				if(Time.time > m_nextUsage)
				{
					m_nextUsage = Time.time + fireRate;
					// The shot spawns half a unit ahead, and its speed is multiplied by the facing
					// sign.
					int offset = m_facingRight ? 1 : -1;
					
					GameObject proInstance = (GameObject)Instantiate(projectile, transform.position + Vector3.right * offset / 2.0f, Quaternion.identity);
					proInstance.GetComponent<EnemyProjectile>().speed *= offset;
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
	}

	void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		// m_horizontal never changes in this class, so these gizmos mark the right side.
		Gizmos.DrawWireSphere(new Vector2(transform.position.x + renderer.bounds.extents.x * m_horizontal, transform.position.y), 0.1f);

		Gizmos.color = Color.blue;
		Gizmos.DrawWireSphere(new Vector2(transform.position.x + renderer.bounds.size.x * m_horizontal, transform.position.y - 1), 0.1f);
	}
}
