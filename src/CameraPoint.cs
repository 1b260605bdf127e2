/*
 * Plays named animation clips for camera events and, each frame, slides the local z toward -0.34
 * while turbo is on and back toward 0 when it is off.
 */
using UnityEngine;

[System.Serializable]
public class CameraPoint : MonoBehaviour
{
	public AnimationClip turbo;
	
	public AnimationClip turboFinished;
	
	public AnimationClip stopped;
	
	public AnimationClip crashed;
	
	public CameraPoint()
	{
	}
	
	public virtual void  Turbo()
	{
		GetComponent<Animation>().Play(turbo.name);
	}
	
	public virtual void  TurboFinished()
	{
		GetComponent<Animation>().Play(turboFinished.name);
	}
	
	public virtual void  Stopped()
	{
		GetComponent<Animation>().Play(stopped.name);
	}
	
	public virtual void  Crashed()
	{
		GetComponent<Animation>().Play(crashed.name);
	}
	
	public virtual void  Update()
	{
		float zAxis;
		Vector3 forwardPosition;
		float backZAxis;
		Vector3 backPosition;

		if (Controller.turbo)
		{
			if (!(transform.localPosition.z <= -0.34f))
			{
				// Moves 0.5 units per second; at 60 fps that is about 0.0083 per frame, so the
				// full 0.34 takes roughly 0.68 s. The bound is checked before the step, so z can
				// end slightly past -0.34.
				zAxis = transform.localPosition.z - 1 * Time.deltaTime / 2;
				forwardPosition = transform.localPosition;
				forwardPosition.z = zAxis;
				transform.localPosition = forwardPosition;
			}
		}
		else if (!Controller.turbo)
		{
			if (!(transform.localPosition.z >= 0))
			{
				// Same rate in the other direction; z can likewise end slightly above 0.
				backZAxis = transform.localPosition.z + 1 * Time.deltaTime / 2;
				backPosition = transform.localPosition;
				backPosition.z = backZAxis;
                transform.localPosition = backPosition;
			}
		}
	}
	
	public virtual void  Main()
	{
	}
}
