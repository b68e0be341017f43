using UnityEngine;

public class CreditsPanelHandler : WizardBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Back button handler that returns to the Title scene.
	/// </summary>
	public void Back() {
		Application.LoadLevel("Title");
	}
}
