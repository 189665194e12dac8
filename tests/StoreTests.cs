/*
 * Exercises the store, scene 3, where buying spends the saved gold in GrandScore: weapons unlock
 * in order into UnlockedGuns, the grenade into GrenadePurchased, and ammo packs are added to the
 * TotalAmmo and grenadeAmmo keys up to their MaxAmmo caps. Each purchase answers in DialogText,
 * read through Dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : GameTest
{
	static string Dialog { get { return Find<Text>("DialogText").text; } }

	[Fact]
	public void BrowsingShowsOneTurningModelWithItsPricesAndLock()
	{
		Open(3);
		Assert.True(Shown("GunModel0"));
		Assert.False(Find<Image>("Lock").enabled);
		Run("click Gun1", "wait 1");
		Assert.False(Shown("GunModel0"));
		Assert.Equal("properties1", Find<Image>("Properties").sprite.name);
		Assert.Equal("10000", Find<Text>("WeaponPrice").text);
		Assert.Equal("2000", Find<Text>("AmmoPrice").text);
		Assert.Equal("locked", Find<Image>("Lock").sprite.name);
		Assert.True(Shown("Buy"));
		Assert.False(Shown("BuyAmmo"));
		// A second after selection the shown model has turned about 30 degrees about y.
		Assert.InRange(GameObject.Find("GunModel1").transform.eulerAngles.y, 29f, 31f);
	}

	[Fact]
	public void WeaponsUnlockInOrderAndTheGrenadeIsCharged()
	{
		PlayerPrefs.SetInt("GrandScore", 60000);
		Open(3);
		// Gun2 is refused while Gun1 is locked; then Gun1 costs 10000 (60000 to 50000), the
		// grenade 15000 (to 35000) and Gun2 15000 (to 20000), and Gun4 is refused for gold.
		Run("click Gun2", "click Buy");
		Assert.Equal("Please First Unlock Privious Weapon !", Dialog);
		Run("click Gun1", "click Buy");
		Assert.Equal("The Weapon has been Unlocked !", Dialog);
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedGuns"));
		Assert.Equal("50000", Find<Text>("Gold").text);
		Assert.Equal("unlocked", Find<Image>("Lock").sprite.name);
		Run("click Buy");
		Assert.Equal("This Weapon is Already Unlocked !", Dialog);
		Run("click Grenade", "click Buy");
		Assert.Equal("Grenade Purchased !", Dialog);
		Assert.Equal(1, PlayerPrefs.GetInt("GrenadePurchased"));
		Assert.Equal(35000, PlayerPrefs.GetInt("GrandScore"));
		Assert.Equal("35000", Find<Text>("Gold").text);
		Run("click Gun2", "click Buy", "click Gun4", "click Buy");
		Assert.Equal("Insufficient Gold !", Dialog);
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedGuns"));
		Assert.Equal(20000, PlayerPrefs.GetInt("GrandScore"));
	}

	[Fact]
	public void AmmoComesInPacksUpToTheCap()
	{
		PlayerPrefs.SetInt("GrandScore", 100000);
		PlayerPrefs.SetInt("UnlockedGuns", 5);
		PlayerPrefs.SetInt("GrenadePurchased", 1);
		PlayerPrefs.SetInt("TotalAmmo0 ", 30);
		PlayerPrefs.SetInt("MaxAmmo0 ", 200);
		PlayerPrefs.SetInt("MaxAmmo4 ", 100);
		PlayerPrefs.SetInt("grenadeAmmo", 2);
		PlayerPrefs.SetInt("MaxAmmo6 ", 20);
		PlayerPrefs.SetInt("TotalAmmo1 ", 190);
		PlayerPrefs.SetInt("MaxAmmo1 ", 200);
		Open(3);
		// Packs add 30 rounds to slot 0 for 500 gold, 20 to slot 4 and 5 grenades; slot 1 at 190
		// is only filled to its cap of 200.
		Run("click BuyAmmo", "wait 0.1");
		Assert.Equal("Ammo Purchased Successfully !", Dialog);
		Assert.Equal(60, PlayerPrefs.GetInt("TotalAmmo0 "));
		Assert.Equal(99500, PlayerPrefs.GetInt("GrandScore"));
		Run("click Gun4", "click BuyAmmo", "click Grenade", "click BuyAmmo");
		Assert.Equal(20, PlayerPrefs.GetInt("TotalAmmo4 "));
		Assert.Equal(7, PlayerPrefs.GetInt("grenadeAmmo"));
		Assert.Equal(87500, PlayerPrefs.GetInt("GrandScore"));
		Run("click BuyAmmo");
		Assert.Equal(12, PlayerPrefs.GetInt("grenadeAmmo"));
		Run("click Gun1", "click BuyAmmo");
		Assert.Equal("Maximum Ammo Reached !", Dialog);
		Assert.Equal(200, PlayerPrefs.GetInt("TotalAmmo1 "));
		Assert.Equal("81000", Find<Text>("Gold").text);
	}

	[Fact]
	public void AmmoNeedsTheWeaponAndTheGold()
	{
		PlayerPrefs.SetInt("GrandScore", 1000);
		Open(3);
		StoreManagerScript store = Find<StoreManagerScript>("Store");
		Run("click Gun1");
		// Called directly: Gun1 with 1000 gold is refused, and the unbought grenade is refused
		// without taking any of the 10000.
		store.BuyAmmo();
		Assert.Equal("Insufficient Gold !", Dialog);
		store.GunChanger(6);
		PlayerPrefs.SetInt("GrandScore", 10000);
		store.BuyAmmo();
		Assert.Equal("You can't buy ammo First Unlock the Weapon !", Dialog);
		Assert.Equal(10000, PlayerPrefs.GetInt("GrandScore"));
	}

	[Fact]
	public void OwnershipIsRestoredWhenTheStoreOpens()
	{
		PlayerPrefs.SetInt("UnlockedGuns", 2);
		Open(3);
		Run("click Gun2");
		Assert.True(Shown("BuyAmmo"));
		Run("click Gun3");
		Assert.True(Shown("Buy"));
		Run("click Grenade");
		Assert.True(Shown("Buy"));
		PlayerPrefs.SetInt("GrandScore", 15000);
		// Buying the grenade here spends all 15000, and reopening the store must show it as owned,
		// with BuyAmmo and no lock.
		Find<StoreManagerScript>("Store").buyGrenade(6);
		Assert.Equal(0, PlayerPrefs.GetInt("GrandScore"));
		Open(3);
		Run("click Grenade");
		Assert.True(Shown("BuyAmmo"));
		Assert.False(Find<Image>("Lock").enabled);
	}
}
