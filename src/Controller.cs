using UnityEngine;

/// <summary>
/// The game's shared state, read and written by the other scripts. The scene object named
/// "Controller" carries it, with the music's AudioSource.
/// </summary>
[System.Serializable]
public class Controller : MonoBehaviour
{
	public static float distance;
	public static int record;
	public static int money;
	public static int totalMoney;
	// Levels count from 1.
	public static int level = 1;
	// Volume steps run 0 to 5; 5 is full volume.
	public static int volume = 5;
	public static int music;
	public static float speed;
	public static float maxSpeed;
	// Seconds of play; TimeController starts from it, and 60 is also its cap.
	public static float time = 60;
	public static string color;
	public static bool turbo;
	public static bool crashed;
	public static bool gettingPassenger;
	public static bool timesUp;
	public static bool canPlay = true;
	public static bool showingQuestion;
	public static bool canShowButtons;
}
