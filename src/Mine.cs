/*
 * Acts as a trigger hazard: when an object tagged CarLanded or BodyTrigger enters, it plays its
 * clip, removes itself and calls Restore on Blink2 of the object named Body.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Mine : MonoBehaviour
{
	public Material explodedMine;
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnTriggerEnter( Collider otherObject)
	{
		if ((otherObject.tag == "CarLanded" || otherObject.tag == "BodyTrigger"))
		{
			// PlayClipAtPoint plays through a temporary source, so the sound outlasts this
			// destroyed mine.
			AudioSource.PlayClipAtPoint(this.audio.clip, this.transform.position);
			UnityEngine.Object.Destroy(this.gameObject);
			Blink2 blink = GameObject.Find("Body").GetComponent("Blink2") as Blink2;
			blink.Restore();
		}
	}
	
	public virtual void Main()
	{
	}
	
}
