/*
 * Lets the player plant a bomb at this trigger by holding the "Melee Attack" button until a radial
 * fill completes. Entering the trigger as Player shows the action button; each frame in range,
 * holding starts a filling step, and releasing resets the fill and timer. A full fill activates
 * the first child, reports to the GameManager, disables the collider and plays the sound.
 * Separately, it writes the distance to the player when the static checkDistance is set, and
 * starts explosion particles once GameManager.isPlayedBombSound is true.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DestroyTruckScript : MonoBehaviour {

    [Header("Properties")]
    public bool playerColide;
    public GameObject actionButton;
    public GameObject target;
    public float endTime;
    float time;
    public bool playerExist;
    public bool isPlanted;
    /// <summary>
    /// Static, so every instance shares it; Start clears it and other code sets it.
    /// </summary>
    public static bool checkDistance;
    public GameManager Manager;
    public AudioSource audiosource;
    [Header("UI Elements")]
    public Image loadingImage;
    public Text loadigText;
    public ParticleEmitter explosionParticles;
    Animator anim;
	// Use this for initialization
	void Awake()
    {
        target = GameObject.FindGameObjectWithTag("Player");
        Manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        audiosource = GetComponent<AudioSource>();
    }
    void Start ()
    {
        loadigText.enabled = false;
        loadingImage.enabled = false;
        actionButton.SetActive(false);
        anim = actionButton.GetComponent<Animator>();
        playerExist = false;
        isPlanted = false;
        checkDistance = false;
        explosionParticles.emit = false;
    }
	
	// Update is called once per frame
	void Update () 
    {
        if(playerColide)
        {
            // Checked every frame, so letting go for one frame resets the fill to zero.
            if (ControlFreak2.CF2Input.GetButton("Melee Attack"))
            {
                OnPointer();
            }
            else
            {
                OnPointerUp();
            }
        }

		if(checkDistance)
        {
            GameManager.distanceReached = Vector3.Distance(gameObject.transform.position, target.transform.position);
        }

        //particles trigger
        if (GameManager.isPlayedBombSound)
        {
            explosionParticles.emit = true;
        }

	}
    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.CompareTag("Player"))
        {
            playerColide = true;
            actionButton.SetActive(true);
        }
    }
    /// <summary>
    /// Takes no collider, so any object leaving hides the button, not only the player.
    /// </summary>
    void OnTriggerExit()
    {
        playerColide = false;
        actionButton.SetActive(false);
    }

    void OnPointer()
    {
        // isPlanted stops new filling steps after planting, even though OnPointerUp resets the
        // fill to zero.
        if(loadingImage.fillAmount != 1.0f && !isPlanted)
        {
            loadingImage.enabled = true;
            loadigText.enabled = true;
            anim.SetBool("playing", false);
            anim.SetBool("Idle", true);
            loadigText.text = "Planting...";
            // A new coroutine starts on every frame the button is held, and all of them add to the
            // same time field.
            StartCoroutine(StartFilling());
        }
    }
    void OnPointerUp()
    {
        if(loadigText != null && loadingImage != null)
        {
            loadingImage.enabled = false;
            loadigText.enabled = false;
            anim.SetBool("playing", true);
            anim.SetBool("Idle", false);
            loadingImage.fillAmount = 0.0f;
            time = 0.0f;
        }
    }
    IEnumerator StartFilling()
    {
        time += Time.deltaTime;
        if(time >= endTime)
        {
            time = 0.0f;
            // 50 steps of 0.02 take the fill from 0 to 1.
            loadingImage.fillAmount += 0.02f;
            yield return new WaitForSeconds(0.1f);
            if (loadingImage.fillAmount == 1)
            {               

                transform.GetChild(0).gameObject.SetActive(true);
                loadigText.enabled = false;
                loadingImage.enabled = false;
                isPlanted = true;
                anim.SetBool("Idle", true);
                anim.SetBool("playing", false);
                StopCoroutine(StartFilling());
                Manager.bombAssign(1);
                Manager.GameCompleteData(transform.tag);
                actionButton.SetActive(false);
                // With the collider off, no more trigger events arrive, so the button stays
                // hidden.
                GetComponent<BoxCollider>().enabled = false;
                audiosource.Play();
                loadingImage.fillAmount = 0.0f;
            }
            
        }
       
    }

}
