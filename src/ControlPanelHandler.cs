using UnityEngine;

public class ControlPanelHandler : MonoBehaviour {

	private UIPanel thisPanel;
	
	void Start () {
		thisPanel = GetComponent<UIPanel>();
	}
	
	// Update is called once per frame
	void Update () {
		// Hides the controls by alpha only while paused; the panel stays active throughout.
		if (PixelData.paused == true) {
			thisPanel.alpha = 0;
		} else {
			thisPanel.alpha = 1;
		}
	}
}
