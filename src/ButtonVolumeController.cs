/*
 * Maps the static volume level 0–5 onto the global listener volume in steps of 0.2 every frame,
 * and the object survives scene loads.
 */
using UnityEngine;

[System.Serializable]
public class ButtonVolumeController : MonoBehaviour
{
	public ButtonVolumeController()
	{
	}
	
	public virtual void  Start()
	{
		Object.DontDestroyOnLoad(transform.gameObject);
	}
	
	public virtual void  Update()
	{
		// Level 3 gives 0.6; a value outside 0–5 matches no line and leaves the volume unchanged.
		if (Controller.volume == 0) AudioListener.volume = 0;
		if (Controller.volume == 1) AudioListener.volume = 0.2f;
		if (Controller.volume == 2) AudioListener.volume = 0.4f;
		if (Controller.volume == 3) AudioListener.volume = 0.6f;
		if (Controller.volume == 4) AudioListener.volume = 0.8f;
		if (Controller.volume == 5) AudioListener.volume = 1;
	}
	
	public virtual void  Main()
	{
	}
}
