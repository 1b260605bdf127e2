// Builds test scenes from the game's own classes on the engine stand-in, as the example does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
	static readonly Dictionary<FieldInfo, object> start = new Dictionary<FieldInfo, object>();

	static Scene()
	{
		foreach (Type type in typeof(Controller).Assembly.GetTypes().Concat(typeof(Host).Assembly.GetTypes()))
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (!field.IsLiteral && !field.IsInitOnly && !type.ContainsGenericParameters) start[field] = field.GetValue(null);
			}
		}
	}

	/// <summary>An empty scene, with the static state of the game and the engine as at start.</summary>
	public static void New()
	{
		foreach (KeyValuePair<FieldInfo, object> field in start) field.Key.SetValue(null, field.Value);
		Host.Reset();
		Screen.width = 1920;
		Screen.height = 1080;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}

	/// <summary>A component on a new scene object, its empty asset fields filled with prefabs and clips named after them.</summary>
	public static T Add<T>(string name) where T : Component, new()
	{
		T component = new GameObject(name).AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (field.GetValue(component) != null || !typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType) || typeof(Component).IsAssignableFrom(field.FieldType)) continue;
			UnityEngine.Object asset = field.FieldType == typeof(GameObject) ? Host.Prefab(field.Name) : (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
			asset.name = field.Name;
			field.SetValue(component, asset);
		}
		return component;
	}

	/// <summary>A GUITexture button at the bottom left, hit at (150, 150).</summary>
	public static T Button<T>(string name) where T : Component, new()
	{
		T button = Add<T>(name);
		button.gameObject.AddComponent<GUITexture>().pixelInset = new Rect(100, 100, 200, 100);
		button.gameObject.AddComponent<AudioSource>();
		return button;
	}

	/// <summary>Delivers a trigger that the car meets.</summary>
	public static void Meet(Component trigger, Component car) => trigger.gameObject.SendMessage("OnTriggerEnter", car.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);

	public static int Count(string name) => Host.scene.FindAll(o => o.name == name).Count;

	public static void Click(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y);
		Input.mouseReleased = true;
		Host.Frame(0.1f);
	}

	/// <summary>The gameplay car: "Controller", "Player" with its four wheels, "PlayerObject" and "CameraPoint".</summary>
	public static Player Car()
	{
		New();
		Add<Controller>("Controller").gameObject.AddComponent<AudioSource>().Play();
		Player player = Add<Player>("Player");
		player.gameObject.tag = "Player";
		player.FrontLeftWheel = player.gameObject.AddComponent<WheelCollider>();
		player.FrontRightWheel = player.gameObject.AddComponent<WheelCollider>();
		player.BackLeftWheel = player.gameObject.AddComponent<WheelCollider>();
		player.BackRightWheel = player.gameObject.AddComponent<WheelCollider>();
		player.gameObject.AddComponent<Rigidbody>();
		player.gameObject.AddComponent<AudioSource>().Play();
		new GameObject("PlayerObject");
		Add<CameraPoint>("CameraPoint").gameObject.AddComponent<Animation>();
		return player;
	}
}

/// <summary>Hears the messages that the scene's unwritten parts would receive.</summary>
public class Messages : MonoBehaviour
{
	public List<string> heard = new List<string>();

	void Jump() => heard.Add("Jump");
	void Crouch() => heard.Add("Crouch");
	void PassengerGetIn() => heard.Add("PassengerGetIn");
	void FallUp() => heard.Add("FallUp");
	void FallUpDown() => heard.Add("FallUpDown");
	void Button() => heard.Add("Button");
}
