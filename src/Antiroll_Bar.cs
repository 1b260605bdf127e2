/*
 * Each physics step, pushes a rigidbody against body roll using the difference in suspension
 * travel between a left and a right wheel.
 */
using UnityEngine;

[System.Serializable]
public class Antiroll_Bar : MonoBehaviour
{
	public WheelCollider WheelL;

	public WheelCollider WheelR;
	
	public float AntiRoll;
		
	public Antiroll_Bar()
	{
		AntiRoll = 5000;
	}

	public virtual void Update()
	{
	}

	public virtual void FixedUpdate()
	{
		WheelHit hit = default(WheelHit);
		// A wheel with no ground contact keeps travel 1 and counts as fully extended.
		float travelL = 1.0f;
		float travelR = 1.0f;
		bool groundedL = WheelL.GetGroundHit(out hit);
		if (groundedL)
		{
			travelL = (-WheelL.transform.InverseTransformPoint(hit.point).y - WheelL.radius) / WheelL.suspensionDistance;
		}
		bool groundedR = WheelR.GetGroundHit(out hit);
		if (groundedR)
		{
			travelR = (-WheelR.transform.InverseTransformPoint(hit.point).y - WheelR.radius) / WheelR.suspensionDistance;
		}
		// Example: travelL 0.3, travelR 0.7 and AntiRoll 5000 give -2000, so the left side is
		// pushed up by 2000 and the right side down by 2000.
		float antiRollForce = (travelL - travelR) * AntiRoll;
		if (groundedL)
		{
			this.rigidbody.AddForceAtPosition(WheelL.transform.up * -antiRollForce, WheelL.transform.position);
		}
		if (groundedR)
		{
			this.rigidbody.AddForceAtPosition(WheelR.transform.up * antiRollForce, WheelR.transform.position);
		}
	}

	public virtual void Main()
	{
	}

}
