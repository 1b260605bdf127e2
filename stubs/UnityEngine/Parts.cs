// Stand-in for the Unity engine (UnityEngine): physics, rendering, sound, animation and GUI parts,
// only as far as src/ calls them. No physics, drawing or sound happens: each part keeps what was
// asked of it so that the host can read it back. Written from those calls; see shared/ENGINE.md.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
	}

	public struct WheelHit
	{
		public Vector3 point;
	}

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, radius, suspensionDistance;
		/// <summary>Set by the host; none while the wheel is off the ground.</summary>
		public WheelHit? groundHit;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = groundHit ?? default(WheelHit);
			return groundHit.HasValue;
		}
	}

	public class Rigidbody : Component
	{
		/// <summary>Set by the host, as a physics engine would.</summary>
		public Vector3 velocity;
		public List<(Vector3 force, Vector3 position)> forces;

		public void AddForceAtPosition(Vector3 force, Vector3 position) => (forces ??= new List<(Vector3, Vector3)>()).Add((force, position));
	}

	public class Material : Object
	{
		public Color color;
	}

	public class Texture : Object
	{
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class AudioClip : Object
	{
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Component
	{
		public float pitch = 1;
		public bool isPlaying;
		/// <summary>The clips of PlayOneShot, in order.</summary>
		public List<AudioClip> played;

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => (played ??= new List<AudioClip>()).Add(clip);
	}

	public class AnimationClip : Object
	{
	}

	public class Animation : Component
	{
		public AnimationClip clip;
		/// <summary>The name of the clip last played.</summary>
		public string playing;

		/// <summary>Plays the default clip; false when there is none.</summary>
		public bool Play() => clip != null && Play(clip.name);

		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}
	}

	public class GUIText : Component
	{
		public string text;
		public Material material;
	}

	public class GUITexture : Component
	{
		public Rect pixelInset;

		/// <summary>Inside the inset placed at the transform's viewport position; screen y runs up.</summary>
		public bool HitTest(Vector3 screenPosition)
		{
			float left = transform.position.x * Screen.width + pixelInset.x;
			float bottom = transform.position.y * Screen.height + pixelInset.y;
			return screenPosition.x >= left && screenPosition.x <= left + pixelInset.width && screenPosition.y >= bottom && screenPosition.y <= bottom + pixelInset.height;
		}
	}

	public class GUISkin : Object
	{
	}

	public class GUIStyle
	{
	}

	public static class GUI
	{
		public static int depth;
		public static GUISkin skin;
		public static Matrix4x4 matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(1, 1, 1));

		/// <summary>True in the frame the mouse button is released inside the rect mapped through matrix; GUI y runs down.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Vector3 topLeft = matrix.MultiplyPoint(new Vector3(position.x, position.y));
			Vector3 bottomRight = matrix.MultiplyPoint(new Vector3(position.x + position.width, position.y + position.height));
			float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
			return Input.mouseReleased && x >= topLeft.x && x <= bottomRight.x && y >= topLeft.y && y <= bottomRight.y;
		}
	}
}
