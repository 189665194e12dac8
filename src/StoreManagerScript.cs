/*
 * Runs a weapon shop on top of PlayerPrefs. The gold balance ("GrandScore"), the highest unlocked
 * gun index ("UnlockedGuns"), a grenade flag and per-gun ammo counts live there, and WeaponHolder
 * reads the same keys. GunChanger and GrenadeChanger show one gun model, cache its gun and ammo
 * prices, and switch between the buy-gun and buy-ammo panels. BuyBtn, BuyAmmo and buyGrenade then
 * act on those cached prices and on the static _BtnIndex, so a selection must come before a
 * purchase. Every purchase handler opens the same animated dialog, and Close animates it shut.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class StoreManagerScript : MonoBehaviour 
{
    //Data on some weapons
    public GameObject[] GunsModels;
    //for Gun Properties panel
    public Sprite[] gunsProperties;
    public Image PropertiesPanel;

    //prices of weapons
    public Text weaponPriceText;
    /// <summary>
    /// Whatever is set in the Inspector is replaced in Awake by a fixed seven-entry table; index 0
    /// costs nothing and index 6 is treated as the grenade.
    /// </summary>
    public int[] weaponsPrice;
    /// <summary>
    /// Index 1 is the sprite shown for a locked gun; BuyBtn switches to index 0 after an unlock.
    /// </summary>
    public Sprite[] lockandUnlock;
    public Image lockUnlockimage;
    /// <summary>
    /// Price of the current selection, cached by GunChanger or GrenadeChanger and charged by BuyBtn
    /// and buyGrenade.
    /// </summary>
    public int priceWeapon;


    /// <summary>
    /// Also replaced in Awake; one price per gun index, charged once per ammo pack in BuyAmmo.
    /// </summary>
    public int[] ammoPrice;
    public Text ammoPricetext;
    /// <summary>
    /// Ammo price of the current selection, cached by the selection methods for BuyAmmo.
    /// </summary>
    public int ammopriceVar;


    //Weapon Manage
    public static int _BtnIndex;
    public Text GrandTotalText;
    /// <summary>
    /// Guns 0 through this index are owned. It mirrors "UnlockedGuns", which reads 0 when missing,
    /// so gun 0 always counts as owned.
    /// </summary>
    public int unlockWeapons;
    /// <summary>
    /// Copy of "GrandScore", read again at the start of each purchase.
    /// </summary>
    public int score;
    //Dialog panel for show purchase complete
    public GameObject DilogPanel;
    public Text DilogPaneltext;
    //for ok purchase
    public bool[] PaidCash;
    public AudioSource audioSource;
    /// <summary>
    /// Cached copy of the "TotalAmmo{i} " prefs; BuyAmmo builds each new gun count from it.
    /// </summary>
    public int[] totalAmmo;
    public int[] MaxAmmo;
    public int TotalAmmo;
    /// <summary>
    /// After BuyAmmo writes a new count, it reads the count back here and the cap into GetMaxAmmo,
    /// then compares the two to choose between clamping and charging.
    /// </summary>
    public int GetTotalAmmo;
    public int GetMaxAmmo;
    public GameObject BuyGunPanel;
    public GameObject BuyAmmoPanel;
    /// <summary>
    /// Scratch value for BuyAmmo's new count, reset to 0 after each write.
    /// </summary>
    public int tempvar;
    private int[] btnAmmoArray;

    void Awake () 
	{
        // Time.timeScale is global and persists across scene loads, so this resets any pause or
        // slow motion left over from an earlier scene.
        Time.timeScale = 1;

        // A missing key reads as 0, so on a fresh install only gun 0 counts as unlocked.
        unlockWeapons = PlayerPrefs.GetInt("UnlockedGuns");
        DilogPanel.SetActive(false);
        
        // Exactly seven prices. GunChanger indexes this array by model index, so GunsModels can
        // hold at most seven models.
        weaponsPrice = new int[7];
        {
            weaponsPrice[0] = 0;
            weaponsPrice[1] = 10000;
            weaponsPrice[2] = 15000;
            weaponsPrice[3] = 20000;
            weaponsPrice[4] = 30000;
            weaponsPrice[5] = 45000;
            weaponsPrice[6] = 15000;
        }

        ammoPrice = new int[7];
        {
            ammoPrice[0] = 500;
            ammoPrice[1] = 2000;
            ammoPrice[2] = 3000;
            ammoPrice[3] = 4500;
            ammoPrice[4] = 5500;
            ammoPrice[5] = 6000;
            ammoPrice[6] = 6500;
        }

        // All false here; Start fills it in once the prefs are loaded.
        PaidCash = new bool[7];
    }

	void Start () 
	{
        #region Ammo Manage
        //adding up both ammos
        totalAmmo = new int[7];
        MaxAmmo = new int[7];
        
        tempvar = 0;

        GetTotalAmmo = 0;

        // Keys carry a trailing space, e.g. "TotalAmmo3 ". WeaponHolder writes the same spelling,
        // so the two must change together. Missing keys read as 0.
        for (int Index = 0; Index < GunsModels.Length; Index ++) 
        {
            totalAmmo[Index] =PlayerPrefs.GetInt("TotalAmmo" + Index + " ");
            MaxAmmo[Index] = PlayerPrefs.GetInt("MaxAmmo" + Index + " ");
        }
        #endregion

        //Weapon Manage
        for(int i = 0; i <= unlockWeapons; i++)
        {
            // Marks guns 0 through unlockWeapons as owned; with UnlockedGuns at 2 that is indexes
            // 0, 1 and 2.
            PaidCash[i] = true;
            BuyGunPanel.SetActive(false);
            BuyAmmoPanel.SetActive(true);
            lockUnlockimage.enabled = false;
        }
        // Index 6 is outside the sequential unlock chain. Its ownership comes only from the
        // GrenadePurchased flag, which overrides whatever the loop set.
        if (PlayerPrefs.GetInt("GrenadePurchased") == 1)
        {
            PaidCash[6] = true;
        }
        else
        {
            PaidCash[6] = false;
        }
        if (GrandTotalText !=null)
            GrandTotalText.text = PlayerPrefs.GetInt("GrandScore").ToString();


        // Selects gun 0 so the prices are cached and the buy buttons have a valid selection before
        // any tap.
        GunChanger(0);

        audioSource = GetComponent<AudioSource>();
	}

    /// <summary>
    /// Button handler that selects gun btnIndex. It activates only that model, hides the others,
    /// caches its prices for the buy handlers and picks which panel to show. An index outside
    /// GunsModels hides every model and leaves the cached selection unchanged.
    /// </summary>
    public void GunChanger(int btnIndex)
    {
        for (int j = 0; j < GunsModels.Length; j++)
        {
            if (j == btnIndex)
            {

                GunsModels[j].SetActive(true);
                PropertiesPanel.sprite = gunsProperties[j];
                audioSource.Play();
                // Static, so the buy handlers and any other instance see the latest selection.
                _BtnIndex = btnIndex;
                priceWeapon = weaponsPrice[j];
                ammopriceVar = ammoPrice[j];
                weaponPriceText.text = weaponsPrice[j].ToString();
                ammoPricetext.text = ammoPrice[j].ToString();


                //to check unlock weapons
                unlockWeapons = PlayerPrefs.GetInt("UnlockedGuns");

                //Grenade
                if (j <= unlockWeapons || (btnIndex == 6 && PlayerPrefs.GetInt("GrenadePurchased")==1))
                {
                    // Owned: with UnlockedGuns at 2, indexes 0–2 land here, and so does 6 once the
                    // grenade flag is set.
                    BuyGunPanel.SetActive(false);
                    BuyAmmoPanel.SetActive(true);
                    lockUnlockimage.enabled = false;
                }
                else
                {
                    // Not yet owned, so the gun purchase is offered with the locked sprite.
                    lockUnlockimage.enabled = true;
                    BuyGunPanel.SetActive(true);
                    BuyAmmoPanel.SetActive(false);
                    lockUnlockimage.sprite = lockandUnlock[1];
                }
            }
            else
            {
                GunsModels[j].SetActive(false);
            }
        }
    }

    void Update()
    {
        // Refreshes the cache every frame so BuyAmmo adds to the latest saved count, including a
        // clamp it just wrote. Index 6 keeps the value loaded in Start; BuyAmmo reads the
        // grenade count from "grenadeAmmo" itself.
        for (int Index = 0; Index < 6; Index++)
        {
            totalAmmo[Index] = PlayerPrefs.GetInt("TotalAmmo" + Index + " ");
        }
    }

    // Buy Button
    public void BuyBtn()
    {
        // Ownership is read from prefs here rather than from PaidCash, so the check reflects every
        // purchase already saved.
        int unlockedGuns = PlayerPrefs.GetInt("UnlockedGuns");
        score = PlayerPrefs.GetInt("GrandScore");

        // Only a gun above the owned range can be bought. When UnlockedGuns is 0 or more,
        // _BtnIndex is at least 1 inside this block, so _BtnIndex-1 below is never negative.
        if ((score >= priceWeapon) && (_BtnIndex > unlockedGuns))
        {
            //for grenade
            if (_BtnIndex == 6)
            {
                // The grenade is bought outside the chain: there is no previous-gun check, and
                // UnlockedGuns stays unchanged.
                PlayerPrefs.SetInt("GrandScore", score - priceWeapon);
                GrandTotalText.text = PlayerPrefs.GetInt("GrandScore").ToString();
                PaidCash[6] = true;
                DilogPanel.SetActive(true);
                DilogPanel.GetComponent<Animator>().SetBool("Open", true);
                DilogPanel.GetComponent<Animator>().SetBool("Close", false);
                DilogPaneltext.text = "Grenade Purchased !";
                PlayerPrefs.SetInt("GrenadePurchased", 1);
            }
            //for weapons
            else if(PaidCash[_BtnIndex-1] == true)
            {      
                // Unlock chain: with UnlockedGuns at 2 only gun 3 passes, because PaidCash[2] is
                // true; gun 4 fails on PaidCash[3] and gets the "unlock previous" message.
                PlayerPrefs.SetInt("GrandScore", score - priceWeapon);
                score = PlayerPrefs.GetInt("GrandScore");
                GrandTotalText.text = score.ToString();
                unlockWeapons = _BtnIndex;
                // Saving the new highest index is what marks this gun as owned later in Start,
                // GunChanger and WeaponHolder.
                PlayerPrefs.SetInt("UnlockedGuns", unlockWeapons);
                DilogPanel.SetActive(true);
                DilogPaneltext.text = "The Weapon has been Unlocked !";
                DilogPanel.GetComponent<Animator>().SetBool("Open", true);
                DilogPanel.GetComponent<Animator>().SetBool("Close", false);

                PaidCash[_BtnIndex] = true;

                //to check unlock weapons
                if (_BtnIndex <= unlockWeapons)
                {
                    lockUnlockimage.sprite = lockandUnlock[0];
                }
                else
                {
                    lockUnlockimage.sprite = lockandUnlock[1];
                }
            }
            else if(PaidCash[_BtnIndex-1] == false)
            {
                DilogPanel.SetActive(true);                
                DilogPanel.GetComponent<Animator>().SetBool("Open", true);
                DilogPanel.GetComponent<Animator>().SetBool("Close", false);
                DilogPaneltext.text = "Please First Unlock Privious Weapon !";
            }
        }
        //already unlocked
        else if(_BtnIndex <= PlayerPrefs.GetInt("UnlockedGuns"))
        {
            // Reached when the gun is in the owned range, whatever the balance.
            DilogPanel.SetActive(true);
            DilogPanel.GetComponent<Animator>().SetBool("Open", true);
            DilogPanel.GetComponent<Animator>().SetBool("Close", false);
            DilogPaneltext.text = "This Weapon is Already Unlocked !";
        }
        else if (score < priceWeapon)
        {
            // Reached only when the gun is above the owned range and gold is short.
            DilogPanel.SetActive(true);
            DilogPanel.GetComponent<Animator>().SetBool("Open", true);
            DilogPanel.GetComponent<Animator>().SetBool("Close", false);
            DilogPaneltext.text = "Insufficient Gold !";
        }
    }

    /// <summary>
    /// Adds one ammo pack to the selected weapon: 5 grenades for index 6, 20 rounds for indexes 4
    /// and 5, and 30 for the rest. The new count is saved before the cap check, which may then
    /// overwrite it.
    /// </summary>
    public void BuyAmmo()
    {
        score = PlayerPrefs.GetInt("GrandScore");

        // Ownership comes from PaidCash, so a gun bought this session qualifies at once.
        if ((score >= ammopriceVar) && (PaidCash[_BtnIndex] == true))
        {
            //my Grenade
            if(_BtnIndex == 6)
            {
                // The grenade count has its own key and ignores totalAmmo[6].
                tempvar = PlayerPrefs.GetInt("grenadeAmmo");

                tempvar += 5;

                PlayerPrefs.SetInt("grenadeAmmo", tempvar);

                GetTotalAmmo = PlayerPrefs.GetInt("grenadeAmmo");

                GetMaxAmmo = PlayerPrefs.GetInt("MaxAmmo" + _BtnIndex + " ");
                print(" Temp Var " + tempvar + "Ammo is : " + GetTotalAmmo + " Index is " + _BtnIndex + "Max Ammo" + GetMaxAmmo);

                tempvar = 0;

            }
            //shotgun x 2
            else if(_BtnIndex == 4 || _BtnIndex == 5)
            {
                tempvar = totalAmmo[_BtnIndex];

                tempvar += 20;

                PlayerPrefs.SetInt("TotalAmmo" + _BtnIndex + " ", tempvar);

                GetTotalAmmo = PlayerPrefs.GetInt("TotalAmmo" + _BtnIndex + " ");

                GetMaxAmmo = PlayerPrefs.GetInt("MaxAmmo" + _BtnIndex + " ");
                print(" Temp Var " + tempvar + "Ammo is : " + GetTotalAmmo + " Index is " + _BtnIndex + "Max Ammo" + GetMaxAmmo);

                tempvar = 0;

            }
            else
            {

                tempvar = totalAmmo[_BtnIndex];

                tempvar += 30;

                PlayerPrefs.SetInt("TotalAmmo" + _BtnIndex + " ", tempvar);

                GetTotalAmmo = PlayerPrefs.GetInt("TotalAmmo" + _BtnIndex + " ");

                GetMaxAmmo = PlayerPrefs.GetInt("MaxAmmo" + _BtnIndex + " ");
                print(" Temp Var " + tempvar + "Ammo is : " + GetTotalAmmo + " Index is " + _BtnIndex + "Max Ammo" + GetMaxAmmo);

                tempvar = 0;
            }



            // Example: stored 100 plus a pack of 30 against a cap of 120 gives 130 ≥ 120, so the
            // saved count becomes 120 and no gold is taken. Stored 60 gives 90, which is kept and
            // charged.
            if ((score >= ammopriceVar) && (GetTotalAmmo >= GetMaxAmmo))
            {
                DilogPanel.SetActive(true);
                DilogPanel.GetComponent<Animator>().SetBool("Open", true);
                DilogPanel.GetComponent<Animator>().SetBool("Close", false);
                DilogPaneltext.text = "Maximum Ammo Reached !";
                // The clamp writes to the key the branch above used: grenadeAmmo for index 6,
                // otherwise "TotalAmmo{i} ". A MaxAmmo key that was never written reads 0, so
                // every purchase lands here and saves 0.
                PlayerPrefs.SetInt(_BtnIndex == 6 ? "grenadeAmmo" : "TotalAmmo" + _BtnIndex + " ", GetMaxAmmo);
            }
            else
            {
                {
                    // The price is deducted only when the new count stays below the cap.
                    PlayerPrefs.SetInt("GrandScore", score - ammopriceVar);
                    GrandTotalText.text = PlayerPrefs.GetInt("GrandScore").ToString();
                    DilogPanel.SetActive(true);
                    DilogPanel.GetComponent<Animator>().SetBool("Open", true);
                    DilogPanel.GetComponent<Animator>().SetBool("Close", false);
                    DilogPaneltext.text = "Ammo Purchased Successfully !"; 
                }
            }
        }
        else if ((score >= ammopriceVar) && (PaidCash[_BtnIndex] == false))
        {
            // Enough gold, but the weapon is not owned.
            DilogPanel.SetActive(true);
            DilogPanel.GetComponent<Animator>().SetBool("Open", true);
            DilogPanel.GetComponent<Animator>().SetBool("Close", false);
            DilogPaneltext.text = "You can't buy ammo First Unlock the Weapon !";         
        }
        else
        {
            // Reached only when gold is below the ammo price, owned or not.
            DilogPanel.SetActive(true);
            DilogPanel.GetComponent<Animator>().SetBool("Open", true);
            DilogPanel.GetComponent<Animator>().SetBool("Close", false);
            DilogPaneltext.text = "Insufficient Gold !";
        }
    }

    //Grenade 
    public void GrenadeChanger(int grenadeIndex)
    {
        // Same selection as GunChanger, but ownership comes from PaidCash rather than prefs and
        // _BtnIndex is left unchanged. BuyBtn and BuyAmmo therefore still act on the last
        // GunChanger selection, while buyGrenade takes its index as an argument.
        for (int j = 0; j < GunsModels.Length; j++)
        {
            if (j == grenadeIndex)
            {

                GunsModels[j].SetActive(true);
                PropertiesPanel.sprite = gunsProperties[j];
                audioSource.Play();
                priceWeapon = weaponsPrice[j];
                ammopriceVar = ammoPrice[j];
                weaponPriceText.text = weaponsPrice[j].ToString();
                ammoPricetext.text = ammoPrice[j].ToString();


                //for wheather purchase or not
                if (PaidCash[grenadeIndex] == false)
                {
                    lockUnlockimage.enabled = true;
                    BuyGunPanel.SetActive(true);
                    BuyAmmoPanel.SetActive(false);
                    lockUnlockimage.sprite = lockandUnlock[1];
                }
                else if(PaidCash[grenadeIndex] == true)
                {
                    BuyGunPanel.SetActive(false);
                    BuyAmmoPanel.SetActive(true);
                    lockUnlockimage.enabled = false;
                }
            }
            else
            {
                GunsModels[j].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Charges priceWeapon, i.e. the price of whichever item was selected last. Ownership is judged
    /// by PaidCash alone, and a successful buy saves GrenadePurchased so that Start and
    /// WeaponHolder pick it up.
    /// </summary>
    public void buyGrenade(int Grenadeindex)
    {
        score = PlayerPrefs.GetInt("GrandScore");

        if(score >= priceWeapon && PaidCash[Grenadeindex] == false)
        {
            PlayerPrefs.SetInt("GrandScore", score - priceWeapon);
            score = PlayerPrefs.GetInt("GrandScore");
            GrandTotalText.text = score.ToString();
            DilogPanel.SetActive(true);
            DilogPaneltext.text = "Grenade Purchased !";
            DilogPanel.GetComponent<Animator>().SetBool("Open", true);
            DilogPanel.GetComponent<Animator>().SetBool("Close", false);
            PaidCash[Grenadeindex] = true;
            PlayerPrefs.SetInt("GrenadePurchased", 1);
            lockUnlockimage.enabled = false;
        }
        else
        {
            DilogPanel.SetActive(true);
            DilogPanel.GetComponent<Animator>().SetBool("Open", true);
            // The failure text depends on ownership: an owned grenade shows the unlocked message
            // even when there is enough gold.
            DilogPaneltext.text = PaidCash[Grenadeindex] ? "This Weapon is Already Unlocked !" : "Insufficient Gold !";
            DilogPanel.GetComponent<Animator>().SetBool("Close", false);
        }
    }

    /// <summary>
    /// Flips the animator flags back. The panel stays active, and the next handler reopens it by
    /// setting Open to true.
    /// </summary>
    public void Close()
    {
        DilogPanel.GetComponent<Animator>().SetBool("Close", true);
        DilogPanel.GetComponent<Animator>().SetBool("Open", false);
    }
}
