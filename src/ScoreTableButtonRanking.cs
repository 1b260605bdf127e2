/*
 * On a click released over the texture, plays a sound, submits Controller.record to the
 * leaderboard through GoogleGPGS and then opens that leaderboard.
 */
using UnityEngine;

[System.Serializable]
public class ScoreTableButtonRanking : MonoBehaviour
{
	public ScoreTableButtonRanking()
	{
	}
	
	public virtual void  Update()
	{
		if (Input.GetMouseButtonUp(0) && guiTexture.HitTest(UnityEngine.Input.mousePosition))
		{
			audio.Play();
			GoogleGPGS.Instance().SubmitScore("YOUR_LEADERBOARD_ID", Controller.record);
			GoogleGPGS.Instance().ShowLeaderboard("YOUR_LEADERBOARD_ID");
		}
	}
	
	public virtual void  Main()
	{
	}
}
