using UnityEngine;

/// <summary>
/// The host's part: loads the first scene and plays through as a new player would, pressing
/// buttons the way NGUI calls their handlers. A second run finds the first one's save.
/// </summary>
public static class Program
{
	static T Find<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	static void Say(string text)
	{
		System.Console.WriteLine("> " + text);
	}

	static void Hud()
	{
		Say("HUD: health " + Find<UILabel>("HealthLabel").text + ", deaths " + Find<UILabel>("DeathsLabel").text + ", coins " + Find<UILabel>("CoinsLabel").text);
	}

	public static void Main()
	{
		Scenes.Register();
		Application.LoadLevel(0);
		Engine.Run(2.2f);
		Say("Title: " + Find<UILabel>("NewGameLabel").text);
		Find<SessionStartPanelHandler>("SessionStartPanel").GameButton();
		Engine.Run(0.1f);
		Hud();
		Engine.Run(1.5f);
		Say("The slime touched the wizard");
		Hud();
		Find<EnemyController>("Slime").ApplyDamage(2);
		Engine.Step();
		Say("A hit killed the slime; its coins dropped: " + (GameObject.Find("Coin(Clone)") != null));
		PixelData.coins += 5;
		Say("The wizard picked up 5 coins");
		Engine.Step();
		Hud();
		Find<PausePanelHandler>("PausePanel").LoadStore();
		Engine.Run(1.1f);
		Say("Shop: coins " + Find<UILabel>("CoinLabel").text + ", wizard 2: " + Find<UILabel>("WizardLabel2").text + ", info: " + Find<UILabel>("InfoLabel").text);
		Find<ShopHandler>("Shop").BuyWizard2();
		Engine.Step();
		Say("Bought wizard 2: coins " + Find<UILabel>("CoinLabel").text + ", wizard 2: " + Find<UILabel>("WizardLabel2").text);
		Find<ShopHandler>("Shop").ReturnToTown();
		Engine.Run(0.1f);
		Application.Quit();
		Say("Quit: the game is saved; run again to continue in Town");
	}
}
