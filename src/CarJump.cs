using UnityEngine;

public class CarJump : MonoBehaviour {

	public GameObject jumpMeter; // save the jump meter bar here
	public GameObject jumpMeterResetPosition; // save this helper for resetting the jump meter position
	public float initialProgressPositionX;
	public float initialProgressSizeX;
	public Material fullMeter;// The material to be applied when the jump meter is full
	public Material halfMeter;// The material to be applied when the jump meter is half way
	public Material meter;// The material to be applied when the jump meter is normal
	/// <summary>
	/// Static and shared, so landing detection in CarLanded can clear it.
	/// </summary>
	public static bool inJump = false;//to avoid double jump (will me executed when car is on the air)
	public int minJump = 250;//the minimum jump (when you just press the space bar)
	/// <summary>
	/// Copied from minJump every Update so the static ResetJump can restore the instance value.
	/// </summary>
	public static int jumpMinimum = 250; // This var will keep updated along the game
	public static int jumpHeight;//jump height
	public int jumpHeightLimit = 500;//the maximum jump
	public float carWidth;
	public float carHeight;
	public static bool disableJump = false;
	public static bool awaitingJump = false; // Will start the jump when he player is pushing space 

	// Use this for initialization
	public void Start () {
		jumpHeight = minJump; // Keep it just for initializing the jump
		ResetJumpProgress();
	}
	
	//Needed here, because with the popping of 3D objects the position may not be properly updated
	public void FixedUpdate () {
	  ResetYPosition();
	}

	/// <summary>
	/// Called when the car touches the track; it clears inJump so the next charge can start.
	/// </summary>
	public static void ResetJump(){ // To be used globally animating objects
		ResetJumpProgress();
		inJump = false;
		jumpHeight = jumpMinimum;
	}

	public static void ResetJumpProgress(){
		// Depends on the "Body" object carrying CarJump; if it is missing, this throws.
		CarJump carScript = GameObject.Find("Body").GetComponent("CarJump") as CarJump;
		carScript.ResetProgress();
	}


	// Update is called every frame, if the MonoBehaviour is enabled.
	public void Update () {
		jumpMinimum = minJump;

		if(!GameController.isPaused){

			if(!inJump){
				
				// Charging runs only while Space was pressed on the ground; the power grows by 10
				// per frame while held, up to jumpHeightLimit.
				if(awaitingJump == true){
		
					//Just to receive the last key push
					if( Input.GetKeyUp(KeyCode.Space)){ 
						awaitingJump = false; // Stop charge jump
						Jump();// Jump
						// This runs after Jump has already used the charged value, so the next
						// charge starts from the minimum.
						jumpHeight = minJump;// return the jump to the initial value
						return; // the meter stays reset after the jump
					}

					// If the key is pressed and the car is not jumping
					if(jumpHeight < jumpHeightLimit){//Increment jump power
						if(Input.GetKey(KeyCode.Space))
							jumpHeight += 10;

						//halfway of maximum jump
						if(jumpHeight > jumpHeightLimit/2 + minJump/2){ 
							jumpMeter.transform.renderer.material = halfMeter; // Change the jump meter material
							jumpMeterResetPosition.transform.renderer.material = halfMeter; // Change the jump meter material
						}

					}else{ // When full of power 
						jumpMeter.transform.renderer.material = fullMeter; // Change the jump meter material
						jumpMeterResetPosition.transform.renderer.material = fullMeter; // Change the jump meter material
					}

					//Give visual feedback that the player is charging jump
					if(jumpMeter.transform.localScale.x < 0.8f){
						Vector3 meterPosition = jumpMeter.transform.position;
						meterPosition.x = jumpMeter.transform.position.x + 0.105f;
						jumpMeter.transform.position = meterPosition;
						Vector3 meterScale = jumpMeter.transform.localScale;
						meterScale.x = jumpMeter.transform.localScale.x + 0.035f;
						jumpMeter.transform.localScale = meterScale;
					}else{
						Vector3 meterScale = jumpMeter.transform.localScale;
						meterScale.x = 0.8f;
						jumpMeter.transform.localScale = meterScale;
					}

				}//End of if awaiting jump

				// Start to await jump
				if(Input.GetKeyDown(KeyCode.Space))
					awaitingJump = true;
		
			}
			ResetYPosition();//Update position
		}


	}//End of Update

	// Jump the car with basic physics functions
	public void Jump(){

		inJump = true;
		// Force is relative to the car, so a tilted car jumps along its own up axis.
		rigidbody.AddRelativeForce(Vector3.up*jumpHeight);
		inJump = true;// disable jump (so we don't have double jump now)
		ResetProgress(); // Reset the jump progress in the meter
	}

	public void ResetProgress(){
		// Reset the position X
		Vector3 meterPosition = jumpMeter.transform.position;
		meterPosition.x = jumpMeterResetPosition.transform.position.x;
		jumpMeter.transform.position = meterPosition;

		// Reset the progress to the minimum
		Vector3 meterScale = jumpMeter.transform.localScale;
		meterScale.x = jumpMeterResetPosition.transform.localScale.x;
		jumpMeter.transform.localScale = meterScale;

		ResetYPosition(); // Update position

		// Reset meter material 
 		jumpMeter.transform.renderer.material = meter; // Change the jump meter material to greenish
		jumpMeterResetPosition.transform.renderer.material = meter; // Change the jump meter material
	}

	/// <summary>
	/// Keeps the bar at the same height as its reset helper as the camera moves.
	/// </summary>
	public void ResetYPosition(){
		Vector3 meterPosition = jumpMeter.transform.position;
		meterPosition.y = jumpMeterResetPosition.transform.position.y;
		jumpMeter.transform.position = meterPosition;
	}

}//End of Class
