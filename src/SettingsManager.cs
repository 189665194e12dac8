/*
 * Copies the sound slider into the static AudioVolume and the listener volume every frame.
 * Graphics quality is kept in PlayerPrefs under "ChosedQuality", which defaults to 1 on first run.
 * Start restores the saved level and ticks its toggle, and ChangeQuality maps the active toggle's
 * name to a level.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class SettingsManager : MonoBehaviour 
{
    public static float AudioVolume = 0.5f;
    public Slider soundslider;
    public Toggle CurrentQuality
    {
        get { return Quality.ActiveToggles().FirstOrDefault(); }
    }
    ToggleGroup Quality;
    Toggle[] allToggles;
    int chosenQuality;
    // Use this for initialization
    void Start()
    {

        Quality = GetComponent<ToggleGroup>();
        allToggles = Quality.GetComponentsInChildren<Toggle>();
       
		if (!PlayerPrefs.HasKey("ChosedQuality"))
        {
            PlayerPrefs.SetInt("ChosedQuality",1);
            chosenQuality = 1;
        }
        else
        {
            chosenQuality = PlayerPrefs.GetInt("ChosedQuality");
        }
        ToggleActive(chosenQuality);
        QualitySettings.SetQualityLevel(chosenQuality);
        soundslider.value = AudioVolume;
    }
    void ToggleActive(int id)
    {
        // Saved levels are 0, 1 or 3, so 3 is clamped to toggle index 2; this needs at least three
        // child toggles in low, medium, high order.
        if (id > 2)
            id = 2;
        allToggles[id].isOn = true;
    }
    // Update is called once per frame
    void Update()
    {
        AudioVolume = soundslider.value;
        AudioListener.volume = AudioVolume;
    }
    public void ChangeQuality()
    {
        // Names are matched exactly. "high" maps to quality level 3, not 2, and any other name
        // changes nothing.
        switch (CurrentQuality.name)
        {
            case "low":

                QualitySettings.SetQualityLevel(0);
                PlayerPrefs.SetInt("ChosedQuality",0);
                break;
            case "medium":
                QualitySettings.SetQualityLevel(1);
                PlayerPrefs.SetInt("ChosedQuality", 1);
                break;
            case "high":
                QualitySettings.SetQualityLevel(3);
                PlayerPrefs.SetInt("ChosedQuality", 3);
                break;
        }
    }


}
