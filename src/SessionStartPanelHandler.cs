/*
 * Each frame this reloads saved data, shows the session-start panel until a session starts, and
 * labels the game button by whether the player has played.
 */
using UnityEngine;

public class SessionStartPanelHandler : WizardBehaviour {

	// Things that need references
	public UITweener sessionStartTween;
	public UILabel newGameLabel;

	void Update () {
	
		PixelData.LoadData();

		if (PixelData.sessionStarted == false) {
			sessionStartTween.PlayForward();
		} else {
			sessionStartTween.PlayReverse();
		}

        if (PixelData.hasPlayed == true)
        {
			newGameLabel.text = "Continue";
		}
		else
		{
			newGameLabel.text = "New Game";
		}
	}

	public void GameButton() {
		PixelData.sessionStarted = true;
		PixelData.NewGame();
		
        // hasPlayed is read after NewGame runs, and it picks the first level or the town.
        if (PixelData.hasPlayed == false)
        {
			Application.LoadLevel("W01L01");
		}
		else
		{
			Application.LoadLevel("Town");
		}
	}

	public void CreditsButton() {
		Application.LoadLevel("Credits");
	}
}
