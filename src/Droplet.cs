using UnityEngine;

[System.Serializable]
public class Droplet : MonoBehaviour
{
	
	public Droplet ()
	{
	}
	
	public virtual void  Start ()
	{
		
	}
	
	public virtual void  Update ()
	{
		//DESTROY DROPLETS WHEN IT EXCEEDS LIMIT THE BOTTOM OF CAMERA
		if (!(transform.position.y >= -15)) {
			Destroy (this.gameObject);
		}
		Vector3 position = transform.position;
		position.z = 5;
		transform.position = position;
	}
	
	public virtual void  OnCollisionEnter (Collision collision)
	{
		// Touching an EvilCloud neither costs points nor destroys the droplet.
		if (collision.collider.tag != "EvilCloud") {
			//PENALIZE PLAYER FOR BEING HIT BY DROPLETS BY DEDUCTING 5 POINTS
			if (collision.collider.tag == "BodyTrigger") {
				// Points are only taken when at least 5 remain, so 3 stays 3.
				if (PlayerPoints.playerPoints >= 5)
					PlayerPoints.playerPoints -= 5;
			}
			Destroy (this.gameObject);
		}
	}
}
