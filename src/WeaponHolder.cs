/*
 * Applies saved weapon state to the player's guns at scene start. On first run it seeds the
 * TotalAmmo, LeftAmmo and MaxAmmo prefs from each gun's WeaponBehavior values. It then gives the
 * player guns 0 through UnlockedGuns, plus index 6 when GrenadePurchased is 1, and loads their
 * stored ammo. The keys match the ones StoreManagerScript reads and writes, trailing space
 * included.
 */
using UnityEngine;

public class WeaponHolder : MonoBehaviour {

    public GameObject[] guns;
    public int[] ammoData;
    public int[] leftAmmoData;
    public int ReloadAmmo;

    void Awake()
    {
        int unlockedGuns = PlayerPrefs.GetInt("UnlockedGuns");
        ammoData = new int[7];
        leftAmmoData = new int[7];
        // Reads 0 until the seeding below sets it to 1, so seeding runs only once.
        ReloadAmmo = PlayerPrefs.GetInt("FirstReload");

        //get fetched grenade
        if(PlayerPrefs.GetInt("GrenadePurchased") == 1)
        {
            WeaponBehavior currWeaponBehavior = guns[6].GetComponent<WeaponBehavior>();
            currWeaponBehavior.haveWeapon = true;
            currWeaponBehavior.cycleSelect = true;
        }

        if(ReloadAmmo ==0)
        {
            for (int j = 0; j < guns.Length; j++)
            {
                WeaponBehavior currWeaponBehav = guns[j].GetComponent<WeaponBehavior>();
                PlayerPrefs.SetInt("TotalAmmo" + j + " ", currWeaponBehav.ammo);
                PlayerPrefs.SetInt("LeftAmmo" + j + " ", currWeaponBehav.bulletsLeft);
                PlayerPrefs.SetInt("MaxAmmo" + j + " ", currWeaponBehav.maxAmmo);
            }
            PlayerPrefs.SetInt("FirstReload", 1);
        }

        //my grenade
        if(guns[6])
        {
            // The grenade count always comes from grenadeAmmo, owned or not; guns[6] is tested as
            // a Unity object, which is false when null or destroyed.
            guns[6].GetComponent<WeaponBehavior>().ammo = PlayerPrefs.GetInt("grenadeAmmo");
        }



        //To Unlock GUns
        for (int Index = 0; Index <= unlockedGuns; Index++)
        {
            WeaponBehavior currWeaponBehavior = guns[Index].GetComponent<WeaponBehavior>();
            currWeaponBehavior.haveWeapon = true;
            currWeaponBehavior.cycleSelect = true;
            
            // Keeps the component's own values before the stored ones replace them.
            ammoData[Index] = currWeaponBehavior.ammo;
            leftAmmoData[Index] = currWeaponBehavior.bulletsLeft;
                    

            currWeaponBehavior.ammo = PlayerPrefs.GetInt("TotalAmmo" + Index + " ");

            currWeaponBehavior.bulletsLeft = PlayerPrefs.GetInt("LeftAmmo" + Index + " ");

            // Saves the cap again from the component, so the store compares against the current
            // maxAmmo.
            PlayerPrefs.SetInt("MaxAmmo" + Index + " ", currWeaponBehavior.maxAmmo);
        }

    }


   
}
