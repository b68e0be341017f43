/*
 * Shows the store-link panel only in the web player. Elsewhere the panel is made transparent and
 * its child buttons are disabled.
 */
using UnityEngine;

public class WebPlayerPanelHandler : WizardBehaviour {

	// Use this for initialization
	void Start () {
		if(!Application.isWebPlayer) {
			GetComponent<UIPanel>().alpha = 0;
			UIButton[] buttons = GetComponentsInChildren<UIButton>();
			foreach(UIButton button in buttons) {
				button.enabled = false;
			}
		} else {
			GetComponent<UIPanel>().alpha = 1;
		}
	}
	
	public void AppStore () {
		Application.OpenURL("http://apple.com");
	}
	
	public void GooglePlay() {
		Application.OpenURL("http://google.com/");
	}
}
