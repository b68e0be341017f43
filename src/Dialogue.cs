/*
 * Shows a speech bubble with localized or literal text, or a modal, by fading tweens in. Awake
 * registers the latest instance as the static Instance and fades both out.
 */
using UnityEngine;

public class Dialogue : WizardBehaviour {

    public static Dialogue Instance;

	public TweenAlpha speechbubbleTween;
	public UILabel speechbubbleLabel;

	public TweenAlpha modalTween;

	UILocalize m_speechbubbleLocalize;
	public UILocalize speechbubbleLocalize
	{
		get
		{
			if(m_speechbubbleLocalize == null)
			{
				m_speechbubbleLocalize = speechbubbleLabel.GetComponent<UILocalize>();
			}
			return m_speechbubbleLocalize;
		}
	}

	/// <summary>
	/// Show and ShowModal set this and only Hide clears it, so a second Show is ignored until Hide
	/// runs.
	/// </summary>
	bool active = false;

    void Awake()
    {
        Instance = this;

        Hide();
    }

	void Start () {
	
	}
	
	void Update () {
	
	}

	public void Show(string text, string key) {
		if(active) return;

		if(!string.IsNullOrEmpty(key)) {
			speechbubbleLabel.text = Localization.Get(key);
		} else {
			speechbubbleLabel.text = text;
		}

		speechbubbleTween.PlayForward();
		active = true;
	}

	public void ShowModal() {
		if(active) return;

		modalTween.PlayForward();
		active = true;
	}

	public void Hide() {
		speechbubbleTween.PlayReverse();
		modalTween.PlayReverse();
		active = false;
	}
}
