/*
 * Runs a spawner loop. Start waits a random interval, and Restart moves the spawner to one of four
 * lane x positions and waits 0.1 s. Emitter then spawns a random prefab there and calls Start
 * again, so the cycle repeats indefinitely.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TimeCreator : MonoBehaviour
{
	public GameObject[] @object;

	public int objectQTY = 1;

	public float interval = 1f;

	public float intervalA = 1f;

	public float intervalB = 1f;

	public float laneChange;

	public float position01;

	public float position02;

	public float position03;

	public float position04;

	public virtual IEnumerator Start()
	{
		// Float Range includes both ends, so intervalA 2 and intervalB 4 give a wait from 2 to 4
		// seconds.
		interval = UnityEngine.Random.Range(intervalA, intervalB);
		yield return new WaitForSeconds(interval);
		StartCoroutine_Auto(Restart());
	}

	public virtual void Emitter()
	{
		    // Spawning is skipped while TimeController.time is 120 or more, but the loop keeps
		    // running.
		    if (TimeController.time < 120)
		{
			// Picks from the first objectQTY entries, so objectQTY must not exceed the array
			// length.
			GameObject instanced = (GameObject)Instantiate(@object[UnityEngine.Random.Range(0, objectQTY)]);
			Vector3 positionX = instanced.transform.position;
			positionX.x = this.transform.position.x;
			instanced.transform.position = positionX;
			Vector3 positionY = instanced.transform.position;
			positionY.y = this.transform.position.y + 0.5f;
			instanced.transform.position = positionY;
			Vector3 positionZ = instanced.transform.position;
			positionZ.z = this.transform.position.z;
			instanced.transform.position = positionZ;
		}
		
		   StartCoroutine_Auto(Start());
	}

	public virtual IEnumerator Restart()
	{
		// Integer Range excludes the upper bound, which gives 1 to 4, one value per lane.
		int xRange = UnityEngine.Random.Range(1, 5);
		if (xRange == 1)
		{
			Vector3 lanePosition = this.transform.position;
			lanePosition.x = position01;
			this.transform.position = lanePosition;
		}
		
		if (xRange == 2)
		{
			Vector3 lanePosition = this.transform.position;
			lanePosition.x = position02;
			this.transform.position = lanePosition;
		}
		
		if (xRange == 3)
		{
			Vector3 lanePosition = this.transform.position;
			lanePosition.x = position03;
			this.transform.position = lanePosition;
		}
		
		if (xRange == 4)
		{
			Vector3 lanePosition = this.transform.position;
			lanePosition.x = position04;
			this.transform.position = lanePosition;
		}
		
		yield return new WaitForSeconds(0.1f);
		Emitter();
	}

	public virtual void Main()
	{
	}

}
