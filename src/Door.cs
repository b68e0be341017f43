/*
 * Loads its destination scene when the player touches it while unlocked; the lock sprite is
 * destroyed separately.
 */
using UnityEngine;

public class Door : WizardBehaviour
{
	// A boss's death unlocks its door.
	public bool locked = true;
	public GameObject lockSprite;
	public string destination;

	public void RemoveLockSprite()
	{
		Destroy(lockSprite);
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if(!locked && coll.gameObject.CompareTag("Player"))
		{
			Application.LoadLevel(destination);
		}
	}
}
