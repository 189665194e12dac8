using UnityEngine;

/// <summary>
/// The player's choices carried from one scene to the next: country, mission category and the
/// level button that was pressed.
/// </summary>
public class DatabaseScript : MonoBehaviour
{
	public static int countryIndex;
	public static int catagoryIndex;
	public static int buttonIndex;
}
