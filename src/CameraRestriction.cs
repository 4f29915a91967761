using UnityEngine;

public class CameraRestriction : MonoBehaviour {

	// Use this for initialization
	public void Start () {

	}
	
	// Update is called once per frame
	public void Update () {

		// The camera follows only the x of the object tagged "Body"; y and z stay fixed, and
		// following stops while paused.
		if(!GameController.isPaused){
			Vector3 position = transform.position;
			position.x = GameObject.FindGameObjectWithTag("Body").transform.position.x;
			transform.position = position;
		}

	}
}
