/*
 * Keeps this object a fixed distance ahead of the Player object on z every frame, leaving its x
 * and y as they are.
 */
using UnityEngine;

[System.Serializable]
public class BackGroundCity : MonoBehaviour
{
	public GameObject player;
	
	public float distanceFromPlayer;
	
	public BackGroundCity()
	{
		// Default offset of 10 units ahead on z, used unless a serialized value replaces it.
		distanceFromPlayer = 10f;
	}
	
	public virtual void  Start()
	{
		player = GameObject.Find("Player");
	}
	
	public virtual void  Update()
	{
		float zAxis = player.transform.position.z + distanceFromPlayer;
		Vector3 position = transform.position;
		position.z = zAxis;
		transform.position = position;
	}
	
	public virtual void  Main()
	{
	}
}
