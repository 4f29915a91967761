// The example host: it does the part of the engine that loads the game's scenes. It builds the scenes
// that Unity would load from its scene files, feeds keys and contacts, and prints what the game shows.
// Blank Materials, AudioClips and a GUISkin stand for the art.
using System;
using System.Globalization;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program {

	/// <summary>
	/// Reads commands from standard input until it ends and prints one status line for each. A
	/// command that throws, such as an unknown key name or a name that no scene object has, prints
	/// "error: " and the message, and the loop goes on.
	/// </summary>
	public static void Main (string[] args) {
		// The seed comes from the first argument, or else from the tick count. This parse runs
		// outside the try, so a first argument that is not a number ends the program.
		Start (args.Length > 0 ? int.Parse (args[0]) : Environment.TickCount);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			try {
				Console.WriteLine (Run (line));
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
		}
	}

	// Hands the scene list to the engine and starts in scene 0, as the engine does.
	public static void Start (int seed) {
		// The seed is set before the first load, so every Random.Range call made after it follows
		// that seed.
		UnityEngine.Random.seed = seed;
		// The array index is the scene index: Build reads the same numbers, and
		// Application.loadedLevelName looks names up here by loadedLevel.
		Application.levels = new[] { "Menu", "Level1", "Level2", "Level3", "DistanceRun", "GameOver" };
		// Engine.Load calls Application.build, so the builder must be in place before the load on
		// the next line.
		Application.build = Build;
		// Engine.Load clears the scene, the destroy list and the timers before it builds the new
		// scene.
		Engine.Load (0);
		// One frame runs at once so that the menu's behaviours get Start before the first command.
		Engine.Frame ();
	}

	// Runs one command and returns the status line.
	public static string Run (string line) {
		// RemoveEmptyEntries means repeated spaces give no empty words. An empty line gives no
		// words, which switches on "" and falls to the usage text.
		string[] word = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		switch (word.Length == 0 ? "" : word[0]) {
		case "load":
			// Engine.Load swaps the scene at once, unlike Application.LoadLevel, which waits for
			// the end of a frame. The frame after it runs Start on the new behaviours.
			Engine.Load (int.Parse (word[1]));
			Frames (1);
			break;
		case "frames":
			Frames (int.Parse (word[1]));
			break;
		case "press":
			// Enum.Parse is case-sensitive and accepts only the four KeyCode names. The key is
			// held for N frames, one by default, and GetKeyDown is true only in the first of them,
			// because Input.EndFrame clears it. The frame after Release shows GetKeyUp, so "press
			// Space 20" runs 21 frames.
			KeyCode key = (KeyCode)Enum.Parse (typeof (KeyCode), word[1]);
			Input.Press (key);
			Frames (word.Length > 2 ? int.Parse (word[2]) : 1);
			Input.Release (key);
			Frames (1);
			break;
		case "send":
			// With no fourth word the message gets null. Messages that take no parameter ignore
			// the argument.
			object other = null;
			if (word.Length > 3) {
				// The named object must be in the scene and have a component whose type name is
				// exactly "Collider", or this line throws.
				Collider collider = (Collider)GameObject.Find (word[3]).GetComponent ("Collider");
				// OnCollision messages get a Collision that wraps the collider. Any other message,
				// such as OnTriggerEnter, gets the Collider itself.
				other = word[2].StartsWith ("OnCollision") ? new Collision (collider) : (object)collider;
			}
			// SendMessage calls the method on every component of the object that has one by that
			// name.
			GameObject.Find (word[1]).SendMessage (word[2], other);
			Frames (1);
			break;
		case "move":
			Transform moved = GameObject.Find (word[1]).transform;
			// The invariant culture makes "-15.6" parse with a dot in any locale. The z of the
			// position is kept, and setting the position moves the object's children by the same
			// offset.
			moved.position = new Vector3 (float.Parse (word[2], CultureInfo.InvariantCulture), float.Parse (word[3], CultureInfo.InvariantCulture), moved.position.z);
			if (word.Length > 4) {
				// Quaternion is a struct, so it is copied, changed and assigned back. Setting
				// eulerAngles with x and y at 0 leaves a pure turn about z, which drops any tilt
				// the object had before.
				Quaternion rotation = moved.rotation;
				rotation.eulerAngles = new Vector3 (0, 0, float.Parse (word[4], CultureInfo.InvariantCulture));
				moved.rotation = rotation;
			}
			Frames (1);
			break;
		case "list":
			// Prefabs were taken out of the scene, so only live objects are listed.
			foreach (GameObject listed in Engine.scene)
				Console.WriteLine (listed.name + " " + listed.tag + " " + Point (listed.transform.position));
			break;
		default:
			// Unknown commands run no frame and return this text instead of a status.
			return "commands: load N, frames N, press KEY [N], send NAME MESSAGE [OTHER], move NAME X Y [ANGLE], list";
		}
		return Status ();
	}

	static void Frames (int count) {
		for (int i = 0; i < count; i++)
			Engine.Frame ();
	}

	/// <summary>
	/// Builds one line of name=value fields separated by single spaces, and the tests split it on
	/// spaces. Values therefore join their parts with commas, and a missing object shows as "-".
	/// </summary>
	public static string Status () {
		GameObject body = GameObject.Find ("Body"), needle = GameObject.Find ("NeedleController"), meter = GameObject.Find ("JumpMeter");
		// GUI.texts holds what OnGUI drew in the last frame. The stars value is the text drawn
		// right after the "Stars: " label.
		int stars = GUI.texts.IndexOf ("Stars: ");
		string counter = "";
		for (int i = 0; i < 3; i++) {
			GameObject digit = GameObject.Find ("Counter" + i);
			// The digit materials are named "0" to "9", so three digits read like "042". A missing
			// digit resets the text to "-", so in the menu, where no digits exist, the field is
			// "-".
			counter = digit == null ? "-" : counter + digit.renderer.material.name;
		}
		return "scene=" + Application.loadedLevelName
			+ " fuel=" + CarFuel.currentFuel
			+ " needle=" + (needle == null ? "-" : Angle (needle))
			+ " lives=" + CarLives.currentLives
			+ " icons=" + GameObject.FindGameObjectsWithTag ("Life").Length
			+ " stars=" + (stars < 0 ? "-" : GUI.texts[stars + 1])
			+ " counter=" + counter
			+ " car=" + (body == null ? "-" : Point (body.transform.position))
			+ " angle=" + (body == null ? "-" : Angle (body))
			+ " velocity=" + (body == null ? "-" : Number (body.rigidbody.velocity.x) + "," + Number (body.rigidbody.velocity.y))
			+ " jump=" + CarJump.inJump
			+ " height=" + CarJump.jumpHeight
			+ " meter=" + (meter == null ? "-" : meter.renderer.material.name)
			+ " paused=" + GameController.isPaused;
	}

	static string Angle (GameObject turned) {
		float z = turned.transform.rotation.eulerAngles.z;
		// eulerAngles gives z from 0 to 360. Values above 180 are shown as negative, so 302 prints
		// as -58.
		return Number (z > 180 ? z - 360 : z);
	}

	static string Point (Vector3 point) {
		return Number (point.x) + "," + Number (point.y) + "," + Number (point.z);
	}

	static string Number (float value) {
		// The value is rounded to two places. Adding 0.0 turns a negative zero into a positive
		// one, so -0.001 prints "0" rather than "-0".
		return (Math.Round (value, 2) + 0.0).ToString (CultureInfo.InvariantCulture);
	}

	// Scene 0 is the menu, 1 to 4 the level layout, 5 the empty game over.
	public static void Build (int level) {
		// The menu gets only one object, which carries Initialize.
		if (level == 0)
			new GameObject ("Menu").AddComponent<Initialize> ();
		else if (level < 5)
			BuildLevel ();
	}

	static GameObject Make (string name, string tag, float x, float y, params Type[] parts) {
		GameObject made = new GameObject (name);
		made.tag = tag;
		// Every object starts at z 5, in front of the camera, which sits at z -10.
		made.transform.position = new Vector3 (x, y, 5);
		foreach (Type part in parts)
			made.AddComponent (part);
		return made;
	}

	// A prefab is kept outside the scene; Instantiate puts copies into it.
	static GameObject Prefab (string name, string tag, params Type[] parts) {
		GameObject prefab = Make (name, tag, 0, 0, parts);
		// Once out of the scene, the prefab is missed by Find, tag searches and the frame loop, so
		// its behaviours never get Start or Update.
		Engine.scene.Remove (prefab);
		return prefab;
	}

	static GameObject Copy (GameObject prefab, string name, float x, float y) {
		// Instantiate names the copy "NAME(Clone)" and gives it the prefab's rotation. The rename
		// lets commands and tests find this copy by its own name.
		GameObject copy = (GameObject)Object.Instantiate (prefab, new Vector3 (x, y, 5), prefab.transform.rotation);
		copy.name = name;
		return copy;
	}

	static Material Art (string name) {
		// These materials are blank and known only by name. Status and the tests read those names,
		// such as "meter", "dangerous" and the digits.
		return new Material { name = name };
	}

	static AudioClip Sound (string name) {
		return new AudioClip { name = name };
	}

	// The one level layout: every object named and tagged as the scripts look it up.
	static void BuildLevel () {
		// Camera.main finds the camera by the "MainCamera" tag.
		GameObject camera = Make ("Main Camera", "MainCamera", 0, 0, typeof (Camera), typeof (CameraRestriction));
		camera.transform.position = new Vector3 (0, 0, -10);
		GameObject meterReset = Make ("JumpMeterReset", "Untagged", -5, 4, typeof (Renderer));
		GameObject meter = Make ("JumpMeter", "Untagged", -5, 4, typeof (Renderer));
		meterReset.transform.localScale = new Vector3 (0.1f, 0.3f, 1);
		// The chained assignment parents both meter objects to the camera, so they move with it.
		// The reset object is a fixed copy of the meter's place, with an x scale of 0.1.
		meterReset.transform.parent = meter.transform.parent = camera.transform;
		GameObject gauge = Make ("FuelGauge", "Untagged", 0, 0, typeof (Renderer));
		GameObject needle = Make ("NeedleController", "Untagged", 0, 0);
		// The needle is parented to the gauge, so moving the gauge carries the needle with it.
		needle.transform.parent = gauge.transform;
		GameObject life = Prefab ("Life", "Life", typeof (Renderer));
		life.transform.localScale = new Vector3 (0.6f, 0.6f, 1);

		GameObject body = Make ("Body", "Body", 0, 0, typeof (Rigidbody), typeof (Collider), typeof (Animation));
		body.AddComponent<Blink2> ().whipClip = Sound ("whip");
		CarJump jump = body.AddComponent<CarJump> ();
		jump.jumpMeter = meter;
		jump.jumpMeterResetPosition = meterReset;
		// A single "meter" material instance is shared by both renderers and CarJump's field.
		jump.meter = meter.renderer.material = meterReset.renderer.material = Art ("meter");
		jump.halfMeter = Art ("halfMeter");
		jump.fullMeter = Art ("fullMeter");
		CarFuel fuel = body.AddComponent<CarFuel> ();
		fuel.needleController = needle;
		fuel.fuelGauge = gauge;
		CarLives lives = body.AddComponent<CarLives> ();
		lives.livesMonitor = Make ("LivesMonitor", "Untagged", 0, 0);
		lives.life = life;
		body.AddComponent<CarMovementRestriction> ();
		// BodyTrigger and CarLanded are children of Body, so moving the body moves them. CarLanded
		// sits 0.5 below the body's centre.
		Make ("BodyTrigger", "BodyTrigger", 0, 0, typeof (Collider)).transform.parent = body.transform;
		Make ("CarLanded", "CarLanded", 0, -0.5f, typeof (Collider), typeof (CarLanded)).transform.parent = body.transform;

		GameObject fuelPickup = Prefab ("FuelPickup", "Fuel", typeof (Rigidbody), typeof (Collider), typeof (FuelCollected));
		fuelPickup.AddComponent<AudioSource> ().clip = Sound ("fuel");
		GameObject platform = Prefab ("Platform", "Platform", typeof (Rigidbody), typeof (Renderer), typeof (Collider));
		platform.renderer.material = Art ("platform");
		platform.AddComponent<Platform> ().dangerousMaterial = Art ("dangerous");
		GameObject droplet = Prefab ("Droplet", "Droplet", typeof (Rigidbody), typeof (Collider), typeof (Droplet));
		// The droplet prefab has gravity turned off.
		droplet.rigidbody.useGravity = false;

		GameObject controller = Make ("Controller", "GameController", 0, 0);
		controller.AddComponent<AudioSource> ().clip = Sound ("music");
		controller.AddComponent<GameController> ();
		// The generator keeps the pickup prefab's Rigidbody. Instantiate on a component returns
		// the copy's matching component.
		controller.AddComponent<FuelGenerator> ().fuel = fuelPickup.rigidbody;
		controller.AddComponent<PlatformGenerator> ().platform = platform;
		CloudGenerator clouds = controller.AddComponent<CloudGenerator> ();
		clouds.cloud = Prefab ("Cloud", "Cloud", typeof (Rigidbody), typeof (Renderer)).rigidbody;
		clouds.greyCloud = Prefab ("GreyCloud", "Cloud", typeof (Rigidbody), typeof (Renderer)).rigidbody;
		HillGenerator hills = controller.AddComponent<HillGenerator> ();
		GameObject[] hill = new GameObject[7];
		for (int i = 0; i < 7; i++)
			hill[i] = Prefab ("Hill" + (i + 1), "Hill", typeof (Renderer));
		hills.hill1 = hill[0];
		hills.hill2 = hill[1];
		hills.hill3 = hill[2];
		hills.hill4 = hill[3];
		hills.hill5 = hill[4];
		hills.hill6 = hill[5];
		hills.hill7 = hill[6];
		controller.AddComponent<PlayerPoints> ().skin = new GUISkin ();

		Counter counter = Make ("Counter", "Untagged", 0, 0).AddComponent<Counter> ();
		Material[] digits = new Material[10];
		for (int i = 0; i < 10; i++)
			digits[i] = Art (i.ToString ());
		counter.zero = digits[0];
		counter.one = digits[1];
		counter.two = digits[2];
		counter.three = digits[3];
		counter.four = digits[4];
		counter.five = digits[5];
		counter.six = digits[6];
		counter.seven = digits[7];
		counter.eight = digits[8];
		counter.nine = digits[9];
		for (int i = 0; i < 3; i++) {
			// Counter0 to Counter2 sit at x 0, 0.5 and 1, are children of Counter, and start at
			// "0".
			GameObject digit = Make ("Counter" + i, "Counter" + i, 0.5f * i, 0, typeof (Renderer));
			digit.renderer.material = digits[0];
			digit.transform.parent = counter.transform;
		}

		for (int i = 0; i < 4; i++)
			Copy (platform, "Platform" + i, 8 * i, -2);
		Make ("MovingPlatform", "Platform", 32, -2, typeof (Renderer), typeof (Collider), typeof (MovingPlatform));
		Make ("Helicopter", "Helicopter", 40, 3, typeof (Collider), typeof (Helicopter));
		GameObject mine = Make ("Mine", "Mine", 12, -1.5f, typeof (Collider));
		mine.AddComponent<Mine> ().explodedMine = Art ("explodedMine");
		mine.AddComponent<AudioSource> ().clip = Sound ("explosion");
		Make ("Fire", "Fire", 20, -1.5f, typeof (Collider), typeof (Fire));
		Copy (fuelPickup, "Fuel", 6, 0);
		GameObject lifeUp = Make ("LifeUp", "LifeUp", 14, 0, typeof (Collider));
		// LifeUp's stack field points at its own object.
		lifeUp.AddComponent<LifeUp> ().stack = lifeUp;
		Make ("EvilCloud", "EvilCloud", 10, 4, typeof (Collider)).AddComponent<EvilCloud> ().droplet = droplet;
		Make ("EndLevelMarker", "EndLevelMarker", 60, 0, typeof (Collider), typeof (EndLevelMarker));
	}
}
