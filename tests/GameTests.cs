// One test for each part of the game, each through the example's scenes, commands and the engine's frame loop.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Every test shares the engine's static scene and the scripts' static fields. For that reason test
/// parallelization is off, and the constructor, which xUnit runs before each test, resets them.
/// </summary>
public class GameTests {

	// Static game state is reset, and the game starts in the menu as the example starts it.
	public GameTests () {
		CarJump.inJump = CarJump.awaitingJump = GameController.isPaused = false;
		Time.timeScale = 1;
		PlayerPoints.playerPoints = 0;
		Counter.currentCount = 0;
		FuelGenerator.collectedFuel.Clear ();
		// The fixed seed 1 makes randomly placed clouds and hills the same on every run.
		Program.Start (1);
	}

	/// <summary>
	/// Only the last command's status is returned, or null when no command is given.
	/// </summary>
	static string Play (params string[] commands) {
		string status = null;
		foreach (string command in commands)
			status = Program.Run (command);
		return status;
	}

	static string Field (string status, string name) {
		// Matching on "name=" keeps "car" from matching "counter" or "camera". A missing field
		// throws.
		return status.Split (' ').First (field => field.StartsWith (name + "=")).Substring (name.Length + 1);
	}

	static GameObject[] Tagged (string tag) {
		return GameObject.FindGameObjectsWithTag (tag);
	}

	static T Part<T> (string name) where T : Component {
		// The component is found by its type's short name.
		return (T)GameObject.Find (name).GetComponent (typeof (T).Name);
	}

	[Fact]
	public void LevelStartSavesCheckpointPlaysMusicAndSpreadsCloudsAndHills () {
		// The checkpoint starts at 99, so reading 0 after the load shows that the level start
		// wrote it.
		GameController.lastCheckpointPositionX = 99;
		Play ("load 1");
		Assert.Equal (0, GameController.lastCheckpointPositionX);
		AudioSource music = Part<AudioSource> ("Controller");
		Assert.True (music.isPlaying);
		Assert.Equal (0.6f, music.volume);
		Assert.NotEmpty (Tagged ("Cloud"));
		Assert.Contains (Tagged ("Cloud"), cloud => cloud.transform.position.x > 50);
		Assert.All (Tagged ("Cloud"), cloud => Assert.Equal (10, cloud.transform.position.z));
		Assert.True (Tagged ("Hill").Length >= 10);
		Assert.All (Tagged ("Hill"), hill => Assert.Equal (new Vector3 (hill.transform.position.x, -5, 8), hill.transform.position));
		// The screen is 800 × 10/600 = 40/3 world units wide, since the camera size is 5 over a
		// height of 600.
		Assert.All (Tagged ("Hill"), hill => Assert.InRange (hill.transform.position.x, 0, 200 / 3f)); // 5 screens of 40/3
		Assert.Contains (Tagged ("Hill"), hill => hill.transform.position.x > 160 / 3f); // the last screen
	}

	[Fact]
	public void HeldSpaceChargesTheJumpAndLandingResetsIt () {
		string status = Play ("load 1", "press Space 20");
		Assert.Equal ("True", Field (status, "jump"));
		// The velocity is the force times 0.02: 440 × 0.02 = 8.8.
		Assert.Equal ("0,8.8", Field (status, "velocity")); // 250 and 19 frames of 10
		Assert.Equal ("False", Field (Play ("send CarLanded OnTriggerEnter Platform0"), "jump"));
		Play ("press Space 3");
		// A landing is checked from both sides: the trigger on CarLanded, then a collision sent
		// from the platform.
		Assert.Equal ("False", Field (Play ("send Platform0 OnCollisionEnter CarLanded"), "jump"));
	}

	[Fact]
	public void JumpMeterTurnsHalfAboveThreeQuartersAndFullAtTheLimit () {
		Play ("load 1");
		Input.Press (KeyCode.Space);
		Assert.Equal ("meter", Field (Play ("frames 13"), "meter")); // 370
		Assert.Equal ("halfMeter", Field (Play ("frames 1"), "meter")); // 380
		Assert.Equal ("fullMeter", Field (Play ("frames 20"), "meter"));
		Assert.Equal (0.8f, GameObject.Find ("JumpMeter").transform.localScale.x);
		Input.Release (KeyCode.Space);
		string status = Play ("frames 1");
		// A y velocity of 10 is a force of 500 applied for one 0.02 s step.
		Assert.Equal ("0,10", Field (status, "velocity"));
		Assert.Equal ("meter", Field (status, "meter"));
	}

