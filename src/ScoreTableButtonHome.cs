/*
 * Plays a click sound and loads the MenuMain scene, either on a mouse release over the GUI texture
 * or on OnMouseDown over a collider.
 */
using UnityEngine;

[System.Serializable]
public class ScoreTableButtonHome : MonoBehaviour
{
	public ScoreTableButtonHome()
	{
	}
	
	public virtual void  Update()
	{
		if (Input.GetMouseButtonUp(0) && guiTexture.HitTest(UnityEngine.Input.mousePosition))
		{
			audio.Play();
			Application.LoadLevel("MenuMain");
		}
	}
	
	public virtual void  OnMouseDown()
	{
		audio.Play();
		Application.LoadLevel("MenuMain");
	}
	
	public virtual void  Main()
	{
	}
}
