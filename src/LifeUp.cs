/*
 * Any collision grants an extra life: it raises the static life count, refreshes Body's CarLives
 * display when that component exists, then destroys the assigned stack object.
 */
using UnityEngine;


[System.Serializable]
public class LifeUp : MonoBehaviour
{
	public GameObject stack; //GameObject to destroy
	
	public LifeUp ()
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
		CarLives.currentLives++;
		
		CarLives carLivesScript = GameObject.Find ("Body").GetComponent("CarLives") as CarLives;
		if (carLivesScript != null)
			carLivesScript.UpdateLives();
		
		Destroy (stack);
	}
}
