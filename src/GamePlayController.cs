using UnityEngine;

[System.Serializable]
public class GamePlayController : MonoBehaviour
{
	// Set once the score table is shown, so that a crash and the end of time show only one.
	public static bool scoreTable;
}
