using UnityEngine;

public class WizardLife : WizardBehaviour
{
	// Seconds after a hit during which further hits are ignored, so a touch does not drain all
	// health in a few steps.
	public float hitDelay = 1.0f;

	private float m_nextHit = 0.0f;

	/// <summary>
	/// Takes one point of health. At none the wizard dies: deaths go up, health is restored, the
	/// data is saved and the level starts again.
	/// </summary>
	public void ApplyDamage()
	{
		WizardController wizard = GetComponent<WizardController>();
		if(PixelData.paused || wizard.dead || Time.time < m_nextHit) { return; }
		m_nextHit = Time.time + hitDelay;
		PixelData.wizardHealth--;
		if(PixelData.wizardHealth <= 0)
		{
			wizard.dead = true;
			PixelData.deaths++;
			PixelData.wizardHealth = PixelData.startingHealth;
			PixelData.Save();
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}
