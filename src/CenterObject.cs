/*
 * Sets an object's x once at Start, to a fixed center value or to a randomly chosen side; y and z
 * keep their placed values.
 */
using UnityEngine;

[System.Serializable]
public class CenterObject : MonoBehaviour
{
	public CenterObject()
	{
	}
	
	public virtual void  Start()
	{
		float xAxis = -0.0187f;
		Vector3 position = transform.position;
		position.x = xAxis;
		transform.position = position;
	}
	
	public virtual void  Main()
	{
	}
}

[System.Serializable]
public class CenterObjectSides : MonoBehaviour
{
	public CenterObjectSides()
	{
	}
	
	public virtual void  Start()
	{
		float xAxis;
		Vector3 leftPosition;
		float rightXAxis;
		Vector3 rightPosition;
		// Integer Random.Range excludes 10, giving 1–9; values 1–4 (4 of 9) pick the left side,
		// 5–9 the right.
		if (Random.Range(1, 10) < 5)
		{
			xAxis = -0.817f;
			leftPosition = transform.position;
			leftPosition.x = xAxis;
			transform.position = leftPosition;
		}
		else
		{
			rightXAxis = 0.623f;
			rightPosition = transform.position;
			rightPosition.x = rightXAxis;
			transform.position = rightPosition;
		}
	}
	
	public virtual void  Main()
	{
	}
}
