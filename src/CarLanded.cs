using UnityEngine;

public class CarLanded : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
		//Reset Car Landing position

		//Rotation X
		// Every frame all three Euler angles are set to 0, so this object never keeps any
		// rotation.
		Quaternion rotation = transform.rotation;
		Vector3 euler = rotation.eulerAngles;
		euler.x = 0;
		rotation.eulerAngles = euler;
		transform.rotation = rotation;

		//Rotation Y
		rotation = transform.rotation;
		euler = rotation.eulerAngles;
		euler.y = 0;
		rotation.eulerAngles = euler;
		transform.rotation = rotation;

		//Rotation Z
		rotation = transform.rotation;
		euler = rotation.eulerAngles;
		euler.z = 0;
		rotation.eulerAngles = euler;
		transform.rotation = rotation;

	}

	/// <summary>
	/// Any trigger contact during a jump counts as landing.
	/// </summary>
	public void OnTriggerEnter () {//Detect if it has crashed

		// Reset the jump when it collides with tracks
		if (CarJump.inJump) {
			CarJump.ResetJump();
		}

	}

}
