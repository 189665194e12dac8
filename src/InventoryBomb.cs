/*
 * Holds static pickup flags shared across scripts; Start marks door key 0 as owned.
 */
using UnityEngine;

public class InventoryBomb : MonoBehaviour 
{
	public static bool[] Bomb =  new bool[2];
	public static bool[] DoorKeys =  new bool[10];

	void Start()
	{
		DoorKeys [0] = true;
	}

}
