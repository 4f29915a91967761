/*
 * Builds a platform that may drop. Start marks about one in three as dangerous, and the first
 * landing on a dangerous one records its position for PlatformGenerator, swaps its material and
 * drops it two seconds later.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Platform : MonoBehaviour
{
	public Material dangerousMaterial;
	public bool isDangerous;
	public virtual void Start()
	{
		// The integer Range excludes 4, so it draws 1 to 3.
		if (UnityEngine.Random.Range(1, 4) == 1)
		{
			isDangerous = true;
		}
		// The platform stays fixed in place until drop turns gravity and physics motion on.
		this.rigidbody.isKinematic = true;
		this.rigidbody.useGravity = false;
	}
	
	public virtual void Update()
	{
		// A fallen platform is removed once it sinks below -15.5.
		if (this.transform.position.y < -15.5f)
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}
	
	public virtual void OnCollisionEnter( Collision collision)
	{
		string objectTag = collision.collider.tag;
		if ((objectTag == "CarLanded" || objectTag == "Body" || objectTag == "Player" || objectTag == "BodyTrigger"))
		{
			// Every landing by these tags resets the jump, dangerous or not.
			CarJump.ResetJump();
			if (isDangerous)
			{
				// Recorded once: later landings on this dropping platform only reset the jump.
				PlatformGenerator.platformsToRegenerate.Add(this.transform.position);
				isDangerous = false;
				this.transform.renderer.material = dangerousMaterial;
				Invoke("drop", 2);
			}
		}
		else
		{
			// Only a platform already dropping is destroyed on hitting other objects.
			if (this.rigidbody.useGravity)
			{
				UnityEngine.Object.Destroy(this.gameObject);
			}
		}
	}
	
	public virtual void drop()
	{
		this.rigidbody.isKinematic = false;
		this.rigidbody.useGravity = true;
	}
	
	public virtual void Main()
	{
	}
	
}
