using UnityEngine;

[System.Serializable]
public class Helicopter : MonoBehaviour
{
	public float helicopterSpeed; //holds the speed of the helicopter
	public int moveLeft; //step counter of the movement cycle: below 50 moves left, from 50 to 99 moves right
	
	public Helicopter ()
	{
		this.helicopterSpeed = 20;
	}
	
	public virtual void  Start ()
	{
	}
	
	public virtual void  FixedUpdate ()
	{ //helicopter moves left and right horizontally
		
		// Each cycle is 100 physics steps: 50 to the left, then 50 to the right. Example: at speed
		// 20 with 0.02-second steps, it moves 20 units each way and ends where it started.
		if (this.moveLeft < 50) {
			this.transform.Translate(Vector3.left * Time.deltaTime * helicopterSpeed);
			moveLeft++;
		} else {
			this.transform.Translate(Vector3.right * Time.deltaTime * helicopterSpeed);
			moveLeft++;
			
			if (moveLeft >= 100) {
				moveLeft = 0;
			}
		}
	}
	
	public virtual void  Update ()
	{
	}
}
