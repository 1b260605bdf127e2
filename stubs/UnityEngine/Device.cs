// Stand-in for the Unity engine (UnityEngine): time, the device's input and screen, the application,
// saved preferences and WWW, only as far as src/ calls them. The host sets the input and the screen;
// WWW really downloads over HTTP. Written from those calls; see shared/ENGINE.md.
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, time;
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		/// <summary>Set by the host: mouse button 0 held, and released in this frame.</summary>
		public static bool mouseHeld, mouseReleased;
		public static Vector3 mousePosition, acceleration;
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		/// <summary>Set by the host for one frame, like mouseReleased.</summary>
		public static List<KeyCode> keysReleased = new List<KeyCode>();
		public static Touch[] touches = new Touch[0];

		public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseReleased;
		public static bool GetKeyUp(KeyCode key) => keysReleased.Contains(key);
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
		public static Touch GetTouch(int index) => touches[index];
	}

	public enum ScreenOrientation { Portrait, Landscape, LandscapeLeft, LandscapeRight }

	public static class Screen
	{
		public static int width, height;
		public static ScreenOrientation orientation;
	}

	public static class Application
	{
		/// <summary>Kept for the host: the level last loaded, whether the program quit, the address last opened.</summary>
		public static string loadedLevelName, openedURL;
		public static bool quit;

		/// <summary>Empties the scene but for the objects kept through loads; no level is built.</summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			foreach (GameObject gameObject in Host.scene) if (!gameObject.kept) Object.Destroy(gameObject);
		}

		public static void Quit() => quit = true;
		public static void OpenURL(string url) => openedURL = url;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static void SetInt(string key, int value) => ints[key] = value;
		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
	}

	public class WWW
	{
		readonly Task<string> download;

		/// <summary>Starts downloading the address in the background.</summary>
		public WWW(string url)
		{
			download = new HttpClient().GetStringAsync(url);
		}

		public bool isDone => download.IsCompleted;

		/// <summary>The body once it has arrived; empty before that or on failure.</summary>
		public string text => download.IsCompletedSuccessfully ? download.Result : "";
	}
}
