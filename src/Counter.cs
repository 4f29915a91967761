/*
 * Shows the static collected-block count as a three-digit display. Each FixedUpdate moves the
 * counter to the camera's top-left corner, then SetCounter splits the count's decimal text into
 * digits. SetMaterial swaps one of ten digit materials onto each of three tagged objects, which
 * Start must have found first.
 */
using UnityEngine;

[System.Serializable]
public class Counter : MonoBehaviour
{
	/// <summary>
	/// Static, so any script can change it and every Counter shows the same value.
	/// </summary>
	public static int currentCount; //no. of blocks collected whether it has exceeded the limit or not
	public Material zero; //Each image file needs to be assigned a diff material
	public Material one;
	public Material two;
	public Material three;
	public Material four;
	public Material five;
	public Material six;
	public Material seven;
	public Material eight;
	public Material nine;
	private GameObject counter0; //actual GameObject in the hierarchy
	private GameObject counter1;
	private GameObject counter2;
	
	public virtual void  Start ()
	{
		counter0 = GameObject.FindGameObjectWithTag ("Counter0");
		counter1 = GameObject.FindGameObjectWithTag ("Counter1");
		counter2 = GameObject.FindGameObjectWithTag ("Counter2");
	}
	
	public virtual void  FixedUpdate ()
	{
		UpdatePosition (); //update counter every frame
		SetCounter ();
	}
	
	public virtual void  SetCounter ()
	{
		
		// The length of the count's text decides how many leading zeros pad the left. For 47 the
		// text has length 2, so counter0 shows 0, counter1 shows 4 and counter2 shows 7. A count
		// of 1000 or more matches no branch and leaves the display unchanged.
		if (currentCount.ToString ().Length == 1) {
			SetMaterial (counter0, 0);
			SetMaterial (counter1, 0);
			SetMaterial (counter2, int.Parse (currentCount.ToString () [0].ToString ()));
		} else if (currentCount.ToString ().Length == 2) {
			SetMaterial (counter0, 0);
			SetMaterial (counter1, int.Parse (currentCount.ToString () [0].ToString ()));
			SetMaterial (counter2, int.Parse (currentCount.ToString () [1].ToString ()));
		} else if (currentCount.ToString ().Length == 3) {
			SetMaterial (counter0, int.Parse (currentCount.ToString () [0].ToString ()));
			SetMaterial (counter1, int.Parse (currentCount.ToString () [1].ToString ()));
			SetMaterial (counter2, int.Parse (currentCount.ToString () [2].ToString ()));
		}
	}
	
	public virtual void  SetMaterial (GameObject digit, int  number)
	{
		// Any number outside 0 to 9 leaves the digit's material as it was.
		if (number == 0) {
			digit.renderer.material = zero;
		} else if (number == 1) {
			digit.renderer.material = one;
		} else if (number == 2) {
			digit.renderer.material = two;
		} else if (number == 3) {
			digit.renderer.material = three;
		} else if (number == 4) {
			digit.renderer.material = four;
		} else if (number == 5) {
			digit.renderer.material = five;
		} else if (number == 6) {
			digit.renderer.material = six;
		} else if (number == 7) {
			digit.renderer.material = seven;
		} else if (number == 8) {
			digit.renderer.material = eight;
		} else if (number == 9) {
			digit.renderer.material = nine;
		}
	}
	
	public virtual void  UpdatePosition ()
	{
		//Update counter position with respect to the camera
		float height = Camera.main.ScreenToWorldPoint (new Vector3 (0, Screen.height, 0)).y - 1.2f;
		Vector3 position = transform.position;
		position.y = height;
		transform.position = position;
		
		position = transform.position;
		// Depth 6 keeps the digits on their own depth, separate from droplets at 5 and hills at 8.
		position.z = 6;
		transform.position = position;
		
		float width = Camera.main.ScreenToWorldPoint (new Vector3 (0, 0, 0)).x + 1.5f;
		
		position = transform.position;
		position.x = width;
		transform.position = position;
	}
}
