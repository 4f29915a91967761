/*
 * Keeps the lives count in a static counter, shows one icon per life beside a monitor pinned near
 * the top-left of the view, and loads another level when lives run out.
 */
using UnityEngine;

public class CarLives : MonoBehaviour {
	public static int currentLives = 3;

	public GameObject livesMonitor;
	public GameObject life;

	public void Start () {
		UpdateLives();
		UpdatePosition();
	}

	public void Update () {
		if(!GameController.isPaused && currentLives <= 0){
			// Level 5 here, while DecreaseLives loads level 0 when the count reaches zero.
			Application.LoadLevel(5);
		}
	}

	public static void DecreaseLives() {
		currentLives--;

		//Will send the player to main screen when lives reach 0
		if(currentLives <= 0){
			// Loading starts here, yet the icons below are still rebuilt.
			Application.LoadLevel(0);
		}

		CarLives carScript = GameObject.Find("Body").GetComponent("CarLives") as CarLives;
		if(carScript != null){
			carScript.UpdateLives();// Update the lives Gui
		}
	}
	
	public void UpdateLives() {
		if(life != null){
			// Clears every Life-tagged object in the scene first; with zero or fewer lives, none
			// are recreated.
			foreach (GameObject oldLives in GameObject.FindGameObjectsWithTag("Life")) { 
			  Destroy(oldLives.gameObject); // Destroy existing lives
			}

			for (int i = 0; i < currentLives; i++){ // Instantiate new ones
			    GameObject newLife = (GameObject)Instantiate(life,livesMonitor.transform.position,livesMonitor.transform.rotation);
				newLife.transform.parent=livesMonitor.transform;
				Vector3 lifePosition = newLife.transform.position;
				// Icons step right by their scale: at 0.5, icon 2 sits 1.0 units over.
				lifePosition.x = newLife.transform.position.x+(newLife.transform.localScale.x * i);
				newLife.transform.position = lifePosition;
			}
		}
	}

	public void UpdatePosition () {
		if(livesMonitor != null){

			Vector3 leftPosition = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0));

			Vector3 monitorPosition = livesMonitor.transform.position;
			monitorPosition.y = leftPosition.y - 1.2f;
			monitorPosition.z = 6;
			monitorPosition.x = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x + 2;
			livesMonitor.transform.position = monitorPosition;
		}

	}

	public void FixedUpdate(){
		  UpdatePosition();
	}
}
