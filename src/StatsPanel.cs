/*
 * Shows health, deaths and coins. It loads saved data on start and rewrites a label only when its
 * value differs from the last one shown.
 */
using UnityEngine;

public class StatsPanel : WizardBehaviour {
	
	public UILabel healthLabel;
	public UILabel deathsLabel;
	public UILabel coinsLabel;
	
	/// <summary>
	/// These hold the last values written to the labels, and each On...Changed method sets its
	/// label and its cache together.
	/// </summary>
	int m_health;
	int m_deaths;
	int m_coins;
	
	void Start () {
		PixelData.LoadData();
		
		OnHealthChanged();
		OnDeathsChanged();
		OnCoinsChanged();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(m_health != PixelData.wizardHealth) {
			OnHealthChanged();
		}
		
		if(m_deaths != PixelData.deaths) {
			OnDeathsChanged();
		}
		
		if(m_coins != PixelData.coins) {
			OnCoinsChanged();
		}
	}
	
	void OnHealthChanged() {
		healthLabel.text = PixelData.wizardHealth.ToString(); 
		m_health = PixelData.wizardHealth;
	}
	void OnDeathsChanged() {
		deathsLabel.text = PixelData.deaths.ToString();
		m_deaths = PixelData.deaths;
	}
	void OnCoinsChanged() {
		coinsLabel.text = PixelData.coins.ToString();
		m_coins = PixelData.coins;
	}
}
