/*
 * Starts hidden, fades in while the wizard is within huntingRange, and fades out otherwise.
 * Entering the range latches takenDamage. After that it keeps walking at maxSpeed even out of
 * range, with a one-in-ten chance per step of reversing while facing away from the wizard. It
 * never checks for walls or ledges.
 */
using UnityEngine;

[AddComponentMenu("Pixel Wizard/Enemies/Vampire Controller")]
public class VampireController : EnemyController
{
	public LayerMask groundLayers;
	public float huntingRange;
	public float fadeRate;
	
	private Transform m_player;
	private SpriteRenderer m_sprite;
	
	private bool m_facingRight = true;
	private float m_horizontal = 1;

	void Start()
	{
		m_sprite = GetComponent<SpriteRenderer>();
		m_sprite.color = new Color(1, 1, 1, 0);
	}

	void FixedUpdate()
	{
		m_player = FindTarget();
		
		if(m_player)
		{
			if(Vector3.Distance(transform.position, m_player.position) < huntingRange)
			{
				takenDamage = true;
				
				// Alpha changes by fadeRate on each step the wizard is found. The fade-in happens
				// only inside the range, and the fade-out only outside it.
				FadeUp();
			}
			else
			{
				FadeDown();
			}
			
			if(takenDamage)
			{
				// Walking starts only after takenDamage, so before entering the range or being hit
				// the vampire stands still.
				Move(m_horizontal, maxSpeed);
				
				Attack(m_player, transform, m_facingRight);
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
	
	private void FadeUp()
	{
		float alpha = m_sprite.color.a;
		
		if(alpha <= 1)
		{		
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
	
	private void Attack(Transform player, Transform enemy, bool facingRight)
	{
		// r runs from 0 to 9, so r >= 9 passes on about one step in ten.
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
