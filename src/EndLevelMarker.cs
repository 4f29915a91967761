/*
 * Moves the player between scenes. When the Body-tagged collider enters the marker, the next scene
 * by build index loads, while Start sends the "DistanceRun" scene straight back to scene 0. Warp
 * plays Body's default animation.
 */
using UnityEngine;

[System.Serializable]
public class EndLevelMarker : MonoBehaviour
{
	
	public EndLevelMarker ()
	{
	}
	
	public virtual void  Start ()
	{
		if (Application.loadedLevelName == "DistanceRun") {
			Application.LoadLevel (0);
		}
	}
	
	public virtual void  Update ()
	{
		
	}
	
	public virtual void  OnTriggerEnter (Collider otherObject)
	{
		if (otherObject.tag == "Body") { //when body collides with end marker load levels
			Application.LoadLevel (Application.loadedLevel + 1); //increments the level
		}
	}
	
	public virtual void  Warp ()
	{
		
		GameObject body = GameObject.FindGameObjectWithTag ("Body");
		body.animation.Play ();
	}
}
