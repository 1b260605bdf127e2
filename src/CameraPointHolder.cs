/*
 * When CameraCrashed is called, detaches this object from its parent so it no longer moves with
 * it.
 */
using UnityEngine;

[System.Serializable]
public class CameraPointHolder : MonoBehaviour
{
	public CameraPointHolder()
	{
	}
	
	public virtual void  CameraCrashed()
	{
		transform.parent = null;
	}
	
	public virtual void  Main()
	{
	}
}
