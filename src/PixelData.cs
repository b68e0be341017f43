using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's state. The flags last for this run only; the rest is saved in PlayerPrefs.
/// </summary>
public static class PixelData
{
	public const int startingHealth = 3;
	public const int wizardCount = 8;

	public static bool paused;
	public static bool muteAudio;
	public static bool sessionStarted;

	public static bool hasPlayed;
	public static int coins;
	public static int deaths;
	public static int wizardHealth = startingHealth;
	public static int selectedWizard;

	public static void LoadData()
	{
		hasPlayed = PlayerPrefs.GetInt("hasPlayed", 0) == 1;
		coins = PlayerPrefs.GetInt("coins", 0);
		deaths = PlayerPrefs.GetInt("deaths", 0);
		wizardHealth = PlayerPrefs.GetInt("wizardHealth", startingHealth);
		selectedWizard = PlayerPrefs.GetInt("selectedWizard", 0);
	}

	/// <summary>
	/// A saved game is one that has been played, so the title says Continue after it.
	/// </summary>
	public static void Save()
	{
		hasPlayed = true;
		PlayerPrefs.SetInt("hasPlayed", 1);
		PlayerPrefs.SetInt("coins", coins);
		PlayerPrefs.SetInt("deaths", deaths);
		PlayerPrefs.SetInt("wizardHealth", wizardHealth);
		PlayerPrefs.SetInt("selectedWizard", selectedWizard);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// With no saved game sets a fresh one and leaves hasPlayed false; a saved game is kept.
	/// </summary>
	public static void NewGame()
	{
		LoadData();
		if(hasPlayed) { return; }
		coins = 0;
		deaths = 0;
		wizardHealth = startingHealth;
		selectedWizard = 0;
	}

	/// <summary>
	/// Which of the shop's wizards are owned; the first one is owned on a fresh game.
	/// </summary>
	public static List<bool> LoadWizards()
	{
		List<bool> owned = new List<bool>();
		for(int i = 0; i < wizardCount; i++)
		{
			owned.Add(PlayerPrefs.GetInt("wizard" + i, i == 0 ? 1 : 0) == 1);
		}
		return owned;
	}

	public static void SaveWizards(List<bool> owned)
	{
		for(int i = 0; i < owned.Count; i++)
		{
			PlayerPrefs.SetInt("wizard" + i, owned[i] ? 1 : 0);
		}
	}

	public static void SetWizard(int wizard)
	{
		selectedWizard = wizard;
		PlayerPrefs.SetInt("selectedWizard", wizard);
		PlayerPrefs.Save();
	}
}
