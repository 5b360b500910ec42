/*
 * Draws a full-screen background and five track buttons, each loading its race scene. An invisible
 * leaderboard button appears over a track only after a "Best min AR…" key for that track exists in
 * PlayerPrefs. A back button returns to the main menu. The skin is switched before each group of
 * buttons.
 */
using UnityEngine;

public class AR_Submenu : MonoBehaviour {
	
	public GUISkin stile;
	public Texture bg;
	public Texture back;
	public GUISkin backstl;
	public GUISkin lead;
	
	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
	}
	
	void OnGUI(){
			GUI.skin = stile;
			GUI.DrawTexture(new Rect(0f,0f,Screen.width,Screen.height),bg);
			// Three columns start at 10%, 40% and 70% of width, in rows at 35% and 75% of height.
			// Each button is 20% by 16% of the screen.
			if(GUI.Button(new Rect(0.1f*Screen.width,0.35f*Screen.height,0.2f*Screen.width,0.16f*Screen.height),"Track 1"))
				{
					Application.LoadLevel("ARRace");	
				}
			
			if(GUI.Button(new Rect(0.4f*Screen.width,0.35f*Screen.height,0.2f*Screen.width,0.16f*Screen.height),"Track 2"))
				{
					Application.LoadLevel("ARRace2");
				}
			
			
			if(GUI.Button(new Rect(0.7f*Screen.width,0.35f*Screen.height,Screen.width*0.2f,Screen.height*0.16f),"Track3"))
				{
					Application.LoadLevel("ARRace3");
				}
			if(GUI.Button(new Rect(0.1f*Screen.width,0.75f*Screen.height,0.2f*Screen.width,0.16f*Screen.height),"Track 4"))
				{
					Application.LoadLevel("ARRace4");	
				}
			
			if(GUI.Button(new Rect(0.4f*Screen.width,0.75f*Screen.height,0.2f*Screen.width,0.16f*Screen.height),"Track 5"))
				{
					Application.LoadLevel("ARRace5");
				}
			
			GUI.skin = lead;
			
			
			//LEADERBOARD 1
			if (PlayerPrefs.HasKey("Best min AR")==true)
			if(GUI.Button(new Rect(0.125f*Screen.width,0.19f*Screen.height,Screen.width*0.15f,Screen.height*0.16f), string.Empty))
				{
					Application.LoadLevel("LeadAR");
				}
			//LEADERBOARD 2
			if (PlayerPrefs.HasKey("Best min AR2")==true)
			if(GUI.Button(new Rect(0.425f*Screen.width,0.19f*Screen.height,Screen.width*0.15f,Screen.height*0.16f), string.Empty))
				{
					Application.LoadLevel("LeadAR2");
				}
			
			//LEADERBOARD 3
			if (PlayerPrefs.HasKey("Best min AR3")==true)
			if(GUI.Button(new Rect(0.725f*Screen.width,0.19f*Screen.height,Screen.width*0.15f,Screen.height*0.16f), string.Empty))
				{
					Application.LoadLevel("LeadAR3");
				}
			
			//LEADERBOARD 4
			if (PlayerPrefs.HasKey("Best min AR4")==true)
			if(GUI.Button(new Rect(0.125f*Screen.width,0.59f*Screen.height,Screen.width*0.15f,Screen.height*0.16f), string.Empty))
				{
					Application.LoadLevel("LeadAR4");
				}
			
			
			//LEADERBOARD 5
			if (PlayerPrefs.HasKey("Best min AR5")==true)
			if(GUI.Button(new Rect(0.425f*Screen.width,0.59f*Screen.height,Screen.width*0.15f,Screen.height*0.16f), string.Empty))
				{
					Application.LoadLevel("LeadAR5");
				}
			GUI.skin = backstl;	
			// Both sides scale with screen width, so the button stays 2:1 whatever the screen
			// shape.
			if (GUI.Button(new Rect(0.83f*Screen.width,0.05f*Screen.height,0.12f*Screen.width,0.06f*Screen.width),back))
				{
					Application.LoadLevel("main_menu");
				}
		
				
			
}
}
