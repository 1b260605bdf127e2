/*
 * Car color selection: each swatch class writes one fixed name into the shared static
 * Controller.color while the mouse button is held over its GUI texture, and two painters turn that
 * name into a material color. PlayerCarColorUpdate repaints every frame, so its display follows
 * the latest press; PlayerCarColorUpdateGamePlay paints once at Start. Names are compared as exact
 * strings, so a swatch and both painters must spell a color the same way.
 */
using UnityEngine;

[System.Serializable]
public class Black : MonoBehaviour
{
	public Black()
	{
	}
	
	public virtual void  Update()
	{
		// GetMouseButton is true on every held frame, not only the press, so sliding a held
		// pointer onto another swatch switches the choice.
		if (Input.GetMouseButton(0) && guiTexture.HitTest(UnityEngine.Input.mousePosition)) Controller.color = "Black";
	}
	
	public virtual void  Main()
	{
	}
}

[System.Serializable]
public class DarkBlue : MonoBehaviour
{
	public DarkBlue()
	{
	}
	
	public virtual void  Update()
	{
		// This string must match the DarkBlue checks in both painters exactly, including case.
		if (Input.GetMouseButton(0) && guiTexture.HitTest(UnityEngine.Input.mousePosition)) Controller.color = "DarkBlue";
	}
	
	public virtual void  Main()
	{
	}
}

[System.Serializable]
public class Green : MonoBehaviour
{
	public Green()
	{
	}
	
	public virtual void  Update()
	{
		if (Input.GetMouseButton(0) && guiTexture.HitTest(UnityEngine.Input.mousePosition)) Controller.color = "Green";
	}
	
	public virtual void  Main()
	{
	}
}

[System.Serializable]
public class Orange : MonoBehaviour
{
	public Orange()
	{
	}
	
	public virtual void  Update()
	{
		if (Input.GetMouseButton(0) && guiTexture.HitTest(UnityEngine.Input.mousePosition)) Controller.color = "Orange";
	}
	
	public virtual void  Main()
	{
	}
}

[System.Serializable]
public class PlayerCarColorUpdate : MonoBehaviour
{
	public PlayerCarColorUpdate()
	{
	}
	
	/// <summary>
	/// Polling every frame means no event links the swatches to this painter; it picks up a new
	/// choice on the next frame.
	/// </summary>
	public virtual void  Update()
	{
		// Controller.color holds one name, so at most one branch matches; an unknown or null name
		// matches none and leaves the current color. Color32 takes 0–255 bytes, alpha 255 being
		// fully opaque.
		if (Controller.color == "Black") GetComponent<Renderer>().material.color = (new Color32(0, 0, 0, 255));
		if (Controller.color == "Orange") GetComponent<Renderer>().material.color = (new Color32(167, 46, 0, 255));
		if (Controller.color == "Silver") GetComponent<Renderer>().material.color = (new Color32(110, 110, 110, 255));
		if (Controller.color == "Purple") GetComponent<Renderer>().material.color = (new Color32(51, 3, 70, 255));
		if (Controller.color == "Red") GetComponent<Renderer>().material.color = (new Color32(131, 0, 0, 255));
		if (Controller.color == "Yellow") GetComponent<Renderer>().material.color = (new Color32(131, 107, 0, 255));
		if (Controller.color == "DarkBlue") GetComponent<Renderer>().material.color = (new Color32(6, 32, 76, 255));
		if (Controller.color == "Green") GetComponent<Renderer>().material.color = (new Color32(106, 139, 0, 255));
	}
	
	public virtual void  Main()
	{
	}
}

[System.Serializable]
public class PlayerCarColorUpdateGamePlay : MonoBehaviour
{
	public PlayerCarColorUpdateGamePlay()
	{
	}
	
	public virtual void  Start()
	{
		// Runs only once per instance, so a color chosen after this object starts is not applied
		// to it.
		if (Controller.color == "Black") GetComponent<Renderer>().material.color = (new Color32(0, 0, 0, 255));
		if (Controller.color == "Orange") GetComponent<Renderer>().material.color = (new Color32(167, 46, 0, 255));
		if (Controller.color == "Silver") GetComponent<Renderer>().material.color = (new Color32(110, 110, 110, 255));
		if (Controller.color == "Purple") GetComponent<Renderer>().material.color = (new Color32(51, 3, 70, 255));
		if (Controller.color == "Red") GetComponent<Renderer>().material.color = (new Color32(131, 0, 0, 255));
		if (Controller.color == "Yellow") GetComponent<Renderer>().material.color = (new Color32(131, 107, 0, 255));
		if (Controller.color == "DarkBlue") GetComponent<Renderer>().material.color = (new Color32(6, 32, 76, 255));
		if (Controller.color == "Green") GetComponent<Renderer>().material.color = (new Color32(106, 139, 0, 255));
	}
	
	public virtual void  Main()
	{
	}
}

[System.Serializable]
public class Purple : MonoBehaviour
{
	public Purple()
	{
	}
	
	public virtual void  Update()
	{
		if (Input.GetMouseButton(0) && guiTexture.HitTest(UnityEngine.Input.mousePosition)) Controller.color = "Purple";
	}
	
	public virtual void  Main()
	{
	}
}

[System.Serializable]
public class Red : MonoBehaviour
{
	public Red()
	{
	}
	
	public virtual void  Update()
	{
		if (Input.GetMouseButton(0) && guiTexture.HitTest(UnityEngine.Input.mousePosition)) Controller.color = "Red";
	}
	
	public virtual void  Main()
	{
	}
}

[System.Serializable]
public class Silver : MonoBehaviour
{
	public Silver()
	{
	}
	
	public virtual void  Update()
	{
		if (Input.GetMouseButton(0) && guiTexture.HitTest(UnityEngine.Input.mousePosition)) Controller.color = "Silver";
	}
	
	public virtual void  Main()
	{
	}
}

[System.Serializable]
public class Yellow : MonoBehaviour
{
	public Yellow()
	{
	}
	
	public virtual void  Update()
	{
		if (Input.GetMouseButton(0) && guiTexture.HitTest(UnityEngine.Input.mousePosition)) Controller.color = "Yellow";
	}
	
	public virtual void  Main()
	{
	}
}
