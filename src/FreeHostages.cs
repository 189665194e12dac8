/*
 * Plays the Rescue animation when the player enters this trigger, then reports this object's tag
 * to the scene's GameManager as completion data.
 */
using UnityEngine;

public class FreeHostages : MonoBehaviour 
{
	GameManager Manager;
	Animator anim;
	// Use this for initialization
	void Awake () 
	{
		Manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.CompareTag("Player"))
		{
			GetComponent<Animator> ().SetTrigger ("Rescue");
			Manager.GameCompleteData (transform.tag);
		}
	}

}
