// Stand-in for the Unity player's frame loop (UnityEngine): the part that the host, the example or a
// test, runs in place of the engine. Not in the engine's API; see shared/ENGINE.md.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>The objects of the scene, in the order they were made.</summary>
		public static List<GameObject> scene = new List<GameObject>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		static double clock;

		/// <summary>An object kept out of the scene: not found, not updated, only copied.</summary>
		public static GameObject Prefab(string name) => new GameObject(name, false);

		/// <summary>An empty scene at time 0, with no input.</summary>
		public static void Reset()
		{
			scene.Clear();
			routines.Clear();
			clock = Time.time = 0;
			Input.mouseHeld = Input.mouseReleased = false;
			Input.mousePosition = Input.acceleration = new Vector3(0, 0, 0);
			Input.axes.Clear();
		}

		public static void Run(float seconds, float step)
		{
			for (int frame = (int)Math.Round(seconds / step); frame > 0; frame--) Frame(step);
		}

		/// <summary>One frame: Start, FixedUpdate, Update, due coroutines, OnGUI; then the destroyed leave and the one-shot input is cleared.</summary>
		public static void Frame(float step)
		{
			Time.deltaTime = step;
			clock += step;
			Time.time = (float)clock;
			GameObject[] objects = scene.ToArray();
			foreach (MonoBehaviour behaviour in Behaviours(objects))
			{
				if (behaviour.started) continue;
				behaviour.started = true;
				behaviour.Call("Start", new object[0]);
			}
			foreach (MonoBehaviour behaviour in Behaviours(objects)) behaviour.Call("FixedUpdate", new object[0]);
			foreach (MonoBehaviour behaviour in Behaviours(objects)) behaviour.Call("Update", new object[0]);
			foreach (Coroutine coroutine in routines.ToArray())
			{
				if (coroutine.due > clock + 0.0001) continue;
				routines.Remove(coroutine);
				Resume(coroutine);
			}
			foreach (MonoBehaviour behaviour in Behaviours(objects)) behaviour.Call("OnGUI", new object[0]);
			scene.RemoveAll(o => o.destroyed);
			Input.mouseReleased = false;
			Input.keysReleased.Clear();
			Input.touches = new Touch[0];
		}

		/// <summary>Runs the routine up to its next yield; a routine of a destroyed object stops.</summary>
		internal static void Resume(Coroutine coroutine)
		{
			if (coroutine.owner.gameObject.destroyed || !coroutine.routine.MoveNext()) return;
			coroutine.due = clock + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
			routines.Add(coroutine);
		}

		static IEnumerable<MonoBehaviour> Behaviours(GameObject[] objects)
		{
			foreach (GameObject gameObject in objects)
			{
				foreach (Component component in gameObject.components.ToArray())
				{
					if (!gameObject.destroyed && component is MonoBehaviour behaviour) yield return behaviour;
				}
			}
		}
	}
}
