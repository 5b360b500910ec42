/*
 * Draws one textured back button at the top-right, sized from screen width, that loads the
 * main_menu scene when clicked.
 */
using UnityEngine;

public class ReturnButton : MonoBehaviour {
	
	public GUISkin stile;
	public Texture back;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnGUI(){
		GUI.skin=stile;
		if (GUI.Button(new Rect(0.83f*Screen.width,0.05f*Screen.height,0.12f*Screen.width,0.06f*Screen.width), back))
		{
			Application.LoadLevel("main_menu");
		}
	}
}
