using UnityEngine;

[System.Serializable]
public class Fire : MonoBehaviour
{
	
	public Fire ()
	{
	}
	
	public virtual void  Start ()
	{
		
	}
	
	public virtual void  Update ()
	{
	}
	
	public virtual void  OnCollisionEnter (Collision collision)
	{
		
		Collider obj = collision.collider;
		// Any collider except platforms and droplets calls Restore on Body's Blink2 component.
		if (obj.tag != "Platform" && obj.tag != "Droplet") {
			Blink2 blink = GameObject.Find ("Body").GetComponent("Blink2") as Blink2;
			blink.Restore();
		}
	}
}
