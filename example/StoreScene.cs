/*
 * Store builds the store scene registered at index 3 and wires one StoreManagerScript to its
 * parts: seven rotating gun models with matching property sprites, the price, lock and gold UI,
 * the two buy panels and a dialog with a Close button. Gun0 to Gun5 choose models 0 to 5 through
 * GunChanger, and Grenade chooses model 6.
 */
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The weapon store: seven turning models (6 the grenade), their properties, prices and lock,
	/// the buy panels, the purchase dialog and the gold.
	/// </summary>
	static void Store()
	{
		GameObject canvas = Obj("Canvas");
		GUIManager gui = Menu(canvas);
		GameObject shop = Obj("Store");
		StoreManagerScript store = shop.AddComponent<StoreManagerScript>();
		store.audioSource = shop.AddComponent<AudioSource>();
		store.GunsModels = new GameObject[7];
		store.gunsProperties = new Sprite[7];
		for (int i = 0; i < 7; i++)
		{
			store.GunsModels[i] = Obj("GunModel" + i, shop);
			// Every model gets the same YRotationValue of 30.
			store.GunsModels[i].AddComponent<GunRotationStor>().YRotationValue = 30;
			store.gunsProperties[i] = Art("properties" + i);
		}
		// The panel starts on properties0 and the lock image starts as locked.
		store.PropertiesPanel = Picture("Properties", canvas, "properties0");
		store.weaponPriceText = Label("WeaponPrice", canvas);
		store.ammoPricetext = Label("AmmoPrice", canvas);
		// The order is fixed: the unlocked sprite comes first and the locked sprite second.
		store.lockandUnlock = new[] { Art("unlocked"), Art("locked") };
		store.lockUnlockimage = Picture("Lock", canvas, "locked");
		store.GrandTotalText = Label("Gold", canvas);
		store.BuyGunPanel = Obj("BuyGunPanel", canvas);
		Press("Buy", store.BuyGunPanel, store.BuyBtn);
		store.BuyAmmoPanel = Obj("BuyAmmoPanel", canvas);
		Press("BuyAmmo", store.BuyAmmoPanel, store.BuyAmmo);
		store.DilogPanel = Obj("DialogPanel", canvas);
		store.DilogPanel.AddComponent<Animator>();
		store.DilogPaneltext = Label("DialogText", store.DilogPanel);
		Press("Close", store.DilogPanel, store.Close);
		for (int i = 0; i < 6; i++)
		{
			// The copy gives each lambda its own index instead of the shared loop variable.
			int index = i;
			Press("Gun" + i, canvas, () => store.GunChanger(index));
		}
		Press("Grenade", canvas, () => store.GunChanger(6));
		Press("Back", canvas, () => gui.MainMenu(0));
	}
}
