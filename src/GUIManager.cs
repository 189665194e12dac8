/*
 * Drives the menu and in-game UI. Most button handlers play the click sound, and scene changes
 * mostly go through the LoadLevel coroutine. That coroutine shows the loading panel with a random
 * tip, fills a progress bar and pulses the tip's alpha until the async load finishes. Awake reads
 * the saved level progress for the current country from PlayerPrefs, and Start uses it to unlock
 * the level buttons up to that index. Country, category and button choices go into DatabaseScript
 * statics that later scenes read. Pausing sets Time.timeScale to 0 and flags
 * AdsCaller.showInterstitial, and resuming sets it back to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class GUIManager : MonoBehaviour
{
	[Header("Loading Screen Async Prop")]
	public Image LoadingFillImage;
	public Text LoadingText;
	public GameObject LoadingPanel;

	[Header("Quit Panel Properties")]
	public GameObject QuitPanel;

	[Header("Player Pref Properties")]
	public int GrandScore;
	public Text grandScoreText;

	[Header("Paused Menu Properties")]
    public GameObject PausePanel;
    public GameObject ObjectiveDialog;

	[Header("Level Lock/Unlock Buttons Properties")]
	public Button[] levelbuttons;
	public Sprite[] levelunlockimages;
	public Sprite levelockimages;

	[Header("Game Tips Properties")]
	[TextArea(3, 5)]
	public string[] TipsArray;
	public Text tipsText;

	public GameObject panelNotInMision;
	/// <summary>
	/// Highest unlocked button index on this scene's level page; buttons with index &lt;= levelData
	/// are unlocked. It is set in Awake and read in Start, so in scenes outside the switch it stays
	/// 0 and only the first button unlocks.
	/// </summary>
	int levelData;
	/// <summary>
	/// True while the tip text fades out, false while it fades in. It is set to true in Awake.
	/// </summary>
	bool TimeReached;
	public static bool isComplete = false;

    [SerializeField]
    AudioSource audioSource;
    public WeaponHolder weaponHolder;

    /// <summary>
    /// Alpha change per second for the tip fade. At 0.1, one fade between alpha 1 and 0.1 takes
    /// about 9 seconds.
    /// </summary>
    public float delayTime = 0.1f;

    void Awake ()
	{
        TimeReached = true;
		if (grandScoreText != null)
        {
            grandScoreText.text = PlayerPrefs.GetInt("GrandScore").ToString();
		}

         // Each country reads its own key: 1 reads "levelData", 2 reads "levelData2" and 3 reads
         // "levelData3", and a missing key reads as 0. Scenes 5–7 subtract a fixed offset first.
         // For example, a saved 7 in scene 5 gives 7 - 5 = 2, which unlocks buttons 0–2. Scene 7
         // handles only countries 2 and 3.
         switch (SceneManager.GetActiveScene().buildIndex)
        {
		case 4:
			if (DatabaseScript.countryIndex == 1) {
				levelData = PlayerPrefs.GetInt ("levelData");
			}
			if (DatabaseScript.countryIndex == 2) {
				levelData = PlayerPrefs.GetInt ("levelData2");
			}
			if (DatabaseScript.countryIndex == 3) {
				levelData = PlayerPrefs.GetInt ("levelData3");
			}
			break;
		case 5:
			if (DatabaseScript.countryIndex == 1) {
				levelData = PlayerPrefs.GetInt ("levelData")-5;
			}
			if (DatabaseScript.countryIndex == 2) {
				levelData = PlayerPrefs.GetInt ("levelData2")-5;
			}
			if (DatabaseScript.countryIndex == 3) {
				levelData = PlayerPrefs.GetInt ("levelData3")-5;
			}
			break;
		
		case 6:
			if (DatabaseScript.countryIndex == 1) {
				levelData = PlayerPrefs.GetInt ("levelData")-13;
			}
			if (DatabaseScript.countryIndex == 2) {
				levelData = PlayerPrefs.GetInt ("levelData2")-13;
			}
			if (DatabaseScript.countryIndex == 3) {
				levelData = PlayerPrefs.GetInt ("levelData3")-13;
			}
			break;
		
		case 7:
		
			if (DatabaseScript.countryIndex == 2) {
				levelData = PlayerPrefs.GetInt ("levelData2")-25;
			}
			if (DatabaseScript.countryIndex == 3) {
				levelData = PlayerPrefs.GetInt ("levelData3")-25;
			}
			break;
		}
    }
	
    void Start()
    {
        isComplete = false;

		if (levelbuttons != null)
		{
			for (int i = 0; i < levelbuttons.Length; i++) 
			{
				// Unlocked buttons take their sprite from the same index in levelunlockimages. A
				// negative levelData, left after the offset, locks every button.
				if (i <= levelData) {
					levelbuttons [i].GetComponent<Image> ().sprite = levelunlockimages [i];
					levelbuttons [i].interactable = true;
				} else {
					levelbuttons [i].interactable = false;
					levelbuttons [i].GetComponent<Image> ().sprite = levelockimages;
				}
			}
		}
		if(QuitPanel != null)
        {
            QuitPanel.SetActive(false);
        }
		if(LoadingPanel != null)
        {
            LoadingPanel.SetActive(false);
        }
        if(PausePanel != null)
        {
            PausePanel.SetActive(false);
        }
        if(panelNotInMision != null)
		{
			panelNotInMision.SetActive(false);
		}
        // The handlers below call audioSource.Play() directly, so this lookup supplies a source
        // from the same GameObject when none was assigned in the Inspector.
        if (audioSource == null)
        {
            audioSource = GetComponent<AudioSource>();
            audioSource.playOnAwake = false;
        }
    }
	public void Adverstize()
	{
		Application.OpenURL("market://details?id=com.eldaza.policeencounter.story2");
	}
	/// <summary>
	/// Play, Store and MainMenu all do the same thing: they play the click sound, then load the
	/// given build index asynchronously.
	/// </summary>
	public void Play(int sceneIndex)
	{
        
            audioSource.Play();
        
        StartCoroutine(LoadLevel(sceneIndex));
	}

	public void Setting()
	{
		
	}
	public void Store(int sceneIndex)
	{
        
            audioSource.Play();
        
        StartCoroutine(LoadLevel(sceneIndex));
	}

	// On click this will get call for validations
	public void Quit()
	{
        if (QuitPanel != null)
        {
            audioSource.Play();
        }
        QuitPanel.SetActive (true);
	}
    public void No()
	{
        if (QuitPanel != null)
        {
            audioSource.Play();
        }
        QuitPanel.SetActive (false);
	}
	// Quit the App for the Testing In built device
	public void CloseApp()
	{
        if (QuitPanel != null)
        {
            audioSource.Play();
        }
        // Application.Quit has no effect inside the Editor.
        Application.Quit ();
	}
    /// <summary>
    /// With timeScale at 0, deltaTime-driven motion and WaitForSeconds stall until ResumeGame sets
    /// it back to 1.
    /// </summary>
    public void PausedMenu()
    {
		AdsCaller.showInterstitial = true;
        PausePanel.SetActive(true);
        audioSource.Play();
        Time.timeScale = 0;
    }
    public void ResumeGame()
    {
        PausePanel.SetActive(false);
        audioSource.Play();
        Time.timeScale = 1;
    }

    public void MainMenu(int MenuIndex)
    {
      
            audioSource.Play();
        
        StartCoroutine(LoadLevel(MenuIndex));
    }

	/// <summary>
	/// Country 1 with category 4 shows the not-in-mission panel instead of loading, but only when
	/// that panel is assigned. Categories 1–4 load scenes 4–7 (category + 3), the same scenes Awake
	/// handles. Any other value is only stored.
	/// </summary>
	public void CategoryMission(int category)
	{
		DatabaseScript.catagoryIndex = category;

		if (DatabaseScript.countryIndex == 1 && DatabaseScript.catagoryIndex==4) 
		{
			if (panelNotInMision != null) {
				panelNotInMision.SetActive (true);
				return;
			}
		}
		if (DatabaseScript.catagoryIndex == 1 || DatabaseScript.catagoryIndex==2 || DatabaseScript.catagoryIndex==3 || DatabaseScript.catagoryIndex==4) {
			StartCoroutine (LoadLevel (DatabaseScript.catagoryIndex + 3));
		}
		print ("catagory Index :" + DatabaseScript.catagoryIndex);
	}
	public void OK()
	{
		if(panelNotInMision != null)
		{
			audioSource.Play();
		}
		panelNotInMision.SetActive(false);
	}
	/// <summary>
	/// Stores the chosen country for Awake's key lookup, then loads scene 2.
	/// </summary>
	public void CountryIndex(int index)
	{
        DatabaseScript.countryIndex = index;
      
            audioSource.Play();
        
        print ("Country index: " + DatabaseScript.countryIndex);
        StartCoroutine(LoadLevel(2));
    }

	/// <summary>
	/// The scene depends only on countryIndex: 1 loads 8, 2 loads 9 and 3 loads 10. Any other
	/// country loads nothing.
	/// </summary>
	public void levelStart(int index)
	{
		if (DatabaseScript.countryIndex == 1) {
			loadLevel (DatabaseScript.countryIndex + 7);
		} else if (DatabaseScript.countryIndex == 2) {
			loadLevel (DatabaseScript.countryIndex + 7);
		} else if (DatabaseScript.countryIndex == 3) {
			loadLevel (DatabaseScript.countryIndex + 7);
		} 
	}
	/// <summary>
	/// Only records which button was pressed and plays the sound; it loads nothing.
	/// </summary>
	public void BtnIndex(int btnIndex)
    {
        DatabaseScript.buttonIndex = btnIndex;
        
            audioSource.Play();
    }

	public void loadLevel(int index)
	{
		
		StartCoroutine(LoadLevel(index));

	}

	/// <summary>
	/// The load starts before the panel is shown. When LoadingPanel is assigned, TipsArray must be
	/// non-empty and tipsText set. The loop yields once per frame until the operation is done.
	/// </summary>
	IEnumerator LoadLevel(int SceneIndex)
	{
       AsyncOperation operation = SceneManager.LoadSceneAsync (SceneIndex);
        if (LoadingPanel != null)
        {
            LoadingPanel.SetActive(true);
            tipsText.text = TipsArray[Random.Range(0, TipsArray.Length)];
        }
		else
		{
			Debug.LogError("Assign Loadpanel");
		}
    
		while(!operation.isDone)
		{
			// Rounds progress to two decimals. For example, 0.456 becomes Round(45.6) / 100 = 0.46
			// and is shown as "46 %".
			float progress = Mathf .Round (operation.progress * 100) / 100;
			LoadingFillImage.fillAmount = progress;
			LoadingText.text = (progress * 100).ToString () + " %";
            Color LowColorAlpha = new Color(0, 0, 0, 0.1f);
            Color FullColorAlpha = new Color(0, 0, 0, 1);
            // The tip alpha ping-pongs between 0.1 and 1. It fades out while TimeReached is true,
            // switches to fading in once alpha reaches 0.1, and switches back at 1. The direction
            // is kept in TimeReached across frames.
            if(tipsText.color.a >= LowColorAlpha.a && TimeReached)
            {
                
                tipsText.color -= new Color(0, 0, 0, delayTime * Time.deltaTime);
                if(tipsText.color.a <= LowColorAlpha.a)
                {
                    TimeReached = false;
                }
            }
            else
            {
                tipsText.color += new Color(0,0,0, delayTime * Time.deltaTime);
                if(tipsText.color.a >= FullColorAlpha.a)
                {
                    TimeReached = true;
                }
            }
        
			yield return null;
		}

	}
    /// <summary>
    /// Reloads the active scene through the loading screen. Next, by contrast, reloads it
    /// synchronously with no loading screen.
    /// </summary>
    public void retry()
    {
        int sceneIndex = SceneManager.GetActiveScene().buildIndex;
    
            audioSource.Play();
        
        StartCoroutine(LoadLevel(sceneIndex));
    }
    /// <summary>
    /// ObjectiveDialog needs an Animator; its opening is driven by the DOpen and DClose bools.
    /// </summary>
    public void ShowObjectiveDialog()
    {
        ObjectiveDialog.SetActive(true);
        
            audioSource.Play();
        
        ObjectiveDialog.GetComponent<Animator>().SetBool("DOpen", true);
        ObjectiveDialog.GetComponent<Animator>().SetBool("DClose", false);
    }
    public void Next()
    {
        int sceneIndex = SceneManager.GetActiveScene().buildIndex;
    
            audioSource.Play();
        
        SceneManager.LoadScene(sceneIndex);
    }
    /// <summary>
    /// Each gun needs a WeaponBehavior. The gun at index 6 is saved only as "grenadeAmmo". The
    /// others get keys with a trailing space that readers must match exactly; for example, i = 2
    /// gives "TotalAmmo2 " and "LeftAmmo2 ".
    /// </summary>
    public void SaveBulletsData()
    {
        if (weaponHolder != null)
        {
            for (int i = 0; i < weaponHolder.guns.Length; i++)
            {
                WeaponBehavior wb = weaponHolder.guns[i].GetComponent<WeaponBehavior>();
                if (i == 6 )
                {
                    PlayerPrefs.SetInt("grenadeAmmo", wb.ammo);
                    print(PlayerPrefs.GetInt("grenadeAmmo",wb.ammo));
                    continue;
                }
                
                        PlayerPrefs.SetInt("TotalAmmo" + i + " ",wb.ammo);
                    
                 PlayerPrefs.SetInt("LeftAmmo" + i + " ", wb.bulletsLeft);
                
            }
        }
    }

	/// <summary>
	/// Builds an Android ACTION_SEND text intent carrying the store link for this app's identifier,
	/// then opens a chooser from Unity's current activity. The AndroidJava calls only work in an
	/// Android build.
	/// </summary>
	public void share()
	{
		string shareSubject = "Share App";
		string shareString = "https://play.google.com/store/apps/details?id=" + Application.identifier;
		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
		intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), shareSubject);
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), shareString);

		AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");
		AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject> ("createChooser", new object[2] { intentObject, "Share Via" });
		currentActivity.Call ("startActivity", chooser);

	}

	public void MoreGames()
	{
		Application.OpenURL("market://search?q=pub:" + Application.companyName);
	}

	public void RateUs()
	{
		Application.OpenURL("market://details?id=" + Application.identifier);
	}
}
