/*
 * Runs a timed bomb mission and its end states. Once bombAssigned reaches one, Update counts
 * mainTimer down, copies it to every timer label, ticks a sound each second and shows a red or
 * green alert depending on distanceReached against 30 units. At zero the explosion sound plays
 * once. A player still inside then takes repeated damage through PainEfect, while one who got
 * clear gets Wait, which tallies scores, saves progress to PlayerPrefs and freezes time. The
 * static flags are reset in Start because statics keep their values across scene reloads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    //PainFx
    public GameObject painFadeObj;
    public GameObject MissionCompletePanel;
    /// <summary>
    /// Unused; the blast zone is the fixed 30-unit check on distanceReached.
    /// </summary>
    public float radius = 5;
    /// <summary>
    /// Opaque dark red tint handed to PainFade.FadeIn for each damage flash.
    /// </summary>
    Color PainColor = new Color(0.221f, 0f, 0f, 1f);

    [Header("Properties of GameOver")]
    public GameObject GameOverPanel;
    public static bool GameOver = false;

    [Header("Properties for TNT Bomb Mission 3")]
    public Text timerText;
    /// <summary>
    /// Seconds left on the bomb; Awake shows it as the starting label and Update decrements it by
    /// frame time.
    /// </summary>
    public float mainTimer;
    public Text[] bombTimerText;
    public Transform Player;
    public bool CheckPlayerExist;
    public static bool exist;
    public LayerMask PlayerMask;
    public AudioClip timerClip;
    public AudioClip BombExplosionSound;
    /// <summary>
    /// Running total from bombAssign; the countdown starts once it is one or more.
    /// </summary>
    public static int bombAssigned;
    public static float distanceReached;
    public Texture2D painTexture;
    /// <summary>
    /// Guard so the explosion clip plays once rather than every frame after zero.
    /// </summary>
    public static bool isPlayedBombSound;

    [Header("Properties Alert Notification")]
    public GameObject AlertNotificationPanel;
    public Image AlertNotificationImage;
    public Text AlertNotiText;
    public Sprite[] AlertImages;

    public static bool MissionCpmlete;
    public AudioSource audioSource;
    float time = 0f;
    /// <summary>
    /// Latches true the first frame the player is beyond 30 units and stays true until Start, so
    /// walking back in still counts as secure.
    /// </summary>
    bool OutOfRadius = false;

    private Animator anim;
    public FPSPlayer player;

    [Header("Properties for General Mission")]
    public int targetKillScore, enemykillScore;
    public Text targetKillText, enemyKillText, bonusScoreText;
    int levelData;
    bool BombPlanted;
    /// <summary>
    /// Frame-time accumulators that pace damage ticks and timer ticks independently.
    /// </summary>
    float delaytime=0f,bombTime;
    /// <summary>
    /// Shared by game over and mission complete, so only one ad flag is raised per scene.
    /// </summary>
    bool onceAd;

    void Awake()
    {
        for (int i = 0; i < bombTimerText.Length; i++)
        {
            bombTimerText[i].text = mainTimer.ToString("F");
        }
        // Done in Awake because Start reads components from Player; the scene needs an object
        // tagged Player, or this throws.
        Player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    void Start()
    {
        onceAd = false;
        AlertNotificationPanel.SetActive(false);
        AlertNotificationImage = AlertNotificationPanel.GetComponentInChildren<Image>();
        AlertNotiText = AlertNotificationPanel.GetComponentInChildren<Text>();

        if (timerText != null)
            timerText.enabled = false;

        anim = AlertNotificationPanel.GetComponent<Animator>();

        MissionCompletePanel.SetActive(false);
        GameOverPanel.SetActive(false);
        
        GameOver = false;
        // Earlier end states set timeScale to 0, so it is restored for the new round.
        Time.timeScale = 1;
        audioSource = Player.GetComponent<AudioSource>();
        OutOfRadius = false;
        exist = false;
        bombAssigned = 0;
        distanceReached = 0;
        levelData = 0;
        player = Player.GetComponent<FPSPlayer>();
        targetKillScore = 0; 
        enemykillScore = 0;
        BombPlanted = false;
        delaytime = 0f;
        bombTime=0f;
    isPlayedBombSound=false;
   }


    void Update()
    {

        if (bombAssigned >= 1)
        {
            if (mainTimer > 0)
            {
                timerText.enabled = true;
                mainTimer -= Time.deltaTime;

                for (int i = 0; i < bombTimerText.Length; i++)
                {
                    bombTimerText[i].text = mainTimer.ToString("F");
                }
                timerText.text = mainTimer.ToString("F");

                // Raised every frame of the countdown for another script to read.
                DestroyTruckScript.checkDistance = true;

                BombTimerSound();

                // For example, at distance 25 the alert reads Danger; after one frame at 31 it
                // latches Secure, even if the distance drops back to 25.
                if (distanceReached <= 30 && !OutOfRadius)
                {
                    AlertNotificationPanel.SetActive(true);
                    AlertNotificationImage.sprite = AlertImages[0];
                    AlertNotiText.color = Color.red;
                    AlertNotiText.text = "Danger..";
                }
                else
                {
                    AlertNotificationImage.sprite = AlertImages[1];
                    AlertNotiText.color = Color.green;
                    OutOfRadius = true;
                    AlertNotiText.text = "Secure..";
                }
                
            }
            else
            {
                // Written explicitly so every label ends at zero rather than at the last positive
                // value shown.
                timerText.text = "0.00";
                for (int i = 0; i < bombTimerText.Length; i++)
                {
                    bombTimerText[i].text = timerText.text;
                }
                timerText.enabled = false;
                if(!isPlayedBombSound){
                    audioSource.PlayOneShot(BombExplosionSound);
                isPlayedBombSound=true;}
                // Inside the radius at zero, damage ticks each frame until hit points reach zero,
                // which freezes time.
                if (distanceReached <= 30 && !OutOfRadius)
                {
                                        PainEfect();
                    if(player.hitPoints<=0){
                    GameOverFunc();
                }
                }
                else if (!GUIManager.isComplete){
                    // This is started every frame once the player is clear, until the tally has
                    // run. The first copy to finish stops the others and freezes time, so the
                    // tally runs once.
                    StartCoroutine(Wait());
                }
            }


        }
        // Checked every frame, bomb or not; the interstitial is flagged only on the first death
        // frame.
        if (player.hitPoints <= 0)
        {
            if (!onceAd)
            {
                AdsCaller.showInterstitial = true;
                onceAd = true;
            }

            GameOverPanel.SetActive(true);
            GameOverFunc();
        }
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(2);
        if (!onceAd)
        {
            AdsCaller.showVideo = true;
            onceAd = true;
        }
        MissionCompletePanel.SetActive(true);
        targetKillText.text = targetKillScore.ToString();
        enemyKillText.text = enemykillScore.ToString();
        // GetInt yields 0 for a missing key. For example, a stored 1000 plus 500 target and 100
        // enemy points gives 600 earned and 1600 saved.
        int GrandTotal = PlayerPrefs.GetInt("GrandScore");
        int earnedGolds = targetKillScore + enemykillScore;
        GrandTotal += earnedGolds;
        bonusScoreText.text = earnedGolds.ToString();
        PlayerPrefs.SetInt("GrandScore", GrandTotal);
        // Unlocks the next level only when the current button is at or beyond the saved one:
        // button 3 with saved 3 stores 4, while replaying button 1 changes nothing. Each
        // countryIndex from 1 to 3 has its own key; other values save nothing.
        if (DatabaseScript.countryIndex == 1)
        {
            levelData = PlayerPrefs.GetInt("levelData");
            if (DatabaseScript.buttonIndex >= levelData)
            {
                PlayerPrefs.SetInt("levelData", levelData + 1);
            }
        }
        if (DatabaseScript.countryIndex == 2)
        {
            levelData = PlayerPrefs.GetInt("levelData2");
            if (DatabaseScript.buttonIndex >= levelData)
            {
                PlayerPrefs.SetInt("levelData2", levelData + 1);
            }
        }
        if (DatabaseScript.countryIndex == 3)
        {
            levelData = PlayerPrefs.GetInt("levelData3");
            if (DatabaseScript.buttonIndex >= levelData)
            {
                PlayerPrefs.SetInt("levelData3", levelData + 1);
            }
        }
        GUIManager.isComplete = true;
        // Stops the other copies of Wait started in later frames before time is frozen.
        StopAllCoroutines();
        
        Time.timeScale=0;
    }

    public void bombAssign(int bombVal)
    {
        bombAssigned = bombAssigned + bombVal;
    }

    /// <summary>
    /// Targets adds 500 and restarts the tally, so it appears two seconds later. Trigger adds 500
    /// and cancels any pending tally without starting one. Flesh adds 50. Other tags are ignored.
    /// </summary>
    public void GameCompleteData(string tag) {
        switch (tag)
            {
                case "Targets":
                    StopAllCoroutines();
                    targetKillScore += 500;
                StartCoroutine(Wait());
                    break;
                case "Trigger":
                    StopAllCoroutines();
                    targetKillScore += 500;
                    break;
                case "Flesh":
                    enemykillScore += 50;
                    break;
        }
    }

  /// <summary>
  /// Adds 10 damage once 0.7 seconds of frame time have built up, so 100 hit points last about
  /// seven seconds. The clip is chosen by the remaining hit points: 10 or less plays die, under 40
  /// plays painBig, otherwise painLittle.
  /// </summary>
  void PainEfect () {
        delaytime += Time.deltaTime;
        print (" delaytime  | "+delaytime);

        if (delaytime >= .7f) {
            player.hitPoints -= 10;

            // Each flash is a fresh instance that is destroyed half a second later.
            GameObject cameraFlash = Instantiate(painFadeObj); 
            //Adding Pain material to the screen.
            cameraFlash.GetComponent<PainFade>().FadeIn(PainColor, painTexture, 1);

            //Destroying the Instantiated material.
            Destroy(cameraFlash, .5f);

            //Some sound effect that need to be played.                        
            if (player.hitPoints <= 10) {
                player.otherfx.clip = player.die;
                player.otherfx.PlayOneShot(player.otherfx.clip, 1.0F);
            }
            else if (player.hitPoints < 40) {
                player.otherfx.clip = player.painBig;
                player.otherfx.PlayOneShot(player.otherfx.clip, 1.0F);
            }
            else{
                player.otherfx.clip = player.painLittle;
                player.otherfx.PlayOneShot(player.otherfx.clip, 1.0F);
            }
            delaytime=0f;
        }
}
/// <summary>
/// Plays the tick once per second of frame time accumulated during the countdown.
/// </summary>
void BombTimerSound(){
    bombTime += Time.deltaTime;
          
            if (bombTime >= 1f) {
                audioSource.PlayOneShot(timerClip);          
            bombTime=0f;
            }
}
/// <summary>
/// Freezing timeScale also halts the countdown, damage pacing and any WaitForSeconds still pending.
/// </summary>
void GameOverFunc()
    {
        GameOver = true;
        Time.timeScale = 0;
    }
}