	[Fact]
	public void FuelDrainsAndPickupAddsTenAndEmptyTankRestores () {
		string status = Play ("load 1", "frames 25"); // 0.52 s
		// The load's frame plus 25 more is 26 frames of 0.02 s.
		Assert.Equal ("118", Field (status, "fuel"));
		Assert.Equal ("-58", Field (status, "needle"));
		Assert.Equal ("128", Field (Play ("send Fuel OnTriggerEnter Body"), "fuel"));
		Assert.Null (GameObject.Find ("Fuel"));
		CarFuel.currentFuel = 0;
		status = Play ("move Body 4 0");
		Assert.Equal ("120", Field (status, "fuel"));
		Assert.Equal ("0,0,5", Field (status, "car"));
		// With the tank empty, the next frame is expected to bring fuel back to 120, put the car
		// at the start and leave 2 lives.
		Assert.Equal ("2", Field (status, "lives"));
	}

	[Fact]
	public void NeedleTurnsFromLeftOfCentreToRightAtSixty () {
		Play ("load 1");
		CarFuel fuel = Part<CarFuel> ("Body");
		CarFuel.currentFuel = 62;
		// DecreaseFuel is called directly and Status is read without a frame, so each step is seen
		// alone: 61, 60 and 59 give -1, 0 and 1.
		fuel.DecreaseFuel ();
		Assert.Equal ("-1", Field (Program.Status (), "needle"));
		fuel.DecreaseFuel ();
		Assert.Equal ("0", Field (Program.Status (), "needle"));
		fuel.DecreaseFuel ();
		Assert.Equal ("1", Field (Program.Status (), "needle"));
	}

	[Fact]
	public void CheckpointRestoresCarFuelLivesAndRegeneratesCollectedFuelAndPlatforms () {
		Play ("load 1", "send Fuel OnTriggerEnter Body", "press Space 5");
		Part<Platform> ("Platform1").isDangerous = true;
		Play ("send Platform1 OnCollisionEnter Body", "send Platform1 OnCollisionEnter Body", "move Body 10 -20 120");
		string status = Program.Status ();
		Assert.Equal ("0,0,-15", Field (status, "car")); // back and blinking
		Assert.Equal ("0", Field (status, "angle"));
		Assert.Equal ("120", Field (status, "fuel"));
		Assert.Equal ("2", Field (status, "lives"));
		Assert.Equal ("2", Field (status, "icons"));
		Assert.Equal (GameObject.Find ("JumpMeterReset").transform.localScale.x, GameObject.Find ("JumpMeter").transform.localScale.x);
		// The last argument is the precision in decimal places.
		Assert.Equal (90, GameObject.Find ("BodyTrigger").transform.rotation.eulerAngles.z, 3);
		Assert.Equal (new Vector3 (6, 0, 5), GameObject.Find ("FuelPickup(Clone)").transform.position);
		Assert.Equal (new Vector3 (8, -2, 5), GameObject.Find ("Platform(Clone)").transform.position);
		Assert.Equal ("0,0,0", Field (Play ("frames 9"), "car")); // the blink's next step, 0.2 s on
		Play ("move Body 10 -20");
		Assert.Single (Tagged ("Platform"), platform => platform.name == "Platform(Clone)"); // landed twice, restored twice
	}

	[Fact]
	public void CarIsKeptInThePlaneAndRestoredWhenTippedOverOrOnR () {
		Play ("load 1");
		GameObject.Find ("Body").transform.position = new Vector3 (3, 0, 9);
		// After one frame the car's z of 9 is expected back at 5.
		Assert.Equal ("3,0,5", Field (Play ("frames 1"), "car"));
		Assert.Equal ("3,0,5", Field (Play ("move Body 3 0 45"), "car"));
		Assert.Equal ("3,0,5", Field (Play ("move Body 3 0 -30"), "car"));
		string status = Play ("move Body 3 0 90");
		Assert.Equal ("0,0,-15", Field (status, "car"));
		Assert.Equal ("2", Field (status, "lives"));
		// Pressing R is expected to cost a life even with the car upright.
		Assert.Equal ("1", Field (Play ("move Body 3 0", "press R"), "lives"));
	}

