/*
 * Holds a vehicle near a fixed speed by turning both wheels forward or backward every frame.
 */
using UnityEngine;

[System.Serializable]
public class VehicleSpeedController : MonoBehaviour
{
    public WheelCollider FrontWheel;

    public WheelCollider BackWheel;

    public float speed;

    private float maxSpeed = 10f;

    private float acceleration = 30f;

    public virtual void Update()
    {
        // This is the squared speed, so the limit of 10 means about 3.16 units per second; above
        // it, negative torque slows the vehicle.
        speed = GetComponent<Rigidbody>().velocity.sqrMagnitude;
        if (speed > maxSpeed)
        {
            FrontWheel.motorTorque = -acceleration;
            BackWheel.motorTorque = -acceleration;
        }
        else
        {
            FrontWheel.motorTorque = acceleration;
            BackWheel.motorTorque = acceleration;
        }
    }
}
