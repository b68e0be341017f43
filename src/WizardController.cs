using UnityEngine;

public class WizardController : WizardBehaviour
{
	// What the camera follows and every enemy targets.
	public static WizardController instance;

	// Set by WizardLife when health runs out; the camera stops while it is set.
	public bool dead;

	void Awake()
	{
		instance = this;
	}
}
