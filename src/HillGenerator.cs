using UnityEngine;

[System.Serializable]
public class HillGenerator : MonoBehaviour
{
	//object to be generated
	public GameObject hill1;
	public GameObject hill2;
	public GameObject hill3;
	public GameObject hill4;
	public GameObject hill5;
	public GameObject hill6;
	public GameObject hill7;
	
	public int minHills; //minimum number of hills on a screen
	public int maxHills;//maximum number of hils on a screen
	
	public HillGenerator ()
	{
		this.minHills = 5;
		this.maxHills = 15;
	}
	
	public virtual void  Start ()
	{
		GameObject end = GameObject.FindGameObjectWithTag ("EndLevelMarker");
		float endOfLevel = Camera.main.WorldToScreenPoint (new Vector3 (end.transform.position.x, 0, 0)).x; //converts world coordinates to screen coordinates
		float beginningOfLevel = Camera.main.WorldToScreenPoint (new Vector3 (0, 0, 0)).x;
		Generate (beginningOfLevel, endOfLevel);
	}
	
	public virtual void  Update ()
	{
		
	}
	
	public virtual void  Generate (float startX, float endX)
	{
		// One count of 5 to 14 hills (upper bound excluded) is drawn per call and used for every
		// band.
		int numberOfHills = Random.Range (minHills, maxHills); //number of hills on screen
		// This is fractional, and the loop runs while x is below it. Example: 2.5 screens give
		// bands 0, 1 and 2.
		float numberOfScreens = (endX - startX) / Screen.width; //returns number of screens between startx and endx
		
		
		for (int x=0; x<numberOfScreens; x++) { //adjusts the properties of each generated terrain to the next width of the camera
			// Band x spans one screen width from startX plus x screen widths.
			Vector3 cameraTopLeft = Camera.main.ScreenToWorldPoint (new Vector3 (startX + Screen.width * x, 0, 0));
			Vector3 cameraBottomRight = Camera.main.ScreenToWorldPoint (new Vector3 (startX + Screen.width * (x + 1), Screen.height, 0));
			
			for (int i = 0; i<numberOfHills; i++) {
				
				GameObject hillObj = null;
				// The upper bound is excluded, so the values are 1 to 7. Each value has its own
				// prefab, so hillObj is never null below.
				int type=Random.Range(1, 8); //generates a random number from 1 to 7 to select a random type of grass type
				
				if (type==1) {
					hillObj = (GameObject)Instantiate (hill1, transform.position, transform.rotation);
				}else if(type==2){
					hillObj = (GameObject)Instantiate (hill2, transform.position, transform.rotation);
				}else if(type==3){
					hillObj = (GameObject)Instantiate (hill3, transform.position, transform.rotation);
				}else if(type==4){
					hillObj = (GameObject)Instantiate (hill4, transform.position, transform.rotation);
				}else if(type==5){
					hillObj = (GameObject)Instantiate (hill5, transform.position, transform.rotation);
				}else if(type==6){
					hillObj = (GameObject)Instantiate (hill6, transform.position, transform.rotation);
				}else if(type==7){
					hillObj = (GameObject)Instantiate (hill7, transform.position, transform.rotation);
				}
				Vector3 hillPosition = hillObj.transform.position;
				// Depth 8 places hills between the clouds at 10 and the counter at 6.
				hillPosition.z = 8;
				hillObj.transform.position = hillPosition;
				
				//randomizes diff attributes of the generated terrain
				hillPosition = hillObj.transform.position;
				// Only x is random. Every hill shares the base height set below.
				hillPosition.x = Random.Range (cameraTopLeft.x, cameraBottomRight.x);
				hillObj.transform.position = hillPosition;
				
				// All hills rest on the same base at y -5.
				hillPosition = hillObj.transform.position;
				hillPosition.y = -5;
				hillObj.transform.position = hillPosition;
			}
		}
	}
}
