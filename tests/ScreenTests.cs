/*
 * Loads the scene that holds each screen, calls the public methods its buttons would call, then
 * reads labels, tween directions, panel alpha, Application.loadedLevel, PixelData and PlayerPrefs.
 * The asserts use these scene indices: 0 Splash, 1 Title, 2 W01L01, 4 the shop and 5 the credits.
 * A call is often followed by one Engine.Step before its result is read.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 1 to 21: the screens, buttons and services, each from the scene that holds it.
/// </summary>
public class ScreenTests : GameTest
{
	[Fact]
	public void SplashMovesOnToTitleAfterItsDelay()
	{
		// The move to Title must come between 1.8 s and 2.1 s.
		Load("Splash");
		Engine.Run(1.8f);
		Assert.Equal(0, Application.loadedLevel);
		Engine.Run(0.3f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void TitleLabelAndTweenFollowTheSaveAndSession()
	{
		// With an empty save the label reads New Game and the tween plays forward. After a save
		// and a started session, one step flips both.
		Load("Title");
		UITweener tween = Find<UITweener>("SessionStartPanel");
		Assert.Equal("New Game", Find<UILabel>("NewGameLabel").text);
		Assert.Equal(AnimationOrTween.Direction.Forward, tween.direction);
		Assert.True(tween.tweenFactor > 0);
		PixelData.Save();
		PixelData.sessionStarted = true;
		Engine.Step();
		Assert.Equal("Continue", Find<UILabel>("NewGameLabel").text);
		Assert.Equal(AnimationOrTween.Direction.Reverse, tween.direction);
	}

	[Fact]
	public void GameButtonStartsANewGameOrContinuesInTown()
	{
		// Without a save, the button starts a new game at level 2 and clears the 9 coins. Once
		// saved, it continues at level 3 and keeps them.
		PixelData.coins = 9;
		Load("Title");
		Find<SessionStartPanelHandler>("SessionStartPanel").GameButton();
		Engine.Step();
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(PixelData.sessionStarted);
		Assert.Equal(0, PixelData.coins);
		PixelData.coins = 9;
		PixelData.Save();
		Load("Title");
		Find<SessionStartPanelHandler>("SessionStartPanel").GameButton();
		Engine.Step();
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(9, PixelData.coins);
	}

	[Fact]
	public void CreditsScrollAndGoBack()
	{
		Load("Title");
		Find<SessionStartPanelHandler>("SessionStartPanel").CreditsButton();
		Engine.Step();
		Engine.Run(1);
		Assert.Equal(5, Application.loadedLevel);
		Assert.Equal(1f, Find<Transform>("Credits").position.y, 0.05f);
		Find<CreditsPanelHandler>("CreditsPanel").Back();
		Engine.Step();
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void HudShowsSavedValuesAndFollowsChanges()
	{
		// Coins are saved as 7 and then zeroed in memory, so a label of 7 shows that the scene
		// reads the save. A deaths change in memory shows after one step.
		PixelData.coins = 7;
		PixelData.Save();
		PixelData.coins = 0;
		Load("W01L01");
		Assert.Equal("7", Find<UILabel>("CoinsLabel").text);
		Assert.Equal("3", Find<UILabel>("HealthLabel").text);
		PixelData.deaths = 2;
		Engine.Step();
		Assert.Equal("2", Find<UILabel>("DeathsLabel").text);
	}

	[Fact]
	public void CameraFollowsTheWizardOrItsTargetAndQuitSaves()
	{
		Load("W01L01");
		CameraController camera = CameraController.Instance;
		// After 3 s the camera is near y 1.25. With the sign as target it moves to x 3. After the
		// reset it holds there while the wizard is dead, then returns to x 0.
		Engine.Run(3);
		Assert.Equal(1.25f, camera.transform.position.y, 0.05f);
		Transform sign = Find<Transform>("Sign");
		camera.SetTarget(sign);
		Engine.Run(3);
		Assert.Equal(3f, camera.transform.position.x, 0.05f);
		camera.ResetTarget();
		WizardController.instance.dead = true;
		Engine.Run(1);
		Assert.Equal(3f, camera.transform.position.x, 0.05f);
		WizardController.instance.dead = false;
		Engine.Run(3);
		Assert.Equal(0f, camera.transform.position.x, 0.05f);
		PixelData.coins = 4;
		// Quit must write coins and hasPlayed to PlayerPrefs.
		Application.Quit();
		Assert.Equal(4, PlayerPrefs.GetInt("coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("hasPlayed"));
	}

	[Fact]
	public void ResumeEndsAPauseAndTheControlsShowAgain()
	{
		Load("W01L01");
		// Pausing hides the control panel at the next step; Resume unpauses and shows it again.
		PixelData.paused = true;
		Engine.Step();
		Assert.Equal(0, Find<UIPanel>("ControlPanel").alpha);
		Find<PausePanelHandler>("PausePanel").Resume();
		Engine.Step();
		Assert.False(PixelData.paused);
		Assert.Equal(1, Find<UIPanel>("ControlPanel").alpha);
	}

	[Fact]
	public void MuteTogglesSoundAndTheButtonShowsDisabled()
	{
		Load("W01L01");
		PausePanelHandler pause = Find<PausePanelHandler>("PausePanel");
		// The first call mutes: the button shows Disabled, the label takes its disabled colour,
		// and a hurt enemy prints no sound. The second call unmutes.
		pause.MuteAudio();
		Engine.Step();
		Assert.Equal(UIButtonColor.State.Disabled, pause.muteAudioButton.state);
		Assert.Equal(pause.muteAudioButton.disabledColor, pause.muteAudioLabel.color);
		Assert.DoesNotContain("Sound", Output(() => Find<EnemyController>("Slime").ApplyDamage(1)));
		pause.MuteAudio();
		Engine.Step();
		Assert.False(PixelData.muteAudio);
		Assert.Equal(UIButtonColor.State.Normal, pause.muteAudioButton.state);
	}

	[Fact]
	public void ChangeButtonsSwitchesToTabletAndIsRemembered()
	{
		Load("W01L01");
		Assert.Equal(1, Find<Transform>("JumpButton").localScale.x);
		// After both calls the control panel and the jump button are at half scale, and a reload
		// keeps that scale.
		Find<PausePanelHandler>("PausePanel").ChangeButtons();
		Find<ButtonScaling>("JumpButton").ChangeButtons();
		Assert.Equal(0.5f, Find<Transform>("ControlPanel").localScale.x);
		Assert.Equal(0.5f, Find<Transform>("JumpButton").localScale.x);
		Load("W01L01");
		Assert.Equal(0.5f, Find<Transform>("JumpButton").localScale.x);
		Assert.Equal(0.5f, Find<Transform>("ControlPanel").localScale.x);
	}

	[Fact]
	public void PausePanelLoadsTheFirstRequestedSceneAfterItsTween()
	{
		Load("W01L01");
		PausePanelHandler pause = Find<PausePanelHandler>("PausePanel");
		// Two requests come in a row. The level is still 2 at 0.9 s and is the shop by 1.1 s, so
		// the first request wins, and 2 is saved as levelBeforeShop.
		pause.LoadStore();
		pause.LoadTown();
		Engine.Run(0.9f);
		Assert.Equal(2, Application.loadedLevel);
		Engine.Run(0.2f);
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(2, PlayerPrefs.GetInt("levelBeforeShop"));
	}

	[Fact]
	public void ShopBuysAWizardAndTheLabelsFollow()
	{
		// Wizard 2 costs 5, so 12 coins leave 7. Its label turns from Buy to Select, and
		// selectedWizard becomes 1.
		PixelData.coins = 12;
		Load("Shop");
		Assert.Equal("Select", Find<UILabel>("WizardLabel1").text);
		Assert.Equal("Buy", Find<UILabel>("WizardLabel2").text);
		Find<ShopHandler>("Shop").BuyWizard2();
		Engine.Step();
		Assert.Equal("Select", Find<UILabel>("WizardLabel2").text);
		Assert.Equal("7", Find<UILabel>("CoinLabel").text);
		Assert.Equal(1, PixelData.selectedWizard);
	}

	[Fact]
	public void ShopShowsTheCentredWizardsText()
	{
		Load("Shop");
		Assert.Equal("The first wizard. He comes with every new game.", Find<UILabel>("InfoLabel").text);
		Find<UICenterOnChild>("WizardList").CenterOn(Find<Transform>("Wizard2"));
		Engine.Step();
		Assert.Equal("The second wizard. He is bought in the shop.", Find<UILabel>("InfoLabel").text);
	}

	[Fact]
	public void ReturnToTownSavesAndGoesBack()
	{
		Load("W01L01");
		// Waiting 1.1 s lets the shop load. The 5 coins buy wizard 2 exactly, and after
		// ReturnToTown, LoadData finds both saved, with the level back at 2.
		Find<PausePanelHandler>("PausePanel").LoadStore();
		Engine.Run(1.1f);
		PixelData.coins = 5;
		Find<ShopHandler>("Shop").BuyWizard2();
		Find<ShopHandler>("Shop").ReturnToTown();
		Engine.Step();
		Assert.Equal(2, Application.loadedLevel);
		PixelData.LoadData();
		Assert.Equal(0, PixelData.coins);
		Assert.True(PixelData.LoadWizards()[1]);
	}

	[Fact]
	public void CoinPacksAreRefusedByTheStore()
	{
		Load("Shop");
		ShopHandler shop = Find<ShopHandler>("Shop");
		// Each pack prints its product id and a refusal; the refusals are counted by splitting on
		// the phrase. No coins arrive.
		string output = Output(() => { shop.BuyCoinPack1(); shop.BuyCoinPack2(); shop.BuyCoinPack3(); });
		Assert.Contains("pwcp1000\n", output);
		Assert.Contains("pwcp5000\n", output);
		Assert.Contains("pwcp10000\n", output);
		Assert.Equal(3, output.Split("Purchase refused").Length - 1);
		Engine.Step();
		Assert.Equal(0, PixelData.coins);
		Assert.Equal(0, PlayerPrefs.GetInt("payingUser"));
	}

	[Fact]
	public void ShopLogsScreensAndPurchases()
	{
		Load("Shop");
		GoogleAnalyticsV3 tracker = Find<GoogleAnalyticsV3>("GAv3");
		// The load logs two screens. LogPurchaseToGoogle adds hits 2 and 3, and LogPurchase(2)
		// adds hit 4.
		Assert.Equal(new[] { "Screen Shop Loaded", "Screen Entered Shop" }, tracker.hits);
		ShopHandler.LogPurchaseToGoogle(new TransactionHitBuilder().SetTransactionID("T1"));
		ShopGoogleAnalytics.LogPurchase(2);
		Assert.Equal("Transaction T1", tracker.hits[2]);
		Assert.StartsWith("Screen T1| InstallDate | No Data|", tracker.hits[3]);
		Assert.Equal("Screen Coin Pack 2 purchased", tracker.hits[4]);
	}

	[Fact]
	public void TitleCachesAdsAndShowsItsInterstitialWithoutPausing()
	{
		// Load is not used here, so that the second step, where the ads are cached and Startup is
		// shown, runs inside Output.
		Application.LoadLevel("Title");
		Engine.Step();
		string output = Output(Engine.Step);
		Assert.Contains("Ad cached: GameOver", output);
		Assert.Contains("Ad cached: HomeScreen", output);
		Assert.Contains("Ad cached: IAPStore", output);
		Assert.Contains("Ad shown: Startup", output);
		Assert.False(PixelData.paused);
		Load("W01L01");
		Assert.Contains("More Apps shown: Default", Output(Find<PausePanelHandler>("PausePanel").ChartboostMoreApps));
	}

	[Fact]
	public void WebPlayerPanelAndShopUiFollowTheWebPlayer()
	{
		Load("Title");
		// Off the web player, the panel is hidden, the app-store button is disabled and ShopUI
		// exists. On it, the panel shows, the store buttons work and ShopUI is gone.
		Assert.Equal(0, Find<UIPanel>("WebPlayerPanel").alpha);
		Assert.False(Find<UIButton>("AppStoreButton").enabled);
		Load("Shop");
		Assert.NotNull(GameObject.Find("ShopUI"));
		Application.isWebPlayer = true;
		Load("Title");
		Assert.Equal(1, Find<UIPanel>("WebPlayerPanel").alpha);
		Assert.True(Find<UIButton>("GooglePlayButton").enabled);
		Assert.Contains("OpenURL http://apple.com", Output(Find<WebPlayerPanelHandler>("WebPlayerPanel").AppStore));
		Load("Shop");
		Assert.Null(GameObject.Find("ShopUI"));
	}

	[Fact]
	public void DialogueShowsOneBubbleOrModalAtATime()
	{
		Load("W01L01");
		Dialogue dialogue = Dialogue.Instance;
		// The modal starts reversed and stays reversed while a bubble shows. With a second
		// argument, the bubble shows Hello wizard! instead of the first argument. After Hide, the
		// modal opens.
		Assert.Equal(AnimationOrTween.Direction.Reverse, dialogue.modalTween.direction);
		dialogue.Show("Hi", null);
		dialogue.ShowModal();
		Assert.Equal("Hi", dialogue.speechbubbleLabel.text);
		Assert.Equal(AnimationOrTween.Direction.Forward, dialogue.speechbubbleTween.direction);
		Assert.Equal(AnimationOrTween.Direction.Reverse, dialogue.modalTween.direction);
		dialogue.Hide();
		dialogue.Show("Hi", "Hello");
		Assert.Equal("Hello wizard!", dialogue.speechbubbleLabel.text);
		dialogue.Hide();
		Assert.Equal(AnimationOrTween.Direction.Reverse, dialogue.speechbubbleTween.direction);
		dialogue.ShowModal();
		Assert.Equal(AnimationOrTween.Direction.Forward, dialogue.modalTween.direction);
		Assert.NotNull(dialogue.speechbubbleLocalize);
	}

	[Fact]
	public void SignShowsItsTextAndFadesAsTheWizardComesAndGoes()
	{
		CultureInfo.CurrentUICulture = new CultureInfo("en-GB");
		Load("W01L01");
		DialougeController sign = Find<DialougeController>("Sign");
		Assert.Equal("Jump over the slimes!", sign.speechBubbleText.text);
		WizardController.instance.transform.position = new Vector3(3, 0, 0);
		// With the wizard at x 3, the bubble passes alpha 0.5 within 0.5 s. At -5 it drops below 0
		// within 0.6 s.
		Engine.Run(0.5f);
		Assert.True(sign.speechBubbleSprite.color.a > 0.5f);
		WizardController.instance.transform.position = new Vector3(-5, 0, 0);
		Engine.Run(0.6f);
		Assert.True(sign.speechBubbleSprite.color.a < 0);
	}

	[Fact]
	public void MusicKeepsOneObjectAcrossLoads()
	{
		Load("Title");
		Load("Title");
		Load("W01L01");
		Assert.Equal(1, Count("Music"));
		Assert.NotNull(GameObject.Find("Music"));
	}

	[Fact]
	public void PoolSetupMakesInactiveCopiesWhenTheSceneWakes()
	{
		Load("W01L01");
		Assert.Equal(3, Count("Spell(Clone)"));
		// The three copies exist, but Find skips them because the stub's Find returns only running
		// objects, which excludes inactive ones.
		Assert.Null(GameObject.Find("Spell(Clone)"));
	}
}
