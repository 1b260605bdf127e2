/*
 * Shows Controller.time in this GUI text every frame, with default number formatting.
 */
using UnityEngine;

[System.Serializable]
public class TimerController : MonoBehaviour
{
	public TimerController()
	{
	}

	public virtual void Update()
	{
		guiText.text = Controller.time.ToString();
	}

	public virtual void Main()
	{
	}

}
