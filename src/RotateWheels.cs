using System;
using UnityEngine;

[Serializable]
public class RotateWheels : MonoBehaviour
{
    public virtual void Update()
    {
        // Turns the wheel 320 degrees a second about its own x axis.
        transform.rotation = transform.rotation * Quaternion.Euler(new Vector3(320 * Time.deltaTime, 0, 0));
    }
}
