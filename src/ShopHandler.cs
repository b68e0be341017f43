/*
 * Runs the shop scene. It loads which wizards are owned, relabels each slot as Buy or Select every
 * frame, spends coins on wizards, starts coin-pack purchases through the billing manager and logs
 * to analytics. Owned flags stay in acquiredWizard until ReturnToTown saves them and loads the
 * level stored before the shop opened.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopHandler : WizardBehaviour
{
	public UITweener infoTween;
	public UILabel infoLabel;
	public UICenterOnChild centerOnChild;
	public bool amazonBuild;

    public List<int> costPerWizards = new List<int>();
    public List<UILabel> wizardLabels = new List<UILabel>();
    public List<bool> acquiredWizard = new List<bool>();

    public UILabel coinLabel;
	
	void Awake ()
	{
		GameBillingManagerExample.init ();
	}

	void Start ()
	{
        // Stores the tracker in a static field, which LogPurchaseToGoogle and ShopGoogleAnalytics
        // read.
        googleAnalytics = GameObject.Find("GAv3").GetComponent<GoogleAnalyticsV3>();

        acquiredWizard = PixelData.LoadWizards();

        googleAnalytics.LogScreen("Shop Loaded");
	}
	
    public static GoogleAnalyticsV3 googleAnalytics;

	GameObject lastObject;
	void Update ()
	{
        // Update number each frame ewww
        coinLabel.text = PixelData.coins.ToString();

        // Are the wizards unlocked?  or we need to unlock them?
        for (int i = 0; i < acquiredWizard.Count; i++)
        {
            // The loop runs over acquiredWizard, so wizardLabels needs at least as many entries.
            if (acquiredWizard[i] == false)
            {
                wizardLabels[i].text = "Buy";
            }
            else
            {
                wizardLabels[i].text = "Select";
            }
        }

		// Updates the description only when a different child becomes centered, and uses its
		// object name as the localization key.
		if(centerOnChild.centeredObject != lastObject) {
			print(centerOnChild.centeredObject.name);
			DisplayInfo(centerOnChild.centeredObject.name);
			lastObject = centerOnChild.centeredObject;
		}
	}
	
	public void DisplayInfo (string name)
	{
		infoLabel.text = Localization.Get (name);

	}

    public static void LogPurchaseToGoogle(TransactionHitBuilder purchase)
    {
		googleAnalytics.LogTransaction(purchase);
        // Logs one screen line that joins the transaction ID, the stored install date, the current
        // UTC time and the stored seconds played.
        googleAnalytics.LogScreen(purchase.GetTransactionID() + "| InstallDate | " + PlayerPrefs.GetString("InstallDate", "No Data") + "| Purchace date |" + System.DateTime.UtcNow.ToString() + "| Seconds Played | " + PlayerPrefs.GetInt("TimePlayed", 0));
    }


    public void BuyWizard1()
    {
        BuyWizard(0);
    }
  
    public void BuyWizard2()
    {
        BuyWizard(1);
    }

    public void BuyWizard3()
    {
        BuyWizard(2);
    }

    public void BuyWizard4()
    {
        BuyWizard(3);
    }

    public void BuyWizard5()
    {
        BuyWizard(4);
    }

    public void BuyWizard6()
    {
        BuyWizard(5);
    }

    public void BuyWizard7()
    {
        BuyWizard(6);
    }

    public void BuyWizard8()
    {
        BuyWizard(7);
    }


    void BuyWizard(int wizard)
    {
        // Owned wizards skip the coin check. For example, with 50 coins and a cost of 100, an
        // unowned wizard returns here and an owned one goes on to be selected.
        if (PixelData.coins == 0 || PixelData.coins < costPerWizards[wizard])
        {
            // jump out early, could prompt or play a sound here
            if (!acquiredWizard[wizard])
            {
                return;
            }
        }
        if (acquiredWizard[wizard])
        {
            PixelData.SetWizard(wizard);
        }
        else
        {
            PixelData.selectedWizard = wizard;
            // Buying selects the wizard, deducts its cost and marks it owned, all in memory until
            // ReturnToTown saves.
            PixelData.coins -= costPerWizards[wizard];
            acquiredWizard[wizard] = true;
        }
    }

	    
    public void BuyCoinPack1()
    {
		GameBillingManagerExample.purchase ("com.selrinex.pixel_wizard.pwcp1000");  
    }

    public void BuyCoinPack2()
    {
		GameBillingManagerExample.purchase ("com.selrinex.pixel_wizard.pwcp5000");  
    }

    public void BuyCoinPack3()
    {

		GameBillingManagerExample.purchase ("com.selrinex.pixel_wizard.pwcp10000");  
    }

    public void ReturnToTown()
    {
        // Set the player prefs to their current local state
        PixelData.SaveWizards(acquiredWizard);
	    PixelData.Save();
        // Falls back to build index 46 when no level was stored.
        Application.LoadLevel(PlayerPrefs.GetInt("levelBeforeShop", 46));
    }

}
