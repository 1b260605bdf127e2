// Stand-in for the Unity engine (UnityEngine): objects, components, the transform, messages and
// coroutines, only as far as src/ calls them. Written from those calls; see shared/ENGINE.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { DontRequireReceiver }

	public class Object
	{
		public string name;

		/// <summary>Copies a GameObject, its components and its children into the scene, where the original stands.</summary>
		public static Object Instantiate(Object original)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			// Only a GameObject can be copied here; Unity also takes a component, copies its
			// object and returns the copy of that component.
			GameObject copy = ((GameObject)original).Copy(copies, null);
			// Fields that point inside the copied tree point at the copies, as in the engine.
			foreach (Object made in copies.Values)
			{
				for (Type type = made.GetType(); made is Component && type != typeof(Component); type = type.BaseType)
				{
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (field.GetValue(made) is Object value && copies.TryGetValue(value, out Object mapped)) field.SetValue(made, mapped);
					}
				}
			}
			return copy;
		}

		/// <summary>The object and its children leave the scene at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			// Only GameObjects can be destroyed here; Unity's Destroy also removes a single
			// component.
			GameObject gameObject = (GameObject)obj;
			gameObject.destroyed = true;
			foreach (Transform child in gameObject.transform.children) Destroy(child.gameObject);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal bool destroyed, kept;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (inScene) Host.scene.Add(this);
		}

		public AudioSource audio => GetComponent<AudioSource>();
		public Renderer renderer => GetComponent<Renderer>();

		public static GameObject Find(string name) => Host.scene.Find(o => o.name == name);

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components) if (component is T found) return found;
			return default(T);
		}

		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

		/// <summary>Calls the method of that name on every MonoBehaviour of this object; the host passes a collider with it.</summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			foreach (Component component in components.ToArray())
			{
				if (component is MonoBehaviour behaviour) behaviour.Call(methodName, value == null ? new object[0] : new[] { value });
			}
		}

		internal GameObject Copy(Dictionary<Object, Object> copies, Transform parent)
		{
			// The copy keeps the original's name, where Unity adds (Clone) to it.
			GameObject copy = new GameObject(name) { tag = tag };
			copies[this] = copy;
			copies[transform] = copy.transform;
			copy.transform.localPosition = parent == null ? transform.position : transform.localPosition;
			copy.transform.localRotation = parent == null ? transform.rotation : transform.localRotation;
			copy.transform.Attach(parent);
			foreach (Component component in components)
			{
				if (component is Transform) continue;
				Component clone = component.Clone();
				clone.gameObject = copy;
				clone.started = false;
				copy.components.Add(clone);
				copies[component] = clone;
			}
			foreach (Transform child in transform.children) child.gameObject.Copy(copies, copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public bool enabled = true;
		internal bool started;

		public new string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;
		public Transform transform => gameObject.transform;
		public AudioSource audio => gameObject.audio;
		public Renderer renderer => gameObject.renderer;
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public GUIText guiText => GetComponent<GUIText>();
		public GUITexture guiTexture => GetComponent<GUITexture>();

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, options);
		internal Component Clone() => (Component)MemberwiseClone();
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				Attach(value);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : parent.rotation.Inverse() * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : parent.rotation.Inverse() * value;
		}

		public Vector3 up => rotation * new Vector3(0, 1, 0);

		public Vector3 InverseTransformPoint(Vector3 point) => rotation.Inverse() * (point - position);

		internal void Attach(Transform value)
		{
			parentTransform?.children.Remove(this);
			parentTransform = value;
			value?.children.Add(this);
		}
	}

	public class MonoBehaviour : Component
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			// A routine started during Start or Update that yields anything but WaitForSeconds is
			// resumed later in the same frame by Host.Frame, where Unity waits for the next frame.
			Host.Resume(coroutine);
			return coroutine;
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);

		public static void print(object message) => Console.WriteLine(message);

		/// <summary>Calls a method by name, public or not; one that returns IEnumerator runs as a coroutine.</summary>
		internal void Call(string methodName, object[] args)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			MethodInfo method = GetType().GetMethod(methodName, flags, null, Array.ConvertAll(args, a => a.GetType()), null);
			if (method == null && args.Length > 0)
			{
				method = GetType().GetMethod(methodName, flags, null, Type.EmptyTypes, null);
				args = new object[0];
			}
			if (method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine) StartCoroutine(routine);
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double due;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
