// Builds test scenes from the game's own classes on the engine stand-in, as the example does.
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
	/// <summary>An empty scene, with the game's static state as at start.</summary>
	public static void New()
	{
		Host.Reset();
		foreach (Type type in typeof(Controller).Assembly.GetTypes())
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (!field.IsLiteral && !field.IsInitOnly) field.SetValue(null, null);
			}
			type.TypeInitializer?.Invoke(null, null);
		}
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
