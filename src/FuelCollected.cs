using UnityEngine;

[System.Serializable]
public class FuelCollected : MonoBehaviour
{
	
	public FuelCollected ()
	{
	}
	
	public virtual void  Start ()
	{
	}
	
	public virtual void  Update ()
	{
		
	}
	
	public virtual void  OnTriggerEnter (Collider otherObject)
	{
		//Adds fuel, plays collected fuel audio clip, destroys the fuel object upon collision
		if (otherObject.tag == "Body") {
			CarFuel.currentFuel+=10; //add fuel
			// PlayClipAtPoint lets the sound keep playing after this object is destroyed.
			AudioSource.PlayClipAtPoint (this.audio.clip, this.transform.position); //plays collected fuel audio clip
			// The position is recorded so FuelGenerator can respawn this pickup later.
			FuelGenerator.collectedFuel.Add(this.transform.position);
			Destroy (this.gameObject);
		}
	}
}
