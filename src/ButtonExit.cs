/*
 * Quits the app when a click is released over this GUI texture, unless an object named iap exists.
 */
using UnityEngine;

[System.Serializable]
public class ButtonExit : MonoBehaviour
{
	public ButtonExit()
	{
	}
	
	public virtual void  Update()
	{
		if (Input.GetMouseButtonUp(0) && guiTexture.HitTest(UnityEngine.Input.mousePosition) && GameObject.Find("iap") == null) Application.Quit();
	}
	
	public virtual void  Main()
	{
	}
}
