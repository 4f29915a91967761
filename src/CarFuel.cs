using UnityEngine;

public class CarFuel : MonoBehaviour {
	/// <summary>
	/// Static, so every CarFuel shares one level; a full tank is 120 and one unit drains every 0.25
	/// s, so a full tank lasts 30 s.
	/// </summary>
	public static int currentFuel;

	// save the needle controller Gameobject here (it's responsible to rotate the fuel needle arrow)
	public GameObject needleController;
	public GameObject fuelGauge;

	public void Start () {
		currentFuel = 120;//Resets fuel level on start
		
		// Resets the needle position to the 0 position correlated to the gauge
		SetNeedleAngle(-60);

		// Drain is time-based and does not check GameController.isPaused.
		InvokeRepeating("DecreaseFuel", 0.25f, 0.25f);
		UpdatePosition();
	}

	public void UpdatePosition () {
		Vector3 rightPosition = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));

		Vector3 gaugePosition = fuelGauge.transform.position;
		// The gauge is pinned at a fixed world offset from the top-right screen corner and redrawn
		// every physics step so it follows the moving camera.
		gaugePosition.y = rightPosition.y - 2.9f;
		gaugePosition.x = rightPosition.x - 3.2f;
		gaugePosition.z = 6;
		fuelGauge.transform.position = gaugePosition;
	}

	public void Update () {
		if(!GameController.isPaused && currentFuel <= 0){
			Blink2.Checkpoint();// Will send the player to last checkpoint
		}
	}

	public void DecreaseFuel() {
		currentFuel--;
		float needleFinal = 0;
		if(currentFuel > 60){
			// Needle angle: 120 fuel gives -60 and 60 gives 0; below 60 it is 60 - fuel, so 0 fuel
			// gives +60.
			needleFinal = -(currentFuel - 60);
		}else{
			needleFinal = 60 - currentFuel;
		}
		
		SetNeedleAngle(needleFinal);
	}

	public void FixedUpdate(){
		  UpdatePosition();
	}

	void SetNeedleAngle(float angle) {
		Quaternion rotation = needleController.transform.rotation;
		Vector3 euler = rotation.eulerAngles;
		euler.z = angle;
		rotation.eulerAngles = euler;
		needleController.transform.rotation = rotation;
	}

}
