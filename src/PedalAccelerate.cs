/*
 * Acts as an on-screen pedal: holding the mouse button over this GUI texture switches
 * Controller.turbo on, and releasing or leaving the texture switches it off.
 */
using UnityEngine;

[System.Serializable]
public class PedalAccelerate : MonoBehaviour
{
	public bool accelerate;

	public GameObject CameraPoint;

	public GameObject playerCar;

	public GameObject accelerationScore;

	public PedalAccelerate()
	{
	}

	public virtual void Start()
	{
		accelerationScore = GameObject.Find("AccelerationScore");
		playerCar = GameObject.Find("PlayerCar");
	}

	public virtual void Update()
	{
		if (Input.GetMouseButton(0) && guiTexture.HitTest(Input.mousePosition))
		{
			// Turbo only starts below speed 110; once on, it stays on while the button is held.
			if (Controller.turbo == false && Controller.speed < 110)
			{
				Controller.turbo = true;
			}
		}
		else
		{
			if (Controller.turbo)
			{
				Controller.turbo = false;
			}
		}
	}

	public virtual void Main()
	{
	}

}
