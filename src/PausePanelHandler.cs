/*
 * Drives the pause menu: resuming, muting, switching between tablet and phone control scale, and
 * tweening out before loading the shop or town. LoadStore and LoadTown store the target scene and
 * schedule LoadLevel after the tween's duration, and LoadStore also saves the current level index
 * so the shop can return to it.
 */
using UnityEngine;

public class PausePanelHandler : WizardBehaviour {

	public UIButton muteAudioButton;
	public UILabel muteAudioLabel;

	public TweenPosition pausePanelTweenPos;
	public TweenPosition controlPanelTweenPos;

	public GameObject contPanel;

	public Vector3 tabletSize = new Vector3(0.5f, 0.5f, 0.5f);
	public Vector3 phoneSize = new Vector3(1f, 1f, 1f);
	
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("tablet", 0) == 1) {
			contPanel.transform.localScale = tabletSize;
		} else {
			contPanel.transform.localScale = phoneSize;
		}
		// Toggling the panel off and on makes its OnDisable and OnEnable run again after the new
		// scale is set.
		contPanel.SetActive(false);	
		contPanel.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		// This runs each frame, so the button follows the shared mute flag.
		if (PixelData.muteAudio) {
			muteAudioButton.SetState(UIButtonColor.State.Disabled, false);
			muteAudioLabel.color = muteAudioButton.disabledColor;
		} else {
			muteAudioButton.SetState(UIButtonColor.State.Normal, false);
			muteAudioLabel.color = muteAudioButton.defaultColor;
		}
	}

	public void Resume() {
		PixelData.paused = false;
	}

	public void MuteAudio() {
		PixelData.muteAudio = !PixelData.muteAudio;
	}

	public void ChartboostMoreApps() {
		ChartboostSDK.Chartboost.showMoreApps(ChartboostSDK.CBLocation.Default);
	}

    public void LoadStore()
    {
		PlayerPrefs.SetInt("levelBeforeShop", Application.loadedLevel);
		pausePanelTweenPos.PlayReverse();
		if(canEditName) {
			levelToLoadName = "Shop";
		}
		// Clearing canEditName keeps the first scene chosen, so a later LoadStore or LoadTown
		// before LoadLevel runs can't overwrite it.
		canEditName = false;
		Invoke("LoadLevel", pausePanelTweenPos.duration);
    }

	public void ChangeButtons() {
		if(PlayerPrefs.GetInt("tablet", 0) == 0) {
			contPanel.transform.localScale = tabletSize;
			contPanel.SetActive(false);
			PlayerPrefs.SetInt("tablet", 1);
			contPanel.SetActive(true);
		} else {
			contPanel.transform.localScale = phoneSize;
			contPanel.SetActive(false);
			PlayerPrefs.SetInt("tablet", 0);
			contPanel.SetActive(true);
		}
	}
	public void LoadTown() {
		pausePanelTweenPos.PlayReverse();
		if(canEditName) {
			levelToLoadName = "Town";
		}
		canEditName = false;
		Invoke("LoadLevel", pausePanelTweenPos.duration);
	}

	private string levelToLoadName;

	private bool canEditName = true;
	/// <summary>
	/// Returns early when no scene is stored, so an extra queued call after a load does nothing.
	/// </summary>
	private void LoadLevel() {
		if(string.IsNullOrEmpty(levelToLoadName)) return;
		Application.LoadLevel(levelToLoadName);
		canEditName = true;
		levelToLoadName = string.Empty;
		PixelData.paused = false;
	}
}
