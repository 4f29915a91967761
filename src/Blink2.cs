using UnityEngine;
using System.Collections;

public class Blink2 : MonoBehaviour {

	public AudioClip whipClip;

	// Use this for initialization
	public void Start () {

	}
	
	// Update is called once per frame
	public void Update () {

	}
	
	/* Call this static function from anywhere
	Extremely useful */
	public static void Checkpoint(){
		/* Get the Blink script => because it's Attached to the Body of the car
		We should get the car's sound script should also work */
		Blink2 carScript = GameObject.Find("Body").GetComponent("Blink2") as Blink2;
		// Checkpoint relies on an object named "Body" carrying a component registered as "Blink2";
		// if either is missing, the lookup or cast yields null and this call throws.
		carScript.Restore();// this will call the restore function

	}

	//Public function Restore
	public void Restore () {
		// Regenerate the obstacles on this checkpoint
		FuelGenerator.Regenerate();
		PlatformGenerator.Regenerate();

		// Looked up before the car is moved; the trigger's rotation is forced to 90 degrees on z
		// below, so a missing "BodyTrigger" object throws there.
		GameObject trigger = GameObject.FindGameObjectWithTag("BodyTrigger");

		// change the Car's position to the last checkpoint saved position
		Vector3 position = transform.position;
		// The car is placed from the static GameController checkpoint fields, so those must be
		// saved before the first restore.
		position.x = GameController.lastCheckpointPositionX;
		position.y = GameController.lastCheckpointPositionY;
		transform.position = position;

		// change the Car's rotation to the last checkpoint saved rotation
		Quaternion rotation = transform.rotation;
		Vector3 euler = rotation.eulerAngles;
		euler.z = 0;
		rotation.eulerAngles = euler;
		transform.rotation = rotation;

		Quaternion triggerRotation = trigger.transform.rotation;
		Vector3 triggerEuler = triggerRotation.eulerAngles;
		triggerEuler.z = 90;
		triggerRotation.eulerAngles = triggerEuler;
		trigger.transform.rotation = triggerRotation;

		// Sets the raw quaternion component z, not an Euler angle; after the z-angle reset above
		// it is normally already 0.
		rotation = transform.rotation;
		rotation.z = 0;
		transform.rotation = rotation;

		// Must match the 120 used in CarFuel.Start; otherwise CarFuel.Update keeps firing
		// Checkpoint every frame while fuel stays at or below 0.
		CarFuel.currentFuel = 120;//Resets fuel level

		// Lives are decreased after the car has moved, so a DecreaseLives call that loads a new
		// level still leaves the car at the checkpoint.
		CarLives.DecreaseLives();// Drecrease Player Lives

		// Reset Car Jump
		CarJump.ResetJumpProgress();

		// Blink the car red
		StartCoroutine(Blink());
	}

	/// <summary>
	/// Four cycles of 0.2 s at depth -15 and 0.2 s at depth 0 give a blink of about 1.6 s.
	/// </summary>
	public IEnumerator Blink() {
		float pauseTime = 0.2f; // seconds

		/* Change car z position depth (some weird
		blink effect) which will make him have a red color*/ 
		SetDepth(-15);
		yield return new WaitForSeconds (pauseTime);// Sleep
		SetDepth(0);
		yield return new WaitForSeconds (pauseTime);// Sleep
		SetDepth(-15);
		yield return new WaitForSeconds (pauseTime);// Sleep
		SetDepth(0);
		yield return new WaitForSeconds (pauseTime);// Sleep
		SetDepth(-15);
		yield return new WaitForSeconds (pauseTime);// Sleep
		SetDepth(0);
		yield return new WaitForSeconds (pauseTime);// Sleep
		SetDepth(-15);
		yield return new WaitForSeconds (pauseTime);// Sleep
		SetDepth(0);
		yield return new WaitForSeconds (pauseTime);// Sleep
	}//End of Blink()

	/// <summary>
	/// Only the z depth changes, so the blink leaves the x and y of the restored car alone.
	/// </summary>
	void SetDepth(float z) {
		Vector3 position = transform.position;
		position.z = z;
		transform.position = position;
	}

}
