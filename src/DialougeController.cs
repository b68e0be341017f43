/*
 * Picks a localization language from the system language and loads the bubble's text for key at
 * start. When a Player-tagged collider enters the trigger, the bubble sprite and text fade in, and
 * when it leaves they fade out. FadeUp and FadeDown stop the opposite coroutine before starting
 * their own, so only one fade runs at a time.
 */
using UnityEngine;
using System.Collections;
using SmartLocalization;
using UnityEngine.UI;

public class DialougeController : MonoBehaviour 
{
	public GameObject speechBubble;
	public SpriteRenderer speechBubbleSprite;
	public Text speechBubbleText;
	public string key;

    [Range(0.0f, 0.1f)]
    public float fadeSpeed;

	void Start ()
	{
		LanguageManager languageManager = LanguageManager.Instance;
		
		// Sets the language based on the current system language.
		switch(Application.systemLanguage)
		{
		case SystemLanguage.French:
			languageManager.ChangeLanguage("fr");
			break;
		case SystemLanguage.Dutch:
			languageManager.ChangeLanguage("nl");
			break;
		case SystemLanguage.Italian:
			languageManager.ChangeLanguage("it");
			break;
		// Any system language other than French, Dutch or Italian falls back to English.
		default:
			languageManager.ChangeLanguage("en");
			break;
		}
		
		// Sets different texts for different languages
		speechBubbleText.text = languageManager.GetTextValue(key);
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.gameObject.CompareTag("Player"))
		{
            FadeUp();
		}
	}

	void OnTriggerExit2D(Collider2D coll)
	{
		if (coll.gameObject.CompareTag("Player")) 
		{
            FadeDown();
		}
	}

	void FadeUp()
	{
        // Stopping a coroutine by its string name works here because both fades are also started
        // by string name.
        StopCoroutine("FadeOut");
        StartCoroutine("FadeIn");
    }

    void FadeDown ()
	{
        StopCoroutine("FadeIn");
        StartCoroutine("FadeOut");
    }

    IEnumerator FadeIn()
    {
        // Each step adds fadeSpeed roughly every 0.01 seconds, so a fadeSpeed of 0.05 takes about
        // 20 steps from alpha 0; a fadeSpeed of zero never leaves the loop. Each step also resets
        // the sprite to white and the text to black.
        while (speechBubbleSprite.color.a <= 1.0f)
        {
            speechBubbleSprite.color = new Color(1f, 1f, 1f, speechBubbleSprite.color.a + fadeSpeed);
            speechBubbleText.color = new Color(0f, 0f, 0f, speechBubbleText.color.a + fadeSpeed);
            yield return new WaitForSeconds(0.01f);
        }
    }

    IEnumerator FadeOut()
    {
        while (speechBubbleSprite.color.a >= 0.0f)
        {
            speechBubbleSprite.color = new Color(1f, 1f, 1f, speechBubbleSprite.color.a - fadeSpeed);
            speechBubbleText.color = new Color(0f, 0f, 0f, speechBubbleText.color.a - fadeSpeed);
            yield return new WaitForSeconds(0.01f);
        }
    }
}
