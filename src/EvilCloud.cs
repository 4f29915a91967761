using UnityEngine;

[System.Serializable]
public class EvilCloud : MonoBehaviour
{
	public GameObject droplet;
	
	public EvilCloud ()
	{
	}
	
	public virtual void  Start ()
	{
		//rain starts falling half a second after the level starts and every 1 sec thereafter
		InvokeRepeating ("Rain", 0.5f, 1);
	}
	
	public virtual void  Update ()
	{
		
	}
	
	public virtual void  Rain ()
	{
		//random between left and rightmost positions of the cloud
		float xPos = Random.Range (transform.position.x - transform.localScale.x / 2, transform.position.x + transform.localScale.x / 2);
		// The droplet spawns 0.5 below the cloud's lower edge. Example: y 10 and scale 2 give 8.5.
		float yPos = transform.position.y - (transform.localScale.y / 2 + 0.5f);
		
		//Create a new duplicate of the droplet object in the position generated above
		GameObject newDroplet = (GameObject)Instantiate (droplet, new Vector3 (xPos, yPos, transform.position.z), transform.rotation);
		Vector3 dropletPosition = newDroplet.transform.position;
		dropletPosition.z = 5;
		newDroplet.transform.position = dropletPosition;
		// Gravity is switched on for each copy, so it falls from here.
		newDroplet.rigidbody.useGravity = true;
	}
}
