using UnityEngine;

public class PlayerPoints : MonoBehaviour {

	public static float playerPoints = 0;
	
	public GUISkin skin;


	// Use this for initialization
	public void Start ()  {

	}
	
	// Update is called once per frame
	public void Update () {

	}

	/* Draws the gui box */
	public void OnGUI() {

		GUI.skin = skin;
		int boxWidth = 150;
        int boxHeight = 35;
		// The line breaks only give the box height; it shows no text of its own.
		string boxLines="\n\n\n\n";

		// The box starts boxWidth left of the screen center and is 1.6 times that wide.
		GUI.Box(new Rect(Screen.width/2 - boxWidth, 10, boxWidth*1.6f, boxHeight*2),boxLines);

		GUI.color = Color.yellow;
		GUI.Label(new Rect(Screen.width/2 - boxWidth/ 1.5f, boxHeight - 8, boxWidth, boxHeight), "Stars: ");

		GUI.color = Color.white;
		GUI.Label(new Rect(Screen.width/2 + 10, boxHeight - 8, boxWidth, boxHeight), playerPoints.ToString());

	}

}
