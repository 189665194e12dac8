/*
 * Holds two integer lists, total ammo and bullets left, with no logic.
 */
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;
using System;
using AppodealAds.Unity.Api;

[System.Serializable]
public class JSONFile : MonoBehaviour
{
    public List<int> totalAmmo;
    public List<int> bulletLeft;
}
