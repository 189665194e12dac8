/*
 * Holds a dialog's title and the sentences queued in order.
 */
using UnityEngine;

[System.Serializable]
public class DialogProperties
{
    public string Name;

    [TextArea(5, 10)]
    public string[] sentances;
}
