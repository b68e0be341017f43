/*
 * Sets PixelData statics and PlayerPrefs directly, loads scenes, then checks the save, the
 * wizard's health, the shop's coins and the ads shown. Ads subscribes a recorder only around one
 * Load, so each call reports just its own scene's locations.
 */
using System.Collections.Generic;
using System.Globalization;
using ChartboostSDK;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on: the save, the wizard's hits, the shop's purchases, the ads, an
/// enemy's hits while paused and the signs' language.
/// </summary>
public class RuleTests : GameTest
{
	[Fact]
	public void SaveThenLoadDataRestoresTheGameAndItsWizards()
	{
		// A fresh save owns only the first of eight wizards.
		Assert.Equal(new[] { true, false, false, false, false, false, false, false }, PixelData.LoadWizards());
		PixelData.coins = 11;
		PixelData.deaths = 4;
		PixelData.wizardHealth = 2;
		PixelData.selectedWizard = 3;
		PixelData.SaveWizards(new List<bool> { true, false, false, true, false, false, false, true });
		PixelData.Save();
		PixelData.coins = PixelData.deaths = PixelData.wizardHealth = PixelData.selectedWizard = 0;
		// hasPlayed is cleared so that the assert below shows LoadData takes it back from the
		// save.
		PixelData.hasPlayed = false;
		PixelData.LoadData();
		Assert.True(PixelData.hasPlayed);
		Assert.Equal(new[] { 11, 4, 2, 3 }, new[] { PixelData.coins, PixelData.deaths, PixelData.wizardHealth, PixelData.selectedWizard });
		Assert.Equal(new[] { true, false, false, true, false, false, false, true }, PixelData.LoadWizards());
	}

	[Fact]
	public void WizardHitsAreIgnoredTooSoonWhilePausedOrDead()
	{
		Load("W01L01");
		// Removing the slime keeps it from hitting the wizard during the wait.
		Object.Destroy(GameObject.Find("Slime"));
		WizardLife life = Find<WizardLife>("Wizard");
		// The second hit comes too soon and is ignored, so health goes from 3 to 2 only. After
		// hitDelay plus 0.1 s, pause and death still block hits, and the last hit takes health
		// from 2 to 1.
		life.ApplyDamage();
		life.ApplyDamage();
		Assert.Equal(2, PixelData.wizardHealth);
		Engine.Run(life.hitDelay + 0.1f);
		PixelData.paused = true;
		life.ApplyDamage();
		Assert.Equal(2, PixelData.wizardHealth);
		PixelData.paused = false;
		WizardController.instance.dead = true;
		life.ApplyDamage();
		Assert.Equal(2, PixelData.wizardHealth);
		WizardController.instance.dead = false;
		life.ApplyDamage();
		Assert.Equal(1, PixelData.wizardHealth);
	}

	[Fact]
	public void BuyWizardRefusesWhenShortBuysWithExactlyEnoughAndSelectsOwned()
	{
		// Wizard 3 costs 10: 9 coins buy nothing, and exactly 10 leave 0. The default of 2 in
		// GetInt means the 0 must have been written by BuyWizard1.
		PixelData.coins = 9;
		Load("Shop");
		ShopHandler shop = Find<ShopHandler>("Shop");
		shop.BuyWizard3();
		Assert.False(shop.acquiredWizard[2]);
		Assert.Equal(9, PixelData.coins);
		PixelData.coins = 10;
		shop.BuyWizard3();
		Assert.True(shop.acquiredWizard[2]);
		Assert.Equal(0, PixelData.coins);
		shop.BuyWizard1();
		Assert.Equal(0, PixelData.selectedWizard);
		Assert.Equal(0, PlayerPrefs.GetInt("selectedWizard", 2));
	}

	// The locations shown when the scene starts, and whether the game is paused then.
	static string Ads(string scene, int deaths, int payingUser = 0)
	{
		List<CBLocation> shown = new List<CBLocation>();
		// Kept in a variable so that the same delegate can be removed after the load.
		System.Action<CBLocation> record = l => shown.Add(l);
		PlayerPrefs.SetInt("payingUser", payingUser);
		PixelData.deaths = deaths;
		PixelData.paused = false;
		Chartboost.didDisplayInterstitial += record;
		Load(scene);
		Chartboost.didDisplayInterstitial -= record;
		return string.Join(" ", shown) + (PixelData.paused ? " paused" : "");
	}

	[Fact]
	public void AdsShowToUnpaidPlayersAfterFifteenDeathsAndPauseOutsideStoreAndTitle()
	{
		// Title shows Startup with no deaths, but a paying user sees nothing. Shop and Town need
		// more than 15 deaths, only Town pauses, and W01L01 shows nothing.
		Assert.Equal("Startup", Ads("Title", 0));
		Assert.Equal("", Ads("Title", 16, 1));
		Assert.Equal("", Ads("Shop", 15));
		Assert.Equal("IAPStore", Ads("Shop", 16));
		Assert.Equal("", Ads("Town", 15));
		Assert.Equal("MainMenu paused", Ads("Town", 16));
		Assert.Equal("", Ads("W01L01", 16));
	}

	[Fact]
	public void EnemyIgnoresHitsWhilePaused()
	{
		Load("W01L01");
		EnemyController slime = Find<EnemyController>("Slime");
		PixelData.paused = true;
		slime.ApplyDamage(5);
		Engine.Step();
		Assert.Equal(2, slime.health);
		Assert.False(slime.takenDamage);
	}

	[Theory]
	[InlineData("fr-FR", "Sautez par-dessus les slimes !")]
	[InlineData("nl-NL", "Spring over de slijmpjes!")]
	[InlineData("it-IT", "Salta sopra gli slime!")]
	[InlineData("de-DE", "Jump over the slimes!")]
	public void SignTakesTheSystemLanguage(string culture, string text)
	{
		// Set before Load, since the text is read right after loading. The de-DE row expects the
		// English text.
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		Load("W01L01");
		Assert.Equal(text, Find<DialougeController>("Sign").speechBubbleText.text);
	}
}
