// The start: a console program that does the host's part of the Unity player for the gameplay
// scene. No scenes are written, so the scene is built here in code from the game's own classes; the
// engine is the stand-in in stubs/. The host holds the pedal, sets the car's velocity as a physics
// engine would and delivers the triggers that the car meets.
using UnityEngine;

static class Program
{
	static void Main()
	{
		// GUITexture.HitTest places the pedal's inset at its transform's viewport position times
		// these sizes. With the pedal at the origin, the inset spans x 1700 to 1880 and y 40 to
		// 220, so the mouse at (1790, 130) lies on it.
		Screen.width = 1920;
		Screen.height = 1080;

		GameObject controller = new GameObject("Controller");
		controller.AddComponent<Controller>();
		controller.AddComponent<AudioSource>().Play();

		// As a prefab the score table is outside the scene, so GameObject.Find gives null for it
		// until a copy exists, and that copy is what ends the frame loop.
		GameObject scoreTable = Host.Prefab("ScoreTable");
		Readout<ScoreTableDistance>(scoreTable, "Distance");
		Readout<ScoreTableRecord>(scoreTable, "Record");
		Readout<ScoreTableScore>(scoreTable, "Score");
		Readout<ScoreTableTotalMoney>(scoreTable, "TotalMoney");

		GameObject car = new GameObject("Player") { tag = "Player" };
		Player player = car.AddComponent<Player>();
		player.FrontLeftWheel = Wheel(car, "FrontLeftWheel");
		player.FrontRightWheel = Wheel(car, "FrontRightWheel");
		player.BackLeftWheel = Wheel(car, "BackLeftWheel");
		player.BackRightWheel = Wheel(car, "BackRightWheel");
		player.crash = new AudioClip { name = "Crash" };
		player.scoreTable = scoreTable;
		Rigidbody body = car.AddComponent<Rigidbody>();
		car.AddComponent<AudioSource>().Play();
		Collider carCollider = car.AddComponent<Collider>();
		new GameObject("PlayerObject");

		GameObject cameraPoint = new GameObject("CameraPoint");
		cameraPoint.AddComponent<CameraPoint>().crashed = new AnimationClip { name = "CameraCrashed" };
		cameraPoint.AddComponent<Animation>();

		GameObject timeController = new GameObject("TimeController");
		TimeController countdown = timeController.AddComponent<TimeController>();
		countdown.scoreTable = scoreTable;
		timeController.AddComponent<GUIText>();

		GameObject pedal = new GameObject("PedalAccelerate");
		pedal.AddComponent<PedalAccelerate>();
		pedal.AddComponent<GUITexture>().pixelInset = new Rect(1700, 40, 180, 180);

		// The block and its BackDetector are prefabs too; parenting the detector makes
		// Object.Instantiate copy it along with each block.
		GameObject roadBlock = Host.Prefab("RoadBlock");
		GameObject backDetector = Host.Prefab("BackDetector");
		backDetector.AddComponent<BackDetector>();
		backDetector.transform.parent = roadBlock.transform;
		GameObject roadBlocks = new GameObject("RoadBlocksCreator");
		roadBlocks.AddComponent<RoadBlocksCreator>().roadBlocks = new[] { roadBlock };
		roadBlocks.transform.position = new Vector3(0, 0, 200);

		GameObject taxiMark = new GameObject("TaxiMarkStart");
		TaxiMarkStart mark = taxiMark.AddComponent<TaxiMarkStart>();
		mark.taxiMarkFinish = Host.Prefab("TaxiMarkFinish");
		mark.messageTakeThePackage = Host.Prefab("MessageTakeThePackage");
		taxiMark.AddComponent<Renderer>();
		taxiMark.AddComponent<AudioSource>();
		taxiMark.transform.position = new Vector3(0, 0, 30);

		// The pedal is held from the start.
		Input.mousePosition = new Vector3(1790, 130);
		Input.mouseHeld = true;
		// Steps of 0.02 s make 50 frames a second, so the 5000-frame cap is 100 s.
		const float step = 0.02f;
		for (int frame = 1; GameObject.Find("ScoreTable") == null && frame <= 5000; frame++)
		{
			Host.Frame(step);
			// Acceleration per second is the front left wheel's motorTorque / 50 minus its
			// brakeTorque / 100: a torque of 200 and no brake add 4 per second, 0.08 per frame.
			// The clamp below lets braking stop the car but not reverse it.
			float velocity = body.velocity.z + (player.FrontLeftWheel.motorTorque / 50 - player.FrontLeftWheel.brakeTorque / 100) * step;
			body.velocity = new Vector3(0, 0, System.Math.Max(velocity, 0));
			float before = car.transform.position.z;
			car.transform.position = car.transform.position + body.velocity * step;
			// The list is copied because trigger handlers may add or destroy objects. An object is
			// met once, in the step that carries the car from before its z to at or past it, so
			// objects at the start z of 0 are never met.
			foreach (GameObject met in Host.scene.ToArray())
			{
				float z = met.transform.position.z;
				if (before < z && z <= car.transform.position.z) met.SendMessage("OnTriggerEnter", carCollider, SendMessageOptions.DontRequireReceiver);
			}
			if (frame % 50 == 0) System.Console.WriteLine($"{frame / 50,3} s: time left {TimeController.time,2}, speed {Controller.speed,5:F1}, turbo {Controller.turbo}, passenger {Controller.gettingPassenger}, crashed {Controller.crashed}");
		}
		// One more frame lets the copied score table's components run Start and Update before
		// their texts are read.
		Host.Frame(step);
		System.Console.WriteLine("Score table:");
		foreach (string readout in new[] { "Distance", "Record", "Score", "TotalMoney" }) System.Console.WriteLine($"  {readout}: {GameObject.Find(readout).GetComponent<GUIText>().text}");
	}

	static WheelCollider Wheel(GameObject car, string name)
	{
		GameObject wheel = new GameObject(name);
		wheel.transform.parent = car.transform;
		return wheel.AddComponent<WheelCollider>();
	}

	/// <summary>
	/// Parented to the table prefab, each readout enters the scene only when Instantiate copies the
	/// table with its children, under the same name.
	/// </summary>
	static void Readout<T>(GameObject scoreTable, string name) where T : Component, new()
	{
		GameObject readout = Host.Prefab(name);
		readout.AddComponent<T>();
		readout.AddComponent<GUIText>();
		readout.transform.parent = scoreTable.transform;
	}
}
