/*
 * Scatters cloud copies across the level before play. Start converts the end marker's x into
 * screen pixels and walks from pixel 0 in steps of one screen width, handing each strip to
 * Generate. Generate spawns a random number of white or grey clouds at random points in the
 * strip's upper two thirds.
 */
using UnityEngine;

[System.Serializable]
public class CloudGenerator : MonoBehaviour
{
	public Rigidbody cloud; //object to be created
	public Rigidbody greyCloud; //object to be created
	public int minimumClouds;
	public int maximumClouds;
	
	public CloudGenerator ()
	{
		this.minimumClouds = 2;
		this.maximumClouds = 10;
	}
	
	public virtual void  Start ()
	{
		GameObject end = GameObject.FindGameObjectWithTag ("EndLevelMarker");
		float endOfLevel = Camera.main.WorldToScreenPoint (new Vector3 (end.transform.position.x, 0, 0)).x; //gets screen position of endmarker object
		// With an 800-pixel screen and the marker at pixel 2000, strips start at 0, 800 and 1600.
		for (int x = 0; x<endOfLevel; x=x+Screen.width) {
			Generate (x, x + Screen.width);
		}
	}
	
	public virtual void  Update ()
	{
		
	}
	
	public virtual void  Generate (float startX, float endX)
	{
		
		// Integer Random.Range excludes the maximum, so the defaults give 2 to 9 clouds per strip.
		int numberOfClouds = Random.Range (minimumClouds, maximumClouds); 
		Vector3 cameraTopLeft = Camera.main.ScreenToWorldPoint (new Vector3 (startX, Screen.height / 3, 0));
		Vector3 cameraBottomRight = Camera.main.ScreenToWorldPoint (new Vector3 (endX, Screen.height, 0));
		
		for (int i = 0; i<numberOfClouds; i++) { //generates number of clouds per screen 
			
			Rigidbody cloudObj;
			// Yields 1 or 2: a 2 picks the white cloud and a 1 the grey one.
			int cloudType = Random.Range (1, 3);
			if (cloudType >= 2) {
				cloudObj = (Rigidbody)Instantiate (cloud, transform.position, transform.rotation);
			} else {
				cloudObj = (Rigidbody)Instantiate (greyCloud, transform.position, transform.rotation);
			}
			
			Vector3 cloudPosition = cloudObj.transform.position;
			cloudPosition.z = 10;
			cloudObj.transform.position = cloudPosition;
			
			cloudPosition = cloudObj.transform.position;
			cloudPosition.x = Random.Range (cameraTopLeft.x, cameraBottomRight.x);
			cloudObj.transform.position = cloudPosition;
			
			cloudPosition = cloudObj.transform.position;
			cloudPosition.y = Random.Range (cameraTopLeft.y, cameraBottomRight.y);
			cloudObj.transform.position = cloudPosition;
		}
	}
}
