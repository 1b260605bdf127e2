/*
 * Checks the game's scripts against the stub engine. Each test builds a small scene with the Scene
 * helpers, sets input or Controller's static fields, steps time with Host.Frame or Host.Run, and
 * asserts on wheels, transforms, sounds, messages and static state. Host.Run(seconds, step) runs
 * seconds / step frames, rounded, so Host.Run(1, 0.1f) is ten frames, and a timed effect is only
 * seen once enough frames have passed. Static state such as Controller, TimeController.time and
 * Input carries from one test to the next, and every test begins with Scene.New or Scene.Car.
 */
using System.Linq;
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
		// The point (150, 150) is expected to lie on the pedal that Scene.Button made, and it is
		// held for ten frames of 0.1 s.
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
		// 320 degrees about x in the second: x = sin 160°, w = cos 160°.
		Assert.Equal(0.342f, wheel.transform.rotation.x, 3);
		Assert.Equal(-0.940f, wheel.transform.rotation.w, 3);

		// A velocity of 21 along z is expected to read as speed 441, which is 21 squared and above
		// the turbo top speed of 400; the front motor torque is then expected at −200.
		player.rigidbody.velocity = new Vector3(0, 0, 21);
		Host.Frame(0.1f);
		Assert.Equal(441, Controller.speed, 2);
		Assert.Equal(-200, player.FrontLeftWheel.motorTorque);

		// Releasing the pedal for ten frames is expected to end turbo and bring the top speed back
		// to 100.
		Input.mouseHeld = false;
		Host.Run(1, 0.1f);
		Assert.False(Controller.turbo);
		Assert.Equal(100, Controller.maxSpeed);
		Assert.False(flame.enabled);
	}

	/// <summary>
	/// Speed is a squared length here: (0, 3, 10) gives 0 + 9 + 100 = 109, under 110, so the pedal
	/// still gives turbo, while (1, 3, 10) gives 110 and the pedal is ignored.
	/// </summary>
	[Theory]
	[InlineData(0, 3, 10, true)]
	[InlineData(1, 3, 10, false)]
	public void PedalIsIgnoredFromSpeed110(float x, float y, float z, bool turbo)
	{
		Player player = Scene.Car();
		Scene.Button<PedalAccelerate>("Pedal");
		player.rigidbody.velocity = new Vector3(x, y, z);
		// One frame runs with the velocity set and the pedal up, then one frame runs with the
		// pedal held.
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
		// The Controller field named by the case is set by reflection, so each case runs the same
		// checks for one flag; after ten frames of 0.1 s both checked wheels are expected at 800
		// of brake torque, and they are expected at 0 one frame after the flag is cleared.
		typeof(Controller).GetField(state).SetValue(null, true);
		Host.Run(1, 0.1f);
		Assert.Equal(800, player.BackLeftWheel.brakeTorque, 1);
		Assert.Equal(800, player.FrontRightWheel.brakeTorque, 1);
		Assert.Equal(0, player.FrontLeftWheel.motorTorque);

		typeof(Controller).GetField(state).SetValue(null, false);
		Host.Frame(0.1f);
		Assert.Equal(0, player.BackLeftWheel.brakeTorque);
	}

	[Fact]
	public void TiltTurnsBothFrontWheelsAndSwipesSendJumpAndCrouch()
	{
		Scene.New();
		PlayerHandle handle = Scene.Add<PlayerHandle>("Player");
		Messages messages = handle.gameObject.AddComponent<Messages>();
		Input.acceleration = new Vector3(0, 0.5f, 0);
		Host.Run(2, 0.1f);
		// Twenty frames of tilt at 0.5 are expected to bring zRot to 40; −0.342 is sin(−20°), so
		// the left wheel is turned −40° about y, and the right wheel matches it.
		Assert.Equal(40, handle.zRot, 0);
		Assert.Equal(-0.342f, handle.leftWheel.transform.rotation.y, 2);
		Assert.Equal(handle.leftWheel.transform.rotation, handle.rightWheel.transform.rotation);

		// Each swipe starts at (500, 500): 200 up is expected to send Jump and 200 down with 50
		// sideways to send Crouch, while a 200 sideways swipe and a tap send nothing.
		Swipe(0, 200);
		Swipe(50, -200);
		Swipe(200, 0);
		Swipe(0, 0);
		Assert.Equal(new[] { "Jump", "Crouch" }, messages.heard);
	}

	static void Swipe(float dx, float dy)
	{
		// Host.Frame empties Input.touches at the end of each frame, so each touch lasts exactly
		// one frame.
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(500, 500) } };
		Host.Frame(0.1f);
		Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(500 + dx, 500 + dy) } };
		Host.Frame(0.1f);
	}

	[Fact]
	public void MouseSteersWhenSetAndNothingSteersWhilePlayIsOff()
	{
		Scene.New();
		PlayerHandle handle = Scene.Add<PlayerHandle>("Player");
		handle.mouse = true;
		Input.axes["Mouse X"] = 0.2f;
		Host.Run(2, 0.1f);
		// 0.242 is about sin 14°, so twenty frames of Mouse X at 0.2 leave the right wheel turned
		// about 28° about y.
		Assert.Equal(0.242f, handle.rightWheel.transform.rotation.y, 2);

		Controller.canPlay = false;
		handle.leftWheel.transform.rotation = Quaternion.identity;
		Input.axes["Mouse X"] = -0.5f;
		Host.Run(1, 0.1f);
		Assert.Equal(Quaternion.identity, handle.leftWheel.transform.rotation);
	}

	[Fact]
	public void AntiRollBarPushesGroundedWheelsAgainstEachOther()
	{
		Scene.New();
		Antiroll_Bar bar = Scene.Add<Antiroll_Bar>("Car");
		Rigidbody body = bar.gameObject.AddComponent<Rigidbody>();
		bar.WheelL = Wheel(-1, 0.2f);
		bar.WheelR = Wheel(1, 0.6f);
		Host.Frame(0.02f);
		// The numbers fit a force of 5000 per unit of travel difference: travel 0.2 on the left
		// and 0.6 on the right give (0.2 − 0.6) × 5000 = −2000, pushed up at the left wheel's x of
		// −1 and down at the right. With the right wheel off the ground, 4000 fits its travel
		// counting as 1, (0.2 − 1) × 5000, and only the grounded left wheel is pushed.
		Assert.Equal(2000, body.forces[0].force.y, 0);
		Assert.Equal(-1, body.forces[0].position.x);
		Assert.Equal(-2000, body.forces[1].force.y, 0);

		body.forces.Clear();
		bar.WheelR.groundHit = null;
		Host.Frame(0.02f);
		Assert.Equal(4000, body.forces.Single().force.y, 0);
	}

	/// <summary>
	/// The hit point lies below the wheel's centre by the radius plus travel times
	/// suspensionDistance, so a travel of 0.2 puts it at y 1 − 0.5 − 0.1 = 0.4.
	/// </summary>
	static WheelCollider Wheel(float x, float travel)
	{
		WheelCollider wheel = new GameObject("Wheel").AddComponent<WheelCollider>();
		wheel.transform.position = new Vector3(x, 1, 0);
		wheel.radius = 0.5f;
		wheel.suspensionDistance = 0.5f;
		wheel.groundHit = new WheelHit { point = new Vector3(x, 1 - 0.5f - travel * 0.5f, 0) };
		return wheel;
	}

	[Fact]
	public void RoadBlockCrashPlaysTheCrashAndShowsTheScoreTableOnceASecondLater()
	{
		Player player = Scene.Car();
		GameObject block = new GameObject("RoadBlock");
		BackDetector detector = Scene.Add<BackDetector>("BackDetector");
		detector.transform.parent = block.transform;
		Host.Frame(0.1f);
		Scene.Meet(detector, player);
		Assert.True(Controller.crashed);
		Assert.Equal("crash", player.audio.played.Single().name);
		Assert.Equal("crashed", GameObject.Find("CameraPoint").GetComponent<Animation>().playing);
		// Eight frames, 0.8 s after the crash, the crash sound is still expected to play with no
		// table shown; three more frames, 1.1 s after it, the sound is expected to have stopped
		// and one scoreTable copy to be present.
		Host.Run(0.8f, 0.1f);
		Assert.True(player.audio.isPlaying);
		Assert.Equal(0, Scene.Count("scoreTable"));

		Host.Run(0.3f, 0.1f);
		Assert.False(player.audio.isPlaying);
		Assert.Equal(1, Scene.Count("scoreTable"));
		Assert.True(player.BackRightWheel.brakeTorque > 0);
		// Meeting the detector again after the table is shown must not add a second table.
		Scene.Meet(detector, player);
		Host.Run(2, 0.1f);
		Assert.Equal(1, Scene.Count("scoreTable"));
	}

	[Fact]
	public void ScoreTableIsShownOnceWhenACrashAndTimesUpBothHappen()
	{
		Player player = Scene.Car();
		Controller.time = 1;
		Scene.Add<TimeController>("TimeController").gameObject.AddComponent<GUIText>();
		BackDetector detector = Scene.Add<BackDetector>("BackDetector");
		// With 1 s on the clock, time runs out within the four seconds after the crash, so both
		// the crash and the end of time lead to the table, and only one copy is expected.
		Host.Run(0.5f, 0.1f);
		Scene.Meet(detector, player);
		Host.Run(4, 0.1f);
		Assert.True(Controller.timesUp);
		Assert.Equal(1, Scene.Count("scoreTable"));
	}

	[Fact]
	public void BlockPartsPushAndSendTheirMessagesToThePlayerOnly()
	{
		Player player = Scene.Car();
		Messages messages = player.gameObject.AddComponent<Messages>();
		GameObject block = new GameObject("RoadBlock");
		BackDetector detector = Scene.Add<BackDetector>("BackDetector");
		detector.transform.parent = block.transform;
		Collider stranger = new GameObject("Vehicle").AddComponent<Collider>();
		Host.Frame(0.5f);
		// Only the player's wheel collider, on a child of the car, is expected to push: after one
		// stay from it and one from a stranger, the block that is the detector's parent stands at
		// x −0.5.
		detector.gameObject.SendMessage("OnTriggerStay", player.FrontLeftWheel, SendMessageOptions.DontRequireReceiver);
		detector.gameObject.SendMessage("OnTriggerStay", stranger, SendMessageOptions.DontRequireReceiver);
		Assert.Equal(-0.5f, block.transform.position.x);

		// A stranger is expected to get nothing from Up, UpDown or Down, while the player hears
		// FallUp and FallUpDown and a Down part crashes the car.
		Scene.Meet(Scene.Add<CollisionUp>("Up"), stranger);
		Scene.Meet(Scene.Add<CollisionUp>("Up"), player);
		Scene.Meet(Scene.Add<CollisionUpDown>("UpDown"), player);
		Assert.Equal(new[] { "FallUp", "FallUpDown" }, messages.heard);
		Scene.Meet(Scene.Add<CollisionDown>("Down"), stranger);
		Assert.False(Controller.crashed);
		Scene.Meet(Scene.Add<CollisionDown>("Down"), player);
		Assert.True(Controller.crashed);
	}

	[Fact]
	public void CameraPointPlaysItsClipsAndItsHolderStaysWhereItIs()
	{
		Player player = Scene.Car();
		CameraPoint point = GameObject.Find("CameraPoint").GetComponent<CameraPoint>();
		CameraPointHolder holder = Scene.Add<CameraPointHolder>("CameraPointHolder");
		holder.transform.parent = player.transform;
		holder.transform.localPosition = new Vector3(0, 2, -5);
		player.transform.position = new Vector3(0, 0, 40);
		// Each message is expected to play the clip named like it with a lower-case first letter,
		// such as turboFinished for TurboFinished.
		foreach (string clip in new[] { "Turbo", "TurboFinished", "Stopped" })
		{
			point.gameObject.SendMessage(clip, SendMessageOptions.DontRequireReceiver);
			Assert.Equal(char.ToLower(clip[0]) + clip.Substring(1), point.GetComponent<Animation>().playing);
		}
		// After CameraCrashed the holder is expected to leave the player and keep its world place:
		// 40 + (−5) = 35 on z, which the player's move to 60 no longer changes.
		holder.gameObject.SendMessage("CameraCrashed", SendMessageOptions.DontRequireReceiver);
		player.transform.position = new Vector3(0, 0, 60);
		Assert.Null(holder.transform.parent);
		Assert.Equal(new Vector3(0, 2, 35), holder.transform.position);
	}

	[Fact]
	public void TaxiMarkSeatsThePassengerAndPlacesTheDropOffAhead()
	{
		Player player = Scene.Car();
		Messages messages = player.gameObject.AddComponent<Messages>();
		// The helper puts the mark at (1.5, 0, 20) and its drop-off prefab at z 5, so a drop-off
		// still at z 5 was never moved.
		TaxiMarkStart mark = TaxiMark();
		Host.Frame(0.1f);
		Scene.Meet(mark, player);
		Assert.True(Controller.gettingPassenger);
		Assert.True(TaxiMarkCreator.onDuty);
		Assert.False(mark.renderer.enabled);
		Assert.True(mark.audio.isPlaying);
		Assert.False(player.audio.isPlaying);
		Assert.Equal(new[] { "PassengerGetIn" }, messages.heard);
		Assert.Equal(1, Scene.Count("messageTakeThePackage"));
		// One second in, the car is expected to be braking. By three seconds the passenger is
		// seated, the car's sound is back, the start mark is gone and the drop-off stands at z
		// 620, 600 ahead of the mark, in the mark's lane x of 1.5.
		Host.Run(1, 0.1f);
		Assert.True(player.BackLeftWheel.brakeTorque > 0);

		Host.Run(2, 0.1f);
		Assert.False(Controller.gettingPassenger);
		Assert.True(player.audio.isPlaying);
		Assert.Equal(new Vector3(1.5f, 0, 620), GameObject.Find("taxiMarkFinish").transform.position);
		Assert.Null(GameObject.Find("TaxiMarkStart"));
	}

	static TaxiMarkStart TaxiMark()
	{
		TaxiMarkStart mark = Scene.Add<TaxiMarkStart>("TaxiMarkStart");
		mark.gameObject.AddComponent<Renderer>();
		mark.gameObject.AddComponent<AudioSource>();
		mark.transform.position = new Vector3(1.5f, 0, 20);
		mark.taxiMarkFinish.transform.position = new Vector3(0, 0, 5);
		return mark;
	}

	/// <summary>
	/// From the mark at z 20 the drop-off is expected 650 ahead at level 2 and 850 ahead at level
	/// 9, while level 0 leaves it at the prefab's own z of 5.
	/// </summary>
	[Theory]
	[InlineData(2, 670)]
	[InlineData(9, 870)]
	[InlineData(0, 5)]
	public void DropOffDistanceGrowsByLevelAndLevel0LeavesItWhereThePrefabStands(int level, float z)
	{
		Player player = Scene.Car();
		Controller.level = level;
		TaxiMarkStart mark = TaxiMark();
		Host.Frame(0.1f);
		Scene.Meet(mark, player);
		// Thirty-one frames of 0.1 s pass the three seconds after which the drop-off is expected
		// in place.
		Host.Run(3.1f, 0.1f);
		Assert.Equal(z, GameObject.Find("taxiMarkFinish").transform.position.z);
	}

	[Fact]
	public void VehicleThatReachesTheTaxiMarkIsRemoved()
	{
		Scene.New();
		TaxiMarkStart mark = TaxiMark();
		Collider vehicle = new GameObject("Vehicle") { tag = "Vehicle" }.AddComponent<Collider>();
		Host.Frame(0.1f);
		// A meeting with a collider tagged Vehicle is expected to remove that vehicle by the next
		// frame and leave the mark in place.
		Scene.Meet(mark, vehicle);
		Host.Frame(0.1f);
		Assert.Null(GameObject.Find("Vehicle"));
		Assert.NotNull(GameObject.Find("TaxiMarkStart"));
	}

	[Fact]
	public void MoneyPickupsStepThroughTheStreakClipsAndPlaceTheirEffects()
	{
		Player player = Scene.Car();
		player.transform.position = new Vector3(1, 0, 50);
		Host.Frame(0.02f);
		// Five pickups in a row are expected to step through the streak clips whatever their size,
		// stopping at moneyAdd04.
		foreach (string pickup in new[] { "MoneyAddSmall", "MoneyAddMedium", "MoneyAddBig", "MoneyAddSmall", "MoneyAddSmall" })
		{
			player.gameObject.SendMessage(pickup, SendMessageOptions.DontRequireReceiver);
		}
		Assert.Equal(new[] { "moneyAdd01", "moneyAdd02", "moneyAdd03", "moneyAdd04", "moneyAdd04" }, player.audio.played.Select(c => c.name));
		// The effect and the medium message are expected 2 ahead of the car at z 50, while the big
		// message rides on the car as its child.
		Assert.Equal(new Vector3(1, 0, 52), GameObject.Find("moneyEffect").transform.position);
		Assert.Equal(player.transform, GameObject.Find("messageMoneyBig").transform.parent);
		Assert.Equal(new Vector3(1, 0, 52), GameObject.Find("messageMoneyMedium").transform.position);

		// After 100 frames of 0.02 s with no pickup, the streak is expected to start again at
		// moneyAdd01.
		Host.Run(2, 0.02f);
		player.gameObject.SendMessage("MoneyAddBig", SendMessageOptions.DontRequireReceiver);
		Assert.Equal("moneyAdd01", player.audio.played.Last().name);
	}

	[Fact]
	public void CountdownTurnsRedAndAtZeroStopsTheCarAndShowsTheScoreTable()
	{
		Player player = Scene.Car();
		Controller.time = 12;
		GUIText text = Scene.Add<TimeController>("TimeController").gameObject.AddComponent<GUIText>();
		Host.Frame(0.1f);
		Assert.Equal("12", text.text);
		Assert.Equal("greenFont", text.material.name);
		// Starting from 12 s, the readout is expected to be green at 9 after three more seconds
		// and red one second later.
		Host.Run(3, 0.1f);
		Assert.Equal(9, TimeController.time);
		Assert.Equal("greenFont", text.material.name);
		Host.Run(1, 0.1f);
		Assert.Equal("redFont", text.material.name);

		// Eighty-one more frames run the clock to 0: the car is expected to skid and brake with
		// the times-up message riding on it, and the score table only within the following two
		// seconds.
		Host.Run(8.1f, 0.1f);
		Assert.Equal("0", text.text);
		Assert.True(Controller.timesUp);
		Assert.Equal("carSkid", player.audio.played.Single().name);
		Assert.Equal(player.transform, GameObject.Find("messageTimesUp").transform.parent);
		Assert.True(player.FrontLeftWheel.brakeTorque > 0);
		Assert.Equal(0, Scene.Count("scoreTable"));
		Host.Run(2, 0.1f);
		Assert.Equal(1, Scene.Count("scoreTable"));
	}

	/// <summary>
	/// Each case spends 1.4 s in frames. The expected times fit one second ticked off plus a bonus
	/// of 30 at level 1 (20 − 1 + 30 = 49), 18 at level 4 and 0 at level 7; 40 − 1 + 30 = 69 is
	/// capped at 60.
	/// </summary>
	[Theory]
	[InlineData(1, 20, 49)]
	[InlineData(4, 20, 37)]
	[InlineData(7, 20, 19)]
	[InlineData(1, 40, 60)]
	public void TimePickupAddsTheBonusOfTheLevelASecondLaterCappedAt60(int level, float start, int left)
	{
		Player player = Scene.Car();
		player.messageTimeAdd30.AddComponent<MessageTime30>();
		Controller.level = level;
		Controller.time = start;
		Scene.Add<TimeController>("TimeController").gameObject.AddComponent<GUIText>();
		GameObject pickup = new GameObject("TimePickup");
		TimeAdd30 trigger = Scene.Add<TimeAdd30>("TimeAdd30");
		trigger.transform.parent = pickup.transform;
		Host.Frame(0.1f);
		Scene.Meet(trigger, player);
		Host.Frame(0.1f);
		Assert.Null(GameObject.Find("TimePickup"));
		Assert.Equal("timesSound", player.audio.played.Single().name);
		// One frame after the meeting the bonus is not yet counted, and the clock still shows its
		// start.
		Assert.Equal((int)start, TimeController.time);
		Host.Run(1.2f, 0.1f);
		Assert.Equal(left, TimeController.time);
	}

	[Fact]
	public void TimePickupsSpawnInFourLanesWhileTimeIsUnder120()
	{
		Scene.New();
		TimeCreator creator = Scene.Add<TimeCreator>("TimeCreator");
		creator.@object = new[] { Host.Prefab("TimePickup") };
		creator.position01 = 1;
		creator.position02 = 2;
		creator.position03 = 3;
		creator.position04 = 4;
		creator.transform.position = new Vector3(0, 1, 80);
		// Ten seconds are expected to bring 8 or 9 pickups, each in one of the four lane x values,
		// raised 0.5 above the creator's y of 1 and at its z of 80.
		Host.Run(10, 0.1f);
		GameObject[] pickups = Host.scene.FindAll(o => o.name == "TimePickup").ToArray();
		Assert.InRange(pickups.Length, 8, 9);
		Assert.All(pickups, p => Assert.Contains(p.transform.position.x, new float[] { 1, 2, 3, 4 }));
		Assert.All(pickups, p => Assert.Equal(new Vector3(p.transform.position.x, 1.5f, 80), p.transform.position));

		// With 120 s on the clock, no more pickups are expected.
		TimeController.time = 120;
		Host.Run(5, 0.1f);
		Assert.Equal(pickups.Length, Scene.Count("TimePickup"));
	}

	[Fact]
	public void TimerTakesASecondOffEachSecondUntilZero()
	{
		Scene.New();
		Controller.time = 3;
		Timer timer = Scene.Add<Timer>("Clock");
		GUIText text = Scene.Add<TimerController>("TimerText").gameObject.AddComponent<GUIText>();
		// In its first frame the Timer component is expected to rename its object to Timer, since
		// Component.name reads the object's name, and the text is expected to show 2.
		Host.Frame(0.1f);
		Assert.Equal("Timer", timer.name);
		Assert.Equal("2", text.text);
		Host.Run(1.1f, 0.1f);
		Assert.Equal("1", text.text);
		Host.Run(5, 0.1f);
		Assert.Equal("0", text.text);
	}

	[Theory]
	[InlineData(50, true)]
	[InlineData(10, false)]
	public void RoadBlocksSpawnInTheFourLanesButNotAtSpeed10(float speed, bool spawns)
	{
		Scene.New();
		RoadBlocksCreator creator = Scene.Add<RoadBlocksCreator>("RoadBlocksCreator");
		creator.roadBlocks = new[] { Host.Prefab("RoadBlock") };
		creator.position01 = -1.5f;
		creator.position02 = -0.5f;
		creator.position03 = 0.5f;
		creator.position04 = 1.5f;
		creator.transform.position = new Vector3(0, 0, 100);
		Controller.speed = speed;
		Controller.maxSpeed = 100;
		// No block is expected in the first two seconds; by 6.4 s four are expected at speed 50,
		// one per lane at y 0.2 and the creator's z of 100, and none at speed 10.
		Host.Run(2, 0.1f);
		Assert.Equal(0, Scene.Count("RoadBlock"));
		Host.Run(4.4f, 0.1f);
		GameObject[] blocks = Host.scene.FindAll(o => o.name == "RoadBlock").ToArray();
		Assert.Equal(spawns ? 4 : 0, blocks.Length);
		Assert.All(blocks, b => Assert.Contains(b.transform.position.x, new[] { -1.5f, -0.5f, 0.5f, 1.5f }));
		Assert.All(blocks, b => Assert.Equal(new Vector3(b.transform.position.x, 0.2f, 100), b.transform.position));
	}

	/// <summary>
	/// The expected interval falls by 0.2 for each doubling of maxSpeed: 1 s at 100, 0.8 at 200 and
	/// 0.6 at 400.
	/// </summary>
	[Theory]
	[InlineData(100, 1f)]
	[InlineData(200, 0.8f)]
	[InlineData(400, 0.6f)]
	public void RoadBlocksComeFasterAtHigherTopSpeed(float maxSpeed, float interval)
	{
		Scene.New();
		RoadBlocksCreator creator = Scene.Add<RoadBlocksCreator>("RoadBlocksCreator");
		Controller.maxSpeed = maxSpeed;
		Host.Frame(0.1f);
		Assert.Equal(interval, creator.intervalA);
		Assert.Equal(interval, creator.intervalB);
	}

	[Fact]
	public void CrossingVehiclesComeOneTimeInThreeWhilePlayingAndHoldTheirSpeed()
	{
		Scene.New();
		// With a fixed seed, 30 emitters are expected to send between 4 and 18 vehicles, around
		// one in three.
		Random.seed = 3;
		GameObject vehicle = Host.Prefab("Vehicle");
		VehicleSpeedController driver = vehicle.AddComponent<VehicleSpeedController>();
		vehicle.AddComponent<Rigidbody>();
		driver.FrontWheel = vehicle.AddComponent<WheelCollider>();
		driver.BackWheel = vehicle.AddComponent<WheelCollider>();
		for (int i = 0; i < 30; i++) Scene.Add<VehicleCrossingEmitter>("Emitter").vehicles = new[] { vehicle };
		Host.Frame(0.1f);
		int crossing = Scene.Count("Vehicle");
		Assert.InRange(crossing, 4, 18);

		GameObject car = GameObject.Find("Vehicle");
		car.GetComponent<Rigidbody>().velocity = new Vector3(4, 0, 0);
		Host.Frame(0.1f);
		// The copy's driver is expected to brake with −30 at 4 along x and drive with 30 at 3.
		// Instantiate points the copy's wheel fields at the copy's own wheels, as the gameObject
		// check shows.
		Assert.Equal(-30, car.GetComponent<VehicleSpeedController>().FrontWheel.motorTorque);
		Assert.Equal(car, car.GetComponent<VehicleSpeedController>().BackWheel.gameObject);
		car.GetComponent<Rigidbody>().velocity = new Vector3(3, 0, 0);
		Host.Frame(0.1f);
		Assert.Equal(30, car.GetComponent<VehicleSpeedController>().BackWheel.motorTorque);

		Controller.canPlay = false;
		for (int i = 0; i < 30; i++) Scene.Add<VehicleCrossingEmitter>("Emitter").vehicles = new[] { vehicle };
		Host.Frame(0.1f);
		// With canPlay false, the new emitters are expected to add no vehicles.
		Assert.Equal(crossing, Scene.Count("Vehicle"));
	}

	[Fact]
	public void CityTriggerSpawnsTheNextSegment70AheadOfThePlayerAndTheSidesFollow()
	{
		Player player = Scene.Car();
		player.transform.position = new Vector3(0, 1, 100);
		CityCreator city = Scene.Add<CityCreator>("CityTrigger");
		city.transform.position = new Vector3(0, 0, 90);
		BackGroundCity backdrop = Scene.Add<BackGroundCity>("Backdrop");
		backdrop.transform.position = new Vector3(3, 4, 0);
		SideBlock side = Scene.Add<SideBlock>("SideBlock");
		side.transform.position = new Vector3(-6, 0, 0);
		Host.Frame(0.1f);
		Scene.Meet(city, player);
		Host.Frame(0.1f);
		// The player at z 100 meets the trigger: the next segment, named location, is expected 70
		// ahead at z 170, the trigger gone, and the backdrop at z 110 with its x and y kept.
		Assert.Equal(170, GameObject.Find("location").transform.position.z);
		Assert.Null(GameObject.Find("CityTrigger"));
		Assert.Equal(new Vector3(3, 4, 110), backdrop.transform.position);
		Assert.Equal(new Vector3(-6, 0, 0), side.transform.position);
		// The side block stays put in the frame of the meeting and is then expected to take the
		// player's y and z, keeping its own x.
		Host.Run(0.2f, 0.1f);
		Assert.Equal(new Vector3(-6, 1, 100), side.transform.position);
	}

	[Fact]
	public void CentringScriptsPlaceTheirObjectsInTheirLanes()
	{
		Scene.New();
		Center2Lanes lanes = Scene.Add<Center2Lanes>("Lanes");
		lanes.position01 = 1;
		lanes.position02 = 2;
		lanes.position03 = 3;
		CenterObject centre = Scene.Add<CenterObject>("Centre");
		CenterObjectSides sides = Scene.Add<CenterObjectSides>("Sides");
		foreach (Component placed in new Component[] { lanes, centre, sides }) placed.transform.position = new Vector3(9, 2, 30);
		// All three start at (9, 2, 30). In one frame each is expected to get an x from its own
		// choices (a lane position, −0.0187, or one of −0.817 and 0.623) and keep its y and z.
		Host.Frame(0.1f);
		Assert.Contains(lanes.transform.position.x, new float[] { 1, 2, 3 });
		Assert.Equal(new Vector3(-0.0187f, 2, 30), centre.transform.position);
		Assert.Contains(sides.transform.position.x, new[] { -0.817f, 0.623f });
		Assert.Equal(new Vector3(sides.transform.position.x, 2, 30), sides.transform.position);
	}
}
