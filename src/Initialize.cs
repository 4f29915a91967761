using UnityEngine;

[System.Serializable]
public class Initialize : MonoBehaviour
{
	
	public Initialize ()
	{
	}
	
	public virtual void  Start ()
	{
		Init ();
	}
	
	public virtual void  Update ()
	{
		
	}
	
	/// <summary>
	/// This is static, so fuel and lives can be reset without this component. Start calls it on
	/// each scene load.
	/// </summary>
	public static void  Init ()
	{
		CarFuel.currentFuel = 120; //resets fuel to 120 at the beginning of the game
		CarLives.currentLives = 3; //resets lives to 3 at the beginning of the game
	}
}
