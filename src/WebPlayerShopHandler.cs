/*
 * Disables this object in the web player and keeps it active elsewhere.
 */
using UnityEngine;

public class WebPlayerShopHandler : WizardBehaviour {
	
	void Start () {
		gameObject.SetActive(!Application.isWebPlayer);
	}
	
}
