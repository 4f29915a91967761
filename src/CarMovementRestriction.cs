using UnityEngine;

public class CarMovementRestriction : MonoBehaviour {
	public float minimumAngle = 60;
	public float maximumAngle = 320;

	public void Start () {

	}

	public void Update () {
		RestrictMovement();

		// A z tilt between 60 and 320 degrees counts as tipped over; angles in 0..60 or 320..360
		// are allowed.
		if(transform.rotation.eulerAngles.z > minimumAngle && transform.rotation.eulerAngles.z < maximumAngle){
			Restore();
		}

		if(transform.position.y < -15){//Check if he has fallen
			Restore();
		}

		if(Input.GetKeyUp(KeyCode.R)){//Sometimes the car can get stuck, therefore this button serves for debuging purposes
			Restore();
		}
	}

	public void Restore () {
		Blink2.Checkpoint();
	}
	
	public void RestrictMovement () {
		Vector3 position = transform.position;
		// Clamping to the range 5..5 pins the depth at 5.
		position.z = Mathf.Clamp(transform.position.z, 5, 5);
		transform.position = position;

		// Only the z rotation is kept, so the car stays in the 2D plane.
		Vector3 newEuler = new Vector3(0,0,transform.rotation.eulerAngles.z);
		Quaternion rotation = transform.rotation;
		rotation.eulerAngles = newEuler ;
		transform.rotation = rotation;
		
	}

}
