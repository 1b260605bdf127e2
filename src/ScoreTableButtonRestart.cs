/*
 * On a click released over the texture, spawns the ads and loading prefabs, plays a sound and
 * destroys the parent object, which removes this button along with it.
 */
using UnityEngine;

[System.Serializable]
public class ScoreTableButtonRestart : MonoBehaviour
{
	public GameObject ShowAds;
	
	public GameObject BackGroundLoading;
	
	public ScoreTableButtonRestart()
	{
	}
	
	public virtual void  Update()
	{
		if (Input.GetMouseButtonUp(0) && guiTexture.HitTest(UnityEngine.Input.mousePosition))
		{
			Object.Instantiate(ShowAds);
			audio.Play();
			Object.Instantiate(BackGroundLoading);
			Object.Destroy(transform.parent.gameObject);
		}
	}
	
	public virtual void  Main()
	{
	}
}
