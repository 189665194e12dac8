/*
 * Lets the player hack by holding the ControlFreak2 "HackButton" while inside this trigger.
 * Entering shows the button, holding fills loadingImage step by step, and releasing resets the
 * progress. When the fill reaches 1, the object is marked hacked, the button hides and this
 * object's tag is reported to the GameManager.
 */
using System.Collections;
using System.Collections.Generic;
using ControlFreak2;
using UnityEngine;
using UnityEngine.UI;

public class HackLaptop : MonoBehaviour
{
    public GameObject player;
    public GameObject hackButton;
    public float endTime;
    public bool isHacked;
    public bool playerColide;
    public GameManager Manager;

    [Header("UI Elements")]
    public Image loadingImage;
    public Text loadigText;

    /// <summary>
    /// Time accumulated toward the next fill step. It is reset when a step fires or when the button
    /// is released.
    /// </summary>
    private float time ;
    Animator btnanim;
    void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        Manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    void Start()
    {
        loadigText.enabled = false;
        loadingImage.enabled = false;
        hackButton.SetActive(false);
        btnanim = hackButton.GetComponent<Animator>();
    }
    void Update()
    {
        if (playerColide)
        {
            if(CF2Input.GetButton("HackButton"))
            {
                     print("On Pointer Calling");
                     OnPointer();
            }
            else
            {
                OnPointerUp();
            }
        }
           
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("Player"))
        {
            hackButton.SetActive(true);
            playerColide = true;
        }
    }
    /// <summary>
    /// Any collider leaving the trigger clears playerColide, not only the player.
    /// </summary>
    void OnTriggerExit()
    {
        playerColide = false;
        hackButton.SetActive(false);
    }
    void OnPointer()
    {
        if (loadingImage.fillAmount != 1 && isHacked == false)
        {
                print("On Pointer Calling");
            loadingImage.enabled = true;
            loadigText.enabled = true;
            btnanim.SetBool("playing", false);
            btnanim.SetBool("Idle", true);
            loadigText.text = "Hacking...";
            StartCoroutine(StartFilling());
        }

    }
    /// <summary>
    /// Runs on every frame the button is not held while in range, so progress never survives a
    /// release.
    /// </summary>
    void OnPointerUp()
    {
        if(loadigText != null && loadingImage != null)
        {
            loadingImage.enabled = false;
            loadigText.enabled = false;
            btnanim.SetBool("playing", true);
            btnanim.SetBool("Idle", false);
            loadingImage.fillAmount = 0;
            time = 0;
        }
    }
    /// <summary>
    /// Each call does a single step rather than looping, and Update starts one per held frame, so
    /// time grows by one deltaTime per frame. Once time passes endTime, the fill grows by 0.02, and
    /// the completion check runs 0.1 s later. Fifty steps reach 1.
    /// </summary>
    IEnumerator StartFilling()
    {
        time += Time.deltaTime;
        if (time >= endTime)
        {
            time = 0;
            loadingImage.fillAmount += 0.02f;
            yield return new WaitForSeconds(0.1f);
            if (loadingImage.fillAmount == 1)
            {
                loadigText.enabled = false;
                loadingImage.enabled = false;
                isHacked = true;
                btnanim.SetBool("Idle", true);
                btnanim.SetBool("playing", false);
                StopCoroutine(StartFilling());
                Manager.GameCompleteData(transform.tag);
                hackButton.SetActive(false);
                loadingImage.fillAmount = 0;
            }
        }
    }

}
