/*
 * Draws the track selection screen with Unity's immediate-mode GUI: two track buttons, a
 * leaderboard button above each, and a back button. Whether the night track and each leaderboard
 * open depends on stored PlayerPrefs keys. When a choice is refused, OnGUI raises a flag and
 * Update clears it after 200 frames, so a hint box shows briefly.
 */
using UnityEngine;

/*
Questo è il menu delle scelte delle piste (il primo menu che appare dopo aver premuto "Start")
*/

public class N_Submenu : MonoBehaviour 
{
	public GUISkin stile;
	public Texture bg;
	public GUISkin backstl;
	public GUISkin lead;
	private bool showbox=false;
	/// <summary>
	/// Best lap read once in Start, so a record saved later is only seen after the scene reloads;
	/// compared with 54000 when the night track button is pressed.
	/// </summary>
	private int CheckTime;
	private int cont=0;
	private int contLead=0;
	private bool showboxLead=false;
	private GUIContent beachcross=new GUIContent();
	private GUIContent night=new GUIContent();
	public Texture beach,skysk,back;
	void Start()
	{
		beachcross.image=beach;
		beachcross.text="Beach Cross";
		
		night.image=skysk;
		night.text="Midnight Race";

		CheckTime=PlayerPrefs.GetInt("Fastest");

		Debug.Log(CheckTime);
	}
	void Update()
	{
		// Counts Update calls, not seconds, so how long the hint stays depends on frame rate;
		// pressing again while it shows does not restart the count.
		if(showbox==true)
		{
			if(cont<200)
			{
				cont++;
			}
			else
			{
				showbox=false;
				cont=0;
			}
		}
		if(showboxLead==true)
		{
			if(contLead<200)
			{
				contLead++;
			}
			else
			{
				showboxLead=false;
				contLead=0;
			}
		}
	}
	void OnGUI()
	{
		GUI.skin=stile;
		// Font size follows screen height, e.g. 1080 pixels gives 54.
		stile.button.fontSize=Screen.height/20;
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bg);

	if(GUI.Button(new Rect(0.1f*Screen.width,0.4f*Screen.height,0.3f*Screen.width,0.3f*Screen.height),beachcross))
		{
			Application.LoadLevel("Scene3");
		}
		GUI.skin=lead;
		// Only one of this pair of buttons is drawn in the same square (side 0.2 of screen
		// height), chosen by whether "Best min" is stored.
		if(!PlayerPrefs.HasKey("Best min")&&GUI.Button(new Rect(0.19f*Screen.width,0.2f*Screen.height,0.2f*Screen.height,0.2f*Screen.height),string.Empty))
		{
			showboxLead=true;
		}
		if(PlayerPrefs.HasKey("Best min")&&GUI.Button(new Rect(0.19f*Screen.width,0.2f*Screen.height,0.2f*Screen.height,0.2f*Screen.height),string.Empty))
		{
			Application.LoadLevel("Online_leaderboard");
		}
		GUI.skin=stile;
		if(GUI.Button(new Rect(0.6f*Screen.width,0.4f*Screen.height,0.3f*Screen.width,0.3f*Screen.height),night))
		{
			//Se il tempo migliore di prima è sotto ai 54 secondi (quindi migliore di quello del Beach cross) allora è possibile caricare la pista notturna
			if(CheckTime<54000&&PlayerPrefs.HasKey("Best min"))
			{
				Application.LoadLevel("Night_track");
			}
			else
			{
				showbox=true;
			}
		}
		if(showbox==true)
		{
			GUI.Box(new Rect(0.05f*Screen.width,0.75f*Screen.height,0.9f*Screen.width,0.25f*Screen.height),"Complete a lap in less than 00:54:000 at Beach cross to unlock");
		}
		if(showboxLead==true)
		{
			GUI.Box(new Rect(0.05f*Screen.width,0.75f*Screen.height,0.9f*Screen.width,0.25f*Screen.height),"Complete at least one lap to access Leaderboard!");
		}
		GUI.skin=lead;		
		if(!PlayerPrefs.HasKey("Best minN")&&GUI.Button(new Rect(0.69f*Screen.width,0.2f*Screen.height,0.2f*Screen.height,0.2f*Screen.height),string.Empty))
		{
			showboxLead=true;
		}
		if(PlayerPrefs.HasKey("Best minN")&&GUI.Button(new Rect(0.69f*Screen.width,0.2f*Screen.height,0.2f*Screen.height,0.2f*Screen.height),string.Empty))
		{
			Application.LoadLevel("Online_leaderboardN");
		}
		GUI.skin=backstl;
		// Height comes from screen width, so the button keeps a 2:1 shape (0.12 by 0.06 of width)
		// on any aspect ratio.
		if(GUI.Button(new Rect(0.83f*Screen.width,0.05f*Screen.height,0.12f*Screen.width,0.06f*Screen.width),back))
		{
			Application.LoadLevel("ClassicChoose");
		}
	}
	
}
