/*
 * Toggles music on a click: Controller.music 0 means playing and 1 means muted, the value is saved
 * under the Music preference, and ButtonMusicNo shows its texture only while muted.
 */
using UnityEngine;

[System.Serializable]
public class ButtonMusic : MonoBehaviour
{
	public AudioClip music;
	
	public ButtonMusic()
	{
	}
	
	public virtual void  Update()
	{
		// The second if is the body of the first, so the toggle happens only on a release over
		// this texture.
		if (Input.GetMouseButtonUp(0) && guiTexture.HitTest(UnityEngine.Input.mousePosition))
		if (Controller.music == 0)
		{
			Controller.music = 1;
			GameObject.Find("Controller").audio.Stop();
			PlayerPrefs.SetInt("Music", Controller.music);
		}
		else if (Controller.music == 1)
		{
			Controller.music = 0;
			GameObject.Find("Controller").audio.Play();
			PlayerPrefs.SetInt("Music", Controller.music);
		}
	}
	
	public virtual void  Main()
	{
	}
}

[System.Serializable]
public class ButtonMusicNo : MonoBehaviour
{
	public ButtonMusicNo()
	{
	}
	
	public virtual void  Update()
	{
		if (Controller.music == 0) GetComponent<GUITexture>().enabled = false;
		if (Controller.music == 1) GetComponent<GUITexture>().enabled = true;
	}
	
	public virtual void  Main()
	{
	}
}
