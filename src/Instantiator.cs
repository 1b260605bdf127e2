/*
 * Three trigger components that send a message to an entering object tagged Player: Crash, FallUp
 * or FallUpDown respectively. DontRequireReceiver means nothing fails if no script handles it.
 */
using UnityEngine;

[System.Serializable]
public class CollisionDown : MonoBehaviour
{
	public CollisionDown()
	{
	}
	
	public virtual void  OnTriggerEnter(Collider other)
	{
		// SendMessage reaches every script on the entering collider's game object that defines
		// Crash.
		if (other.tag == "Player") other.SendMessage("Crash", SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void  Main()
	{
	}
}

[System.Serializable]
public class CollisionUp : MonoBehaviour
{
	public CollisionUp()
	{
	}
	
	public virtual void  OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player") other.SendMessage("FallUp", SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void  Main()
	{
	}
}

[System.Serializable]
public class CollisionUpDown : MonoBehaviour
{
	public CollisionUpDown()
	{
	}
	
	public virtual void  OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player") other.SendMessage("FallUpDown", SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void  Main()
	{
	}
}
