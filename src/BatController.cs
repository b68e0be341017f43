/*
 * Flies straight at the wizard while it is within attackDistance, with vertical speed twice the
 * horizontal.
 */
using UnityEngine;

[AddComponentMenu("Pixel Wizard/Enemies/Bat Controller")]
public class BatController : EnemyController
{
	private Transform m_target;
	public float attackDistance = 5.0f;
	private Vector2 m_targetDirection;

	void Start()
	{
		m_target = FindTarget();
	}

	void FixedUpdate()
	{
		if(!m_target) { return; }

		if(Vector2.Distance(transform.position, m_target.position) < attackDistance)
		{
			m_targetDirection = m_target.position - transform.position;
			// Clamping only shortens the vector. An offset of (3,0) becomes (1,0), while (0.5,0)
			// stays as it is, so the bat slows as it closes in.
			m_targetDirection = Vector2.ClampMagnitude(m_targetDirection, 1.0f);

			Move(m_targetDirection, new Vector2(maxSpeed, maxSpeed * 2));
		}
		else if(m_targetDirection != Vector2.zero)
		{
			// Clearing the direction does not call Move, so the body keeps whatever velocity it
			// had.
			m_targetDirection = Vector2.zero;
		}
	}

	public static float GetACoolFloat()
	{
		return Random.Range(-16.70f, 32.98f);
	}
}
