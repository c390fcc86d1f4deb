/*
 * Draws the title menu with immediate-mode GUI: a box, an instruction label and two buttons, each
 * sized as a fraction of the screen so the layout scales with resolution.
 */
using UnityEngine;

public class menu : MonoBehaviour {

	public GUIStyle menuBG;
	public GUIStyle menuBG1;
	public GUIStyle menuButton;
	
	void OnGUI () {
	GUI.Box(new Rect(Screen.width / 4f, Screen.height / 10f, Screen.width / 2 , Screen.height / 1.5f), "Chemical Trail Defender", menuBG);
	GUI.Label(new Rect(Screen.width / 3.6f, Screen.height / 6f, Screen.width / 2.2f , Screen.height / 4f), "Tilt your device left and right to move, and tap to fire your tanks main gun to Destroy the Secret Government project to poison everyone! Aim your tank under U.S. Air Force planes and their Chemical Trails, and blast them out of the sky. If too many Chem Trails gather you lose, watch the indicator. Happy Blasting!", menuBG1);
	if (GUI.Button(new Rect(Screen.width / 3.6f, Screen.height / 1.75f, Screen.width / 2.2f, Screen.height / 12f), "Play", menuButton)){
			// Loads build index 1; the game-over Main Menu button returns to index 0.
			Application.LoadLevel (1);
			}
			if (GUI.Button(new Rect(Screen.width / 3.6f, Screen.height / 1.5f, Screen.width / 2.2f, Screen.height / 12f), "Quit", menuButton)){
			// Application.Quit has no effect when run in the editor.
			Application.Quit();
			}
	
	
	
	}
	
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	
	}
}
