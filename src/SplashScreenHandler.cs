/*
 * Waits for any level load to finish, then endDelay seconds, then loads destination.
 */
using UnityEngine;
using System.Collections;

public class SplashScreenHandler : WizardBehaviour {

	public float endDelay;
	public string destination;

	IEnumerator Start () {
		while (Application.isLoadingLevel) {
			yield return null;
			}

			yield return new WaitForSeconds(endDelay);

			Application.LoadLevel(destination);
	}
}
