/*
 * On a click, plays a sound, clears Controller.canShowButtons, spawns the loading background
 * prefab and destroys this button; the Update and OnMouseDown paths take the same steps.
 */
using UnityEngine;

[System.Serializable]
public class ScoreTableButtonNextLevel : MonoBehaviour
{
	public GameObject backGroundLoading;
	
	public ScoreTableButtonNextLevel()
	{
	}
	
	public virtual void  Update()
	{
		if (Input.GetMouseButtonUp(0) && guiTexture.HitTest(UnityEngine.Input.mousePosition))
		{
			audio.Play();
			Controller.canShowButtons = false;
			Object.Instantiate(backGroundLoading);
			Object.Destroy(gameObject);
		}
	}
	
	public virtual void  OnMouseDown()
	{
		audio.Play();
		Controller.canShowButtons = false;
		Object.Instantiate(backGroundLoading);
		Object.Destroy(gameObject);
	}
	
	public virtual void  Main()
	{
	}
}
