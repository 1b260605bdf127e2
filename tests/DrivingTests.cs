using UnityEngine;
using Xunit;

public class DrivingTests
{
	[Fact]
	public void HeldPedalGivesTurboAndTheCarGoesFaster()
	{
		Player player = Scene.Car();
		Scene.Button<PedalAccelerate>("Pedal");
		Renderer flame = Scene.Add<Turbo>("Turbo").gameObject.AddComponent<Renderer>();
		RotateWheels wheel = Scene.Add<RotateWheels>("Wheel");
		Input.mousePosition = new Vector3(150, 150);
		Input.mouseHeld = true;
		Host.Run(1, 0.1f);
		Assert.True(Controller.turbo);
		Assert.Equal(400, Controller.maxSpeed);
		Assert.Equal(200, player.FrontLeftWheel.motorTorque);
		Assert.Equal(200, player.FrontRightWheel.motorTorque);
		Assert.True(player.audio.pitch > 1.2f);
		Assert.True(flame.enabled);
		Assert.True(GameObject.Find("CameraPoint").transform.localPosition.z < -0.3f);
		Assert.True(wheel.transform.rotation.x > 0);

		player.rigidbody.velocity = new Vector3(0, 0, 21);
		Host.Frame(0.1f);
		Assert.Equal(441, Controller.speed, 2);
		Assert.Equal(-200, player.FrontLeftWheel.motorTorque);

		Input.mouseHeld = false;
		Host.Run(1, 0.1f);
		Assert.False(Controller.turbo);
		Assert.Equal(100, Controller.maxSpeed);
		Assert.False(flame.enabled);
	}

	[Theory]
	[InlineData(0, 3, 10, true)]
	[InlineData(1, 3, 10, false)]
	public void PedalIsIgnoredFromSpeed110(float x, float y, float z, bool turbo)
	{
		Player player = Scene.Car();
		Scene.Button<PedalAccelerate>("Pedal");
		player.rigidbody.velocity = new Vector3(x, y, z);
		Host.Frame(0.1f);
		Input.mousePosition = new Vector3(150, 150);
		Input.mouseHeld = true;
		Host.Frame(0.1f);
		Assert.Equal(turbo, Controller.turbo);
	}

	[Theory]
	[InlineData("gettingPassenger")]
	[InlineData("crashed")]
	[InlineData("timesUp")]
	public void BrakesRampWhileGettingAPassengerCrashedOrOutOfTime(string state)
	{
		Player player = Scene.Car();
		typeof(Controller).GetField(state).SetValue(null, true);
		Host.Run(1, 0.1f);
		Assert.Equal(800, player.BackLeftWheel.brakeTorque, 1);
		Assert.Equal(800, player.FrontRightWheel.brakeTorque, 1);
		Assert.Equal(0, player.FrontLeftWheel.motorTorque);

		typeof(Controller).GetField(state).SetValue(null, false);
		Host.Frame(0.1f);
		Assert.Equal(0, player.BackLeftWheel.brakeTorque);
	}
}
