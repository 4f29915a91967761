/*
 * Slides its object sideways at movingSpeed units per second, flipping direction after 0.8 seconds
 * and then every second.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MovingPlatform : MonoBehaviour
{
	public bool moveLeft;
	public float movingSpeed;
	public virtual void Start()
	{
		// Start overrides the constructor's true, so motion begins rightward.
		moveLeft = false;
		InvokeRepeating("SwitchDirection", 0.8f, 1);
	}
	
	public virtual void Update()
	{
		if (moveLeft)
		{
			// Scaling by deltaTime keeps speed frame-rate independent: at 5, each one-second leg
			// covers about 5 units, and the first 0.8-second leg about 4.
			this.transform.Translate(Vector3.left * movingSpeed * Time.deltaTime);
		}
		else
		{
			this.transform.Translate(Vector3.right * movingSpeed * Time.deltaTime);
		}
	}
	
	public virtual void SwitchDirection()
	{
		moveLeft = !moveLeft;
	}
	
	public virtual void Main()
	{
	}
	
	public MovingPlatform()
	{
		moveLeft = true;
		movingSpeed = 5;
	}
	
}
