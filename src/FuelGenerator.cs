using UnityEngine;

[System.Serializable]
public class FuelGenerator : MonoBehaviour
{
	public Rigidbody fuel; //object to be created
	
	public FuelGenerator ()
	{
	}
	
	/// <summary>
	/// This is static, so it survives scene loads until it is cleared.
	/// </summary>
	public static UnityScript.Lang.Array collectedFuel = new UnityScript.Lang.Array(); //fuel that the body has collected
	
	public virtual void  Start ()
	{
	
	}
	
	public virtual void  Update ()
	{
	
	}
	
	/// <summary>
	/// Respawns every collected fuel at its recorded spot through the object named Controller, then
	/// empties the list.
	/// </summary>
	public static void  Regenerate ()
	{
		FuelGenerator fuelGeneratorScript = GameObject.Find ("Controller").GetComponent("FuelGenerator") as FuelGenerator;
		fuelGeneratorScript.GenerateFuel();
		
		collectedFuel.Clear();
	}
	
	public virtual void  GenerateFuel ()
	{   //creates new blocks of fuel from positions declared in the collectedFuel Array
		// An empty list spawns nothing.
		foreach (Vector3 position in collectedFuel) {
			Instantiate (fuel, position, transform.rotation);
		}
		collectedFuel.Clear();
	}
}
