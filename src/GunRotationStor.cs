/*
 * Spins the object continuously. Because each value is scaled by Time.deltaTime, it acts as
 * degrees per second about that axis.
 */
using UnityEngine;

public class GunRotationStor : MonoBehaviour 
{
    public float XRotationValue = 0.5f;
    public float YRotationValue = 0.5f;
    public float ZRotationValue = 0.5f;

    void Update()
    {
        transform.Rotate(XRotationValue * Time.deltaTime, YRotationValue * Time.deltaTime, ZRotationValue * Time.deltaTime);
    }
}
