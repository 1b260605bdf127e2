using System;
using UnityEngine;

[Serializable]
public class RotateWheels : MonoBehaviour
{
    public virtual void Update()
    {
        // Increments the raw quaternion x component, not an Euler angle in degrees.
        float rotationX = transform.rotation.x + 320 * Time.deltaTime;
        Quaternion rotation = transform.rotation;
        rotation.x = rotationX;
        transform.rotation = rotation;
    }
}
