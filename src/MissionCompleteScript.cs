/*
 * Shows the mission-complete panel and freezes time when the player enters this trigger.
 */
using UnityEngine;

public class MissionCompleteScript : MonoBehaviour
{
    public GameObject MissionCompletePanel;
    public bool MissionComplete;
    void Start()
    {
        MissionCompletePanel.SetActive(false);
    }
    // Trigger call when player enter this clollider
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            MissionComplete = true;
            MissionCompletePanel.SetActive(true);
            Time.timeScale = 0;
        }
        else
        {
            // Any other collider entering clears MissionComplete, even after the player set it.
            MissionComplete = false;
        }
    }

}