	[Fact]
	public void LivesIconsFollowLivesAndTheLastLifeEndsTheGame () {
		string status = Play ("load 1", "send LifeUp OnCollisionEnter Body");
		Assert.Equal ("4", Field (status, "lives"));
		Assert.Equal ("4", Field (status, "icons"));
		Assert.Null (GameObject.Find ("LifeUp"));
		CarLives.currentLives = 1;
		// Losing the last life is expected to go to the menu.
		Assert.Equal ("Menu", Field (Play ("move Body 0 -20"), "scene"));
		CarFuel.currentFuel = 3;
		// One menu frame is expected to reset lives to 3 and fuel to 120.
		status = Play ("frames 1");
		Assert.Equal ("3", Field (status, "lives"));
		Assert.Equal ("120", Field (status, "fuel"));
		CarLives.currentLives = 0;
		// With 0 lives, loading a level is expected to end in the GameOver scene.
		Assert.Equal ("GameOver", Field (Play ("load 2"), "scene"));
	}

	[Fact]
	public void MineAndFireSendTheCarBack () {
		StringWriter output = new StringWriter ();
		TextWriter console = Console.Out;
		// Sounds are written to Console.Out, so the output is captured to check for the explosion.
		// The finally restores it for the other tests.
		Console.SetOut (output);
		try {
			string status = Play ("load 1", "move Body 5 0", "send Mine OnTriggerEnter BodyTrigger");
			Assert.Contains ("sound explosion", output.ToString ());
			Assert.Null (GameObject.Find ("Mine"));
			Assert.Equal ("0,0,5", Field (status, "car"));
			Assert.Equal ("2", Field (status, "lives"));
		} finally {
			Console.SetOut (console);
		}
		// Fire hitting a platform costs no life; fire hitting the body costs one.
		Assert.Equal ("2", Field (Play ("send Fire OnCollisionEnter Platform0"), "lives"));
		Assert.Equal ("1", Field (Play ("send Fire OnCollisionEnter Body"), "lives"));
	}

	[Fact]
	public void EvilCloudRainsDropletsThatCostStarsAndGo () {
		// The load's frame plus 23 is 24 frames, 0.48 s, just before the first droplet.
		Play ("load 1", "frames 23");
		Assert.Empty (Tagged ("Droplet"));
		Play ("frames 1"); // 0.5 s
		Assert.Single (Tagged ("Droplet"));
		Play ("frames 50");
		// Fifty more frames, one second, bring a second droplet.
		Assert.Equal (2, Tagged ("Droplet").Length);
		PlayerPoints.playerPoints = 12;
		// Copies share the name "Droplet(Clone)" and Find returns the first match, so one droplet
		// is renamed to be picked out.
		Tagged ("Droplet")[0].name = "Hit";
		// A hit takes 12 stars to 7, a cost of 5.
		Assert.Equal ("7", Field (Play ("send Hit OnCollisionEnter BodyTrigger"), "stars"));
		Assert.Single (Tagged ("Droplet"));
		Tagged ("Droplet")[0].name = "Low";
		Play ("move Low 10 -16");
		// A droplet moved to y -16 is expected to be removed.
		Assert.Empty (Tagged ("Droplet"));
	}

	[Fact]
	public void DropletKeepsFewerThanFiveStarsAndPassesTheEvilCloud () {
		Play ("load 1", "frames 24");
		PlayerPoints.playerPoints = 3;
		Assert.Equal ("3", Field (Play ("send Droplet(Clone) OnCollisionEnter EvilCloud"), "stars"));
		Assert.Single (Tagged ("Droplet"));
		// With 3 stars, fewer than the 5 a hit costs, the stars stay at 3 but the droplet still
		// goes.
		Assert.Equal ("3", Field (Play ("send Droplet(Clone) OnCollisionEnter BodyTrigger"), "stars"));
		Assert.Empty (Tagged ("Droplet"));
	}

	[Fact]
	public void DangerousPlatformIsMarkedDropsAfterTwoSecondsAndGoesOnContactAndOthersMove () {
		Play ("load 1", "frames 39");
		Assert.Equal (36, GameObject.Find ("MovingPlatform").transform.position.x, 3); // 0.8 s right at 5
		Assert.Equal (24, GameObject.Find ("Helicopter").transform.position.x, 3); // 40 steps left at 20
		Play ("frames 50");
		Assert.Equal (31, GameObject.Find ("MovingPlatform").transform.position.x, 3); // then 1 s left
		Assert.Equal (36, GameObject.Find ("Helicopter").transform.position.x, 3); // 50 left, 40 back
		Platform platform = Part<Platform> ("Platform1");
		platform.isDangerous = true;
		Play ("send Platform1 OnCollisionEnter Body");
		Assert.Equal ("dangerous", platform.renderer.material.name);
		Assert.True (platform.rigidbody.isKinematic);
		Play ("frames 99"); // 2 s after the landing
		Assert.False (platform.rigidbody.isKinematic);
		Assert.True (platform.rigidbody.useGravity);
		// After its drop, the platform is expected to be removed by contact with Fire.
		Play ("send Platform1 OnCollisionEnter Fire");
		Assert.Null (GameObject.Find ("Platform1"));
	}

