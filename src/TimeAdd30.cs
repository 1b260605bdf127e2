/*
 * When the player enters, sends AddTime30 to the player object and destroys this trigger's parent.
 */
using UnityEngine;

[System.Serializable]
public class TimeAdd30 : MonoBehaviour
{
	public TimeAdd30()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			other.SendMessage("AddTime30", SendMessageOptions.DontRequireReceiver);
			Destroy(this.transform.parent.gameObject);
		}
	}

	public virtual void Main()
	{
	}

}
