/*
 * When the player touches it, plays the pickup sound, sets Bomb[index] (0 or 1) in the shared
 * flags and destroys itself.
 */
using UnityEngine;

public class MinePickUp : MonoBehaviour 
{
	public AudioSource source;
	public GameManager manager;
	public int index;
	public InventoryBomb InventoryBomb;

        void OnTriggerEnter(Collider col)
        {
        if (col.gameObject.CompareTag("Player"))
		{
			source.Play ();
			if (InventoryBomb.Bomb != null) 
			{
				InventoryBomb.Bomb[index]= true;
			}
			Destroy (gameObject);
		}
        }

}