	[Fact]
	public void SafePlatformHoldsAndADroppingOneGoesBelowTheLevel () {
		Play ("load 1");
		Platform safe = Part<Platform> ("Platform2"), dropping = Part<Platform> ("Platform3");
		safe.isDangerous = false;
		dropping.isDangerous = true;
		Play ("send Platform2 OnCollisionEnter Body", "send Platform3 OnCollisionEnter Body", "frames 100");
		Assert.Equal ("platform", safe.renderer.material.name);
		Assert.True (safe.rigidbody.isKinematic);
		// y -15 is expected to keep the platform.
		Play ("send Platform2 OnCollisionEnter Fire", "move Platform3 24 -15", "frames 1");
		Assert.NotNull (GameObject.Find ("Platform2"));
		Assert.NotNull (GameObject.Find ("Platform3"));
		Play ("move Platform3 24 -15.6");
		// y -15.6 is expected to remove it.
		Assert.Null (GameObject.Find ("Platform3"));
	}

	[Fact]
	public void HudFollowsTheCameraThatFollowsTheCarUnlessPaused () {
		Play ("load 1", "move Body 10 0");
		Counter.currentCount = 42;
		string status = Play ("frames 1");
		Assert.Equal (10, GameObject.Find ("Main Camera").transform.position.x);
		// 4000/600 is half the screen width in world units, 400 × 10/600.
		Assert.Equal (10 + 4000 / 600f - 3.2f, GameObject.Find ("FuelGauge").transform.position.x, 3);
		Assert.Equal (10 - 4000 / 600f + 2, GameObject.Find ("LivesMonitor").transform.position.x, 3);
		Assert.Equal (10 - 4000 / 600f + 1.5f, GameObject.Find ("Counter").transform.position.x, 3);
		Assert.Equal ("042", Field (status, "counter"));
		Assert.Equal ("0", Field (status, "stars"));
		// While paused, the camera is expected to stay at 10 when the car moves.
		Play ("press P", "move Body 20 0");
		Assert.Equal (10, GameObject.Find ("Main Camera").transform.position.x);
	}

	[Fact]
	public void CounterShowsOneTwoAndThreeDigitCountsAndKeepsLongerOnes () {
		Play ("load 1");
		Counter.currentCount = 7;
		Assert.Equal ("007", Field (Play ("frames 1"), "counter"));
		Counter.currentCount = 305;
		Assert.Equal ("305", Field (Play ("frames 1"), "counter"));
		Counter.currentCount = 1000;
		// A four-digit count is expected to leave the last shown digits, 305.
		Assert.Equal ("305", Field (Play ("frames 1"), "counter"));
	}

	[Fact]
	public void EndMarkerEscapePauseAndWarpRunTheGame () {
		// The marker's LoadLevel waits for the end of a frame. The send command runs that frame,
		// so the new scene shows in the same status.
		Assert.Equal ("Level2", Field (Play ("load 1", "send EndLevelMarker OnTriggerEnter Body"), "scene"));
		Play ("send EndLevelMarker Warp");
		Assert.True (GameObject.Find ("Body").animation.isPlaying);
		string status = Play ("press P", "frames 50");
		Assert.Equal ("True", Field (status, "paused"));
		Assert.Equal (0, Time.timeScale);
		// With timeScale 0, FixedUpdate is skipped and deltaTime is 0, so fuel must not change
		// over 50 frames.
		Assert.Equal (Field (status, "fuel"), Field (Play ("frames 50"), "fuel"));
		Assert.Equal ("False", Field (Play ("press P"), "paused"));
		Assert.Equal (1, Time.timeScale);
		Play ("press P");
		// Escape while paused is expected to go to the menu and unpause.
		Assert.Equal ("Menu", Field (Play ("press Escape"), "scene"));
		Assert.Equal ("False", Field (Program.Status (), "paused"));
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("DistanceRun", Field (Play ("load 3", "send EndLevelMarker OnTriggerEnter Body"), "scene"));
		// The DistanceRun scene is expected to pass to the menu one frame later.
		Assert.Equal ("Menu", Field (Play ("frames 1"), "scene"));
	}
}
