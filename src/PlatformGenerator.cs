/*
 * Keeps a static list of positions of dropped platforms. Regenerate spawns a platform prefab copy
 * at each position with the prefab's rotation, then empties the list.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PlatformGenerator : MonoBehaviour
{
	[NonSerialized]
	public static  UnityScript.Lang.Array platformsToRegenerate = new UnityScript.Lang.Array();
	public GameObject platform;
	public virtual void Start()
	{
		// Static fields outlive scene reloads, so Start clears positions left from an earlier run.
		platformsToRegenerate = new UnityScript.Lang.Array();
	}
	
	public static  void Regenerate()
	{
		// Regenerate is static, so it reaches the prefab through the component on the object named
		// Controller.
		var platformGenerator = GameObject.Find("Controller").GetComponent("PlatformGenerator") as PlatformGenerator;
		// Each recorded position is rebuilt once, then the list is emptied.
		foreach ( Vector3 platformposition  in platformsToRegenerate)
		{
			UnityEngine.Object.Instantiate(platformGenerator.platform, platformposition, platformGenerator.platform.transform.rotation);
		}
		platformsToRegenerate.Clear();
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
	}
	
}
