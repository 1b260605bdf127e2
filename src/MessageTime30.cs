/*
 * Finds the object named TimeController, waits one second, asks it to add time through AddTime30,
 * then destroys itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MessageTime30 : MonoBehaviour
{
	public GameObject timeController;

	public MessageTime30()
	{
	}

	public virtual IEnumerator Start()
	{
		timeController = GameObject.Find("TimeController");
		yield return new WaitForSeconds(1);
		timeController.SendMessage("AddTime30", SendMessageOptions.DontRequireReceiver);
		Destroy(this.gameObject);
	}

	public virtual void Main()
	{
	}

}
