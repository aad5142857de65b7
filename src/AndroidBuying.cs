using System.Collections.Generic;

/// <summary>
/// The game's purchases through the app store's billing. Each PreviewObject that the menus sell
/// is a product of its own name. A purchase gives its item only when the store answers that it is
/// paid, and then the HUD thanks the buyer.
/// </summary>
public static class AndroidBuying
{
	static Dictionary<PreviewObject, int> shieldPacks = new Dictionary<PreviewObject, int>
	{
		{ PreviewObject.RotorShields100, 100 },
		{ PreviewObject.RotorShields200, 200 },
		{ PreviewObject.RotorShields500, 500 },
		{ PreviewObject.RotorShields2000, 2000 },
		{ PreviewObject.RotorShields10000, 10000 },
		{ PreviewObject.RotorShields100000, 100000 }
	};
	
	/// <summary>
	/// Opens the store and restores the upgrade when the store says it is owned.
	/// </summary>
	public static void Load()
	{
		AppStore.Open();
		if(AppStore.IsOwned(PreviewObject.RotorUpgrade.ToString()))
		{
			GameController.Current.VaGaurinnKeyptiLeikinn();
		}
	}
	
	public static void PurchaseItem(PreviewObject item)
	{
		if(!AppStore.Buy(item.ToString()))
		{
			return;
		}
		
		if(shieldPacks.ContainsKey(item))
		{
			SpaceShipControl.Current.Shields += shieldPacks[item];
		}else if(item == PreviewObject.RotorUpgrade)
		{
			GameController.Current.VaGaurinnKeyptiLeikinn();
		}else{
			// A bought weapon is reached, with those before it, and taken into use.
			if(SpaceShipControl.Current.CurrSecondaryWeapon < (int)item)
			{
				SpaceShipControl.Current.CurrSecondaryWeapon = (int)item;
			}
			SpaceShipControl.Current.ActivateWeapon(item);
		}
		HUDManager.Current.SetMenu(Menu.ThanksForBuying);
	}
	
	public static void StopInAppBilling()
	{
		AppStore.Close();
	}
}
