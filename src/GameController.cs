using UnityEngine;

[System.Serializable]
public class GameController : MonoBehaviour
{
	/// <summary>
	/// These are static, so they are reset from the Body's position on every scene start.
	/// </summary>
	public static float lastCheckpointPositionX; //initial coordinates of player
	public static float lastCheckpointPositionY;
	public static bool isPaused; //checks if game is paused
	
	public virtual void  Start ()
	{
		GameObject player = GameObject.FindGameObjectWithTag ("Body");
		
		//Resets checkpoint
		lastCheckpointPositionX = player.transform.position.x;
		lastCheckpointPositionY = player.transform.position.y;
		
		// The check stops the music from being restarted if it is already playing.
		if (!this.audio.isPlaying) {
			this.audio.volume=0.6f; //sets the bakcground music volume to 0.6
			this.audio.Play ();
		}
	}
	
	public virtual void  Update ()
	{
		//if escape is pressed at any point during the game
		if (Input.GetKeyUp (KeyCode.Escape)) {
			isPaused = false; //the restarted game is not paused
			Time.timeScale = 1;
			Application.LoadLevel (0); //restarts game
		}
		
		if (Input.GetKeyUp (KeyCode.P)) {
			// With timeScale at 0, physics and deltaTime-based movement stop, but Update still
			// runs, so P can unpause.
			isPaused = !isPaused; //change pause state
			if (isPaused) {
				Time.timeScale = 0; //stop all game sequences
			} else {
				Time.timeScale = 1; //restart all game sequences
			}
		}
	}
}
