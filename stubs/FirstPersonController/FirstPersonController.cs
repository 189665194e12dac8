// Stand-in for the first-person controller package (global namespace): the player's health and
// sounds, weapons, mouse look, enemy AI, waypoint groups and the pain fade, as data only. Its
// movement, shooting, damage and AI are not rebuilt; the host reports deaths to GameManager.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public float hitPoints = 100f;
    public AudioSource otherfx;
    public AudioClip die;
    public AudioClip painBig;
    public AudioClip painLittle;
}

public class WeaponBehavior : MonoBehaviour
{
    public int ammo;
    public int bulletsLeft;
    public int maxAmmo;
    public bool haveWeapon;
    public bool cycleSelect;
}

public class SmoothMouseLook : MonoBehaviour
{
    public Quaternion originalRotation;
}

public class AI : MonoBehaviour
{
    public WaypointGroup waypointGroup;
}

public class WaypointGroup : MonoBehaviour
{
}

/// <summary>
/// A full-screen colour flash; nothing is drawn, it keeps the colour it was asked for.
/// </summary>
public class PainFade : MonoBehaviour
{
    public Color fadeColor;

    public void FadeIn(Color color, Texture2D texture, float fadeLength)
    {
        fadeColor = color;
    }
}
