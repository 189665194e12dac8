/*
 * Opens the door with sound when a Player or Flesh collider enters, and closes it when anything
 * leaves.
 */
using UnityEngine;

public class DoorTrigger : MonoBehaviour {

    public AudioClip[] DoorStateSounds;
    Animator anim;
    AudioSource audioSource;
	// Use this for initialization
	void Start () 
    {
        anim = GetComponent<Animator>();
        audioSource = GetComponent<AudioSource>();
	}
	void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.CompareTag("Player")||col.gameObject.CompareTag("Flesh"))
        {
            anim.SetBool("Open",true);
            anim.SetBool("Close",false);
            // DoorStateSounds needs at least two clips: index 0 for opening, 1 for closing.
            audioSource.PlayOneShot(DoorStateSounds[0]);
        }
    }
    void OnTriggerExit()
    {
        anim.SetBool("Open",false);
        anim.SetBool("Close",true);
        audioSource.PlayOneShot(DoorStateSounds[1]);
    }
}
