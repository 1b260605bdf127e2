/*
 * Chains city segments: when the player enters this trigger it spawns the next location 70 units
 * ahead of the player on z and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class CityCreator : MonoBehaviour
{
	public GameObject location;
	
	public Transform main;
	
	public CityCreator()
	{
	}
	
	public virtual void  Start()
	{
		main = GameObject.Find("Player").transform;
		// Each new segment notifies the Controller object's PitchAdd, if a receiver exists.
		GameObject.Find("Controller").SendMessage("PitchAdd", SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void  OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			GameObject newLocation = (GameObject) Object.Instantiate(location);
			float zAxis = main.transform.position.z + 70;
			Vector3 position = newLocation.transform.position;
			position.z = zAxis;
			newLocation.transform.position = position;
			Object.Destroy(gameObject);
		}
	}
	
	public virtual void  Main()
	{
	}
}
