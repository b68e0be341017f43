/*
 * Patrols between walls while its sprite alpha rises and falls between 0 and 1. Start hides it.
 * Each step m_fadeUp is set at the bounds, then FadeUp or FadeDown changes alpha by fadeRate. A
 * full cycle takes about 2/fadeRate steps, which is 40 steps with fadeRate 0.05.
 */
using UnityEngine;

[AddComponentMenu("Pixel Wizard/Enemies/Ghost Controller")]
public class GhostController : EnemyController
{
	public LayerMask groundLayers;
	public float fadeRate;
	private bool m_fadeUp;
	SpriteRenderer m_sprite;
	
	private bool m_facingRight = true;
	private float m_horizontal = 1;

	void Start()
	{
		m_sprite = GetComponent<SpriteRenderer>();
		m_sprite.color = new Color(1, 1, 1, 0);
	}

	void FixedUpdate()
	{
		// The direction is set before fading, so the reversal happens on the step after a bound is
		// reached.
		if(m_sprite.color.a <= 0.0f)
		{
			m_fadeUp = true;	
		}
		
		if(m_sprite.color.a >= 1.0f)
		{
			m_fadeUp = false;
		}
		
		if(!m_fadeUp)
		{
			FadeDown();	
		}
		
		if(m_fadeUp)
		{
			FadeUp();
		}
		
		Move(m_horizontal, maxSpeed);
		
		// Probes half a unit ahead for a wall; there is no ledge check.
		if(Physics2D.OverlapPoint(new Vector2(transform.position.x + m_horizontal / 2.0f, transform.position.y), groundLayers))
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
	
	private void FadeUp()
	{
		float alpha = m_sprite.color.a;
		
		if(alpha <= 1)
		{		
			// The guard checks alpha before adding, so alpha can pass 1 by up to fadeRate.
			alpha += fadeRate;			

			m_sprite.color = new Color(1, 1, 1, alpha);
		}
		else
		{
			return;
		}
	}
	
	private void FadeDown()
	{
		float alpha = m_sprite.color.a;
		
		if(alpha > 0)
		{		
			alpha -= fadeRate;			

			m_sprite.color = new Color(1, 1, 1, alpha);
		}
		else
		{
			return;
		}
	}
	
	void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere(new Vector2(transform.position.x + renderer.bounds.extents.x * m_horizontal, transform.position.y), 0.1f);
	}
}
