using UnityEngine;

public class EnemyProjectile : WizardBehaviour
{
	// Units a second along x; the enemy that fires it sets the sign.
	public float speed = 5.0f;
	public float lifeTime = 3.0f;

	void Start()
	{
		Destroy(gameObject, lifeTime);
	}

	void FixedUpdate()
	{
		transform.position = transform.position + Vector3.right * speed * Time.deltaTime;
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.gameObject.CompareTag("Player"))
		{
			coll.gameObject.GetComponent<WizardLife>().ApplyDamage();
			Destroy(gameObject);
		}
	}
}
