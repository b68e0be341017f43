/*
 * Builds the game's scenes in code, one builder per scene, run when the engine loads that scene.
 * The order they are registered in fixes their build indices: Splash 0, Title 1, W01L01 2, Town 3,
 * Shop 4, Credits 5. The builders share helpers that make the ground, the wizard, the enemies and
 * the inactive prefabs. Program finds objects by the names given here, so renaming one breaks its
 * lookups.
 */
using UnityEngine;

/// <summary>
/// The game's scenes, built in code from the real scripts with the objects and inspector values
/// they look up; art is blank. Prefabs are kept inactive.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Enemies' groundLayers mask selects this layer: 1 &lt;&lt; 8 = 256.
	/// </summary>
	public const int groundLayer = 8;

	/// <summary>
	/// The order of these calls sets each scene's index: Program loads index 0, Splash, and
	/// WizardLife reloads by Application.loadedLevel.
	/// </summary>
	public static void Register()
	{
		Engine.AddScene("Splash", Splash);
		Engine.AddScene("Title", Title);
		Engine.AddScene("W01L01", () => Level(false));
		Engine.AddScene("Town", () => Level(true));
		Engine.AddScene("Shop", Shop);
		Engine.AddScene("Credits", Credits);
	}

	public static T Add<T>(string name, float x = 0, float y = 0, Transform parent = null) where T : Component
	{
		// Each call makes a new object holding one component and returns that component, so
		// callers reach the object through gameObject.
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		o.transform.parent = parent;
		return o.AddComponent<T>();
	}

	public static GameObject Prefab<T>(string name) where T : Component
	{
		GameObject prefab = Add<T>(name).gameObject;
		// Deactivated right after creation, so the prefab serves only as a template to copy.
		prefab.SetActive(false);
		return prefab;
	}

	public static BoxCollider2D Box(string name, float x, float y, float width, float height)
	{
		BoxCollider2D box = Add<BoxCollider2D>(name, x, y);
		box.size = new Vector2(width, height);
		// Ground boxes stay on groundLayer so enemies' masked overlap checks find them. They are
		// not triggers, so the wizard's solid collider raises no trigger messages with them.
		box.gameObject.layer = groundLayer;
		return box;
	}

	/// <summary>
	/// A floor from -10 to 10 with its top at -0.5 and a wall at each end.
	/// </summary>
	public static void Ground()
	{
		// The floor spans x -10.5 to 10.5 and y -1.5 to -0.5. Each wall is a 1 by 1 box at y 0.
		Box("Floor", 0, -1, 21, 1);
		Box("WallLeft", -10, 0, 1, 1);
		Box("WallRight", 10, 0, 1, 1);
	}

	public static GameObject Wizard(float x)
	{
		GameObject wizard = Add<WizardController>("Wizard", x).gameObject;
		// Door and EnemyProjectile check for this tag before acting.
		wizard.tag = "Player";
		wizard.AddComponent<WizardLife>();
		// This is a solid 1 by 1 box. Trigger messages need one trigger in the pair, so they come
		// from overlapping enemy, sign, shot or door triggers.
		wizard.AddComponent<BoxCollider2D>();
		return wizard;
	}

	/// <summary>
	/// A one-unit enemy whose trigger hurts the wizard; its ground layers and shot are set as the
	/// inspector sets them.
	/// </summary>
	public static T Enemy<T>(float x, float y = 0) where T : EnemyController
	{
		// SlimeController becomes Slime, the name Program finds.
		T enemy = Add<T>(typeof(T).Name.Replace("Controller", ""), x, y);
		enemy.gameObject.AddComponent<SpriteRenderer>();
		enemy.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
		enemy.health = 2;
		enemy.maxSpeed = 2;
		enemy.coinsToDrop = 5;
		// Each enemy gets its own coin and particle prefabs. One particles prefab serves both hits
		// and death.
		enemy.coinPrefab = Prefab<Rigidbody2D>("Coin");
		enemy.particlesOnHitPrefab = enemy.particlesPrefab = Prefab<ParticleSystem>("Particles");
		enemy.particlesOnHit = enemy.particlesOnDeath = true;
		// GetFields lists public fields, inherited ones included, so only enemy types that have
		// groundLayers or projectile get them set.
		foreach(System.Reflection.FieldInfo field in typeof(T).GetFields())
		{
			if(field.Name == "groundLayers") { field.SetValue(enemy, (LayerMask)(1 << groundLayer)); }
			if(field.Name == "projectile") { field.SetValue(enemy, Projectile()); }
		}
		return enemy;
	}

	public static GameObject Projectile()
	{
		GameObject shot = Prefab<EnemyProjectile>("Shot");
		shot.AddComponent<BoxCollider2D>().isTrigger = true;
		return shot;
	}

	static void Splash()
	{
		SplashScreenHandler splash = Add<SplashScreenHandler>("Splash");
		// Program's first 2.2 seconds cover this two-second delay.
		splash.endDelay = 2;
		splash.destination = "Title";
	}

	static void Title()
	{
		Add<AudioSource>("Music").gameObject.AddComponent<KeepSoundPlaying>();
		Add<CacheAds>("Ads").gameObject.AddComponent<ShowAd>().title = true;
		SessionStartPanelHandler panel = Add<SessionStartPanelHandler>("SessionStartPanel");
		panel.sessionStartTween = panel.gameObject.AddComponent<TweenPosition>();
		// This label is a child of the panel, and Program reads its text on the title.
		panel.newGameLabel = Add<UILabel>("NewGameLabel", 0, 0, panel.transform);
		UIPanel web = Add<UIPanel>("WebPlayerPanel");
		web.gameObject.AddComponent<WebPlayerPanelHandler>();
		Add<UIButton>("AppStoreButton", 0, 0, web.transform);
		Add<UIButton>("GooglePlayButton", 0, 0, web.transform);
	}

	/// <summary>
	/// W01L01 and Town share this layout; only the ads script's town flag differs.
	/// </summary>
	static void Level(bool town)
	{
		Add<AudioSource>("EnemyHurt");
		Ground();
		Wizard(0);
		Add<CameraController>("Camera", 0, 5).gameObject.AddComponent<Camera>();
		Add<ShowAd>("Ads").town = town;
		StatsPanel stats = Add<StatsPanel>("StatsPanel");
		stats.healthLabel = Add<UILabel>("HealthLabel", 0, 0, stats.transform);
		stats.deathsLabel = Add<UILabel>("DeathsLabel", 0, 0, stats.transform);
		stats.coinsLabel = Add<UILabel>("CoinsLabel", 0, 0, stats.transform);
		PausePanelHandler pause = Add<PausePanelHandler>("PausePanel");
		pause.muteAudioButton = Add<UIButton>("MuteButton", 0, 0, pause.transform);
		pause.muteAudioLabel = Add<UILabel>("MuteLabel", 0, 0, pause.transform);
		pause.pausePanelTweenPos = pause.gameObject.AddComponent<TweenPosition>();
		pause.contPanel = Add<UIPanel>("ControlPanel").gameObject;
		pause.controlPanelTweenPos = pause.contPanel.AddComponent<TweenPosition>();
		pause.contPanel.AddComponent<ControlPanelHandler>();
		Add<ButtonScaling>("JumpButton", 0, 0, pause.contPanel.transform);
		Dialogue dialogue = Add<Dialogue>("Dialogue");
		dialogue.speechbubbleTween = dialogue.gameObject.AddComponent<TweenAlpha>();
		dialogue.modalTween = Add<TweenAlpha>("Modal", 0, 0, dialogue.transform);
		dialogue.speechbubbleLabel = Add<UILabel>("SpeechbubbleLabel", 0, 0, dialogue.transform);
		dialogue.speechbubbleLabel.gameObject.AddComponent<UILocalize>();
		DialougeController sign = Add<DialougeController>("Sign", 3);
		sign.key = "Sign1";
		sign.fadeSpeed = 0.05f;
		sign.speechBubbleSprite = sign.gameObject.AddComponent<SpriteRenderer>();
		// The speech bubble starts fully transparent.
		sign.speechBubbleSprite.color = new Color(1, 1, 1, 0);
		sign.speechBubbleText = sign.gameObject.AddComponent<UnityEngine.UI.Text>();
		sign.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
		PoolSetup pools = Add<PoolSetup>("Pools");
		pools.sizePerPool = 3;
		pools.poolablePrefabs.Add(Prefab<SpriteRenderer>("Spell"));
		// The slime at x -3 and the boss at x 7 flank the wizard at x 0.
		Enemy<SlimeController>(-3);
		FrankController boss = Enemy<FrankController>(7);
		boss.boss = true;
		// The door at x 9 sits beside the right wall, and its trigger loads Town only once the
		// door is unlocked.
		boss.door = Add<Door>("Door", 9);
		boss.door.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
		boss.door.lockSprite = Add<SpriteRenderer>("Lock", 9, 0, boss.door.transform).gameObject;
		boss.door.destination = "Town";
	}

	static void Shop()
	{
		Add<GoogleAnalyticsV3>("GAv3");
		ShopHandler shop = Add<ShopHandler>("Shop");
		shop.gameObject.AddComponent<ShopGoogleAnalytics>();
		shop.gameObject.AddComponent<ShowAd>().shop = true;
		shop.infoTween = shop.gameObject.AddComponent<TweenAlpha>();
		shop.infoLabel = Add<UILabel>("InfoLabel", 0, 0, shop.transform);
		shop.coinLabel = Add<UILabel>("CoinLabel", 0, 0, shop.transform);
		shop.centerOnChild = Add<UICenterOnChild>("WizardList", 0, 0, shop.transform);
		// Each wizard gets one button and one label, numbered from 1. Costs are i * 5, so wizard 1
		// costs 0 and wizard 2 costs 5.
		for(int i = 0; i < PixelData.wizardCount; i++)
		{
			// The buttons sit at x 0 to 7 under WizardList, and the first becomes the centred
			// child at Start.
			Add<UIButton>("Wizard" + (i + 1), i, 0, shop.centerOnChild.transform);
			shop.wizardLabels.Add(Add<UILabel>("WizardLabel" + (i + 1), i, 0, shop.transform));
			shop.costPerWizards.Add(i * 5);
		}
		Add<WebPlayerShopHandler>("ShopUI", 0, 0, shop.transform);
	}

	static void Credits()
	{
		Add<CreditsScroll>("Credits");
		Add<CreditsPanelHandler>("CreditsPanel");
	}
}
