/*
 * Draws a level-select screen with Unity's immediate-mode GUI: six buttons in a three-by-two grid,
 * one for each scene from Track7AI to Track12AI. Every frame, OnGUI rebuilds each button's state
 * from PlayerPrefs keys named TrackNStars. A slot shows the locked texture until the previous
 * track has a saved key. It then shows its plain number until its own key exists, and after that a
 * star label picked by the stored value of 1, 2 or 3. Awake must fill the star labels before they
 * are drawn, and a separate back button returns to the LevelChose scene.
 */
using UnityEngine;

public class FootballStadiumMenu : MonoBehaviour
{
	//GUISkin
	public GUISkin stile; 
	/// <summary>
	/// Background texture, stretched over the whole screen at the start of every OnGUI pass so that
	/// every button drawn afterwards appears on top of it.
	/// </summary>
	public Texture bg;
	/// <summary>
	/// Skin switched in just before the back button, so that button can be styled apart from the
	/// level buttons, which use stile.
	/// </summary>
	public GUISkin backstl;
	public GUISkin lead;
	//Texture
	public Texture  oneStar, twoStars, threeStars,  locked,  back;

	//GUIContent
	GUIContent OneTriplestar = new GUIContent ();
	/// <summary>
	/// One label per slot and rating. The word prefix is the slot's position in the grid (One to
	/// Six, for Track7AI to Track12AI), and the suffix is the rating it shows: Triple for 3, Double
	/// for 2, Mono for 1.
	/// </summary>
	GUIContent OneDoublestar = new GUIContent ();
	GUIContent OneMonostar = new GUIContent ();
	GUIContent TwoTriplestar = new GUIContent ();
	GUIContent TwoDoublestar = new GUIContent ();
	GUIContent TwoMonostar = new GUIContent ();
	GUIContent ThreeTriplestar = new GUIContent ();
	GUIContent ThreeDoublestar = new GUIContent ();
	GUIContent ThreeMonostar = new GUIContent ();
	GUIContent FourTriplestar = new GUIContent ();
	GUIContent FourDoublestar = new GUIContent ();
	GUIContent FourMonostar = new GUIContent ();
	GUIContent FiveTriplestar = new GUIContent ();
	GUIContent FiveDoublestar = new GUIContent ();
	GUIContent FiveMonostar = new GUIContent (); 
	GUIContent SixTriplestar = new GUIContent ();
	GUIContent SixDoublestar = new GUIContent ();
	GUIContent SixMonostar = new GUIContent ();

	void Start () {

	}

	/// <summary>
	/// These are filled in Awake so they are ready before the first OnGUI call.
	/// </summary>
	void Awake(){    //Label for the button
		// Each label pairs the slot's number with the texture for its rating. The textures are
		// read from the inspector fields at this point, so giving those fields other textures
		// later in code would not change labels already built.
		OneTriplestar.image=threeStars;
		OneTriplestar.text = "1";
		OneDoublestar.image = twoStars; 
		OneDoublestar.text = "1";
		OneMonostar.image = oneStar; 
		OneMonostar.text = "1";        
		TwoTriplestar.image=threeStars;
		TwoTriplestar.text = "2";
		TwoDoublestar.image = twoStars; 
		TwoDoublestar.text = "2";
		TwoMonostar.image = oneStar; 
		TwoMonostar.text = "2";    
		ThreeTriplestar.image=threeStars;
		ThreeTriplestar.text = "3";
		ThreeDoublestar.image = twoStars; 
		ThreeDoublestar.text = "3";
		ThreeMonostar.image = oneStar; 
		ThreeMonostar.text = "3";   
		FourTriplestar.image=threeStars;
		FourTriplestar.text = "4";
		FourDoublestar.image = twoStars; 
		FourDoublestar.text = "4";
		FourMonostar.image = oneStar; 
		FourMonostar.text = "4";    
		FiveTriplestar.image=threeStars;
		FiveTriplestar.text = "5";
		FiveDoublestar.image = twoStars; 
		FiveDoublestar.text = "5";
		FiveMonostar.image = oneStar; 
		FiveMonostar.text = "5";     
		SixTriplestar.image=threeStars;
		SixTriplestar.text = "6";
		SixDoublestar.image = twoStars; 
		SixDoublestar.text = "6";
		SixMonostar.image = oneStar; 
		SixMonostar.text = "6";               
	}

	void Update () {

		
	}

	void OnGUI () {

		// Immediate-mode GUI styles each control with the skin that is current when the control is
		// called, so stile covers every level button drawn below.
		GUI.skin = stile;

		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height) , bg, ScaleMode.StretchToFill);

		//Track7AI
		if (!PlayerPrefs.HasKey ("Track6Stars")) {
			// Every level button is square, because both width and height are 0.15 of the screen
			// width. On a 1920x1080 screen this slot sits at x 192, y 270, with a size of 288 by
			// 288. Clicking a locked slot only writes a log message and loads nothing.
			if (GUI.Button (new Rect (0.1f * Screen.width, 0.25f * Screen.height, 0.15f * Screen.width, 0.15f * Screen.width), locked)) {
				Debug.Log ("caneminchia");

			}
		}

		// The slot opens once the previous track has any saved key, whatever its value. It shows
		// just its number until the slot's own track has saved a rating.
		if (PlayerPrefs.HasKey ("Track6Stars")) {
			if (!PlayerPrefs.HasKey ("Track7Stars")) { 
				if (GUI.Button (new Rect (0.1f * Screen.width, 0.25f * Screen.height, 0.15f * Screen.width, 0.15f * Screen.width), "1")) {
					Application.LoadLevel ("Track7AI");

				}
			}
		}

		// GetInt returns 0 for a missing key, so none of the three rating branches draws for an
		// unplayed track. A stored value outside 1 to 3 draws no button in this slot once the key
		// exists.
		if (PlayerPrefs.GetInt("Track7Stars")==3) {
			if (GUI.Button (new Rect (0.1f * Screen.width, 0.25f * Screen.height, 0.15f * Screen.width, 0.15f * Screen.width), OneTriplestar)) {
				Application.LoadLevel ("Track7AI");
			}   
		}

		if(PlayerPrefs.GetInt("Track7Stars")==2) {
			if (GUI.Button (new Rect (0.1f * Screen.width, 0.25f * Screen.height, 0.15f * Screen.width, 0.15f * Screen.width), OneDoublestar)) {
				Application.LoadLevel("Track7AI");
			}	
		}

		if (PlayerPrefs.GetInt("Track7Stars")==1) {
			if (GUI.Button (new Rect (0.1f * Screen.width, 0.25f * Screen.height, 0.15f * Screen.width, 0.15f * Screen.width), OneMonostar)) {
				Application.LoadLevel("Track7AI");
			}   
		}
		//Track8AI
		if (!PlayerPrefs.HasKey ("Track7Stars")) {
			// Columns start at 0.1, 0.4 and 0.7 of the width, so on 1920 pixels they begin at 192,
			// 768 and 1344. The last one ends at 1632, which leaves a margin on the right.
			if (GUI.Button (new Rect (0.4f * Screen.width, 0.25f * Screen.height, 0.15f * Screen.width, 0.15f * Screen.width), locked)) {
				Debug.Log ("none");
			}
		}
		if (PlayerPrefs.HasKey ("Track7Stars")) {
			if (!PlayerPrefs.HasKey ("Track8Stars")) {
			if (GUI.Button (new Rect (0.4f * Screen.width, 0.25f * Screen.height, 0.15f * Screen.width, 0.15f * Screen.width), "2")) {
				Application.LoadLevel("Track8AI");
				}
			}
		}
		if(PlayerPrefs.GetInt("Track8Stars")==3) {
			if (GUI.Button (new Rect (0.4f * Screen.width, 0.25f * Screen.height, 0.15f * Screen.width, 0.15f * Screen.width), TwoTriplestar)) {
				Application.LoadLevel("Track8AI");
			}    
		}

		if(PlayerPrefs.GetInt("Track8Stars")==2) {
			if (GUI.Button (new Rect (0.4f * Screen.width, 0.25f * Screen.height, 0.15f * Screen.width, 0.15f * Screen.width), TwoDoublestar)) {
				Application.LoadLevel("Track8AI");
			}	
		}
		if(PlayerPrefs.GetInt("Track8Stars")==1) {
			if (GUI.Button (new Rect (0.4f * Screen.width, 0.25f * Screen.height, 0.15f * Screen.width, 0.15f * Screen.width), TwoMonostar)) {
				Application.LoadLevel("Track8AI");
			}    
		}  
		//Track9AI
		if (!PlayerPrefs.HasKey ("Track8Stars")) {
			// Screen.width*0.15f gives the same width as in the other slots, only with the factors
			// written in a different order.
			if (GUI.Button (new Rect (0.7f * Screen.width, 0.25f * Screen.height, Screen.width*0.15f, 0.15f *Screen.width), locked)) {
				Debug.Log ("Nenti");
			}
		}
		if (PlayerPrefs.HasKey ("Track8Stars")) {
			if (!PlayerPrefs.HasKey ("Track9Stars")) {
			if (GUI.Button (new Rect (0.7f * Screen.width, 0.25f * Screen.height, Screen.width * 0.15f, 0.15f *Screen.width), "3")) {
				Application.LoadLevel ("Track9AI");
				}
			}
		}
		if(PlayerPrefs.GetInt("Track9Stars")==3) {
			if (GUI.Button (new Rect (0.7f * Screen.width, 0.25f * Screen.height, Screen.width*0.15f, 0.15f *Screen.width), ThreeTriplestar)) {
				Application.LoadLevel("Track9AI");
			}  
		}

		if(PlayerPrefs.GetInt("Track9Stars")==2) {
			if (GUI.Button (new Rect (0.7f * Screen.width, 0.25f * Screen.height, Screen.width*0.15f, 0.15f *Screen.width), ThreeDoublestar)) {
				Application.LoadLevel("Track9AI");
			}	
		}
		if(PlayerPrefs.GetInt("Track9Stars")==1) {
			if (GUI.Button (new Rect (0.7f * Screen.width, 0.25f * Screen.height, Screen.width*0.15f, 0.15f *Screen.width), ThreeMonostar)) {
				Application.LoadLevel("Track9AI");
			}  
		}  


		//Track10AI
		if(!PlayerPrefs.HasKey("Track9Stars")){
			// The second row starts at 0.65 of the height, which is 702 on a 1080-pixel screen.
			// With a 288-pixel button it ends at 990, so it still fits on a 16:9 screen. On
			// screens that are wide relative to their height, a button sized from the width can
			// run past the bottom edge.
			if (GUI.Button (new Rect (0.1f * Screen.width, 0.65f * Screen.height, 0.15f * Screen.width, 0.15f * Screen.width), locked)) {
				Debug.Log ("Nenti");
			}
		} 
		if (PlayerPrefs.HasKey("Track9Stars")) {
			if(!PlayerPrefs.HasKey("Track10Stars")) {	
			if (GUI.Button (new Rect (0.1f * Screen.width, 0.65f * Screen.height, 0.15f * Screen.width, 0.15f * Screen.width), "4")) {
				Application.LoadLevel("Track10AI");
				}
			}
		} 

		// This slot tests the ratings in the order 1, 2, 3, unlike the slots above. The order does
		// not matter, because one stored value can match only one branch.
		if (PlayerPrefs.GetInt("Track10Stars")==1) {
			if (GUI.Button (new Rect (0.1f * Screen.width, 0.65f * Screen.height, 0.15f * Screen.width, 0.15f * Screen.width),FourMonostar)) {
				Application.LoadLevel("Track10AI");
			} 
		} 

		if (PlayerPrefs.GetInt("Track10Stars")==2) {
			if (GUI.Button (new Rect (0.1f * Screen.width, 0.65f * Screen.height, 0.15f * Screen.width, 0.15f * Screen.width),FourDoublestar)) {
				Application.LoadLevel("Track10AI");
			} 
		} 
		if (PlayerPrefs.GetInt("Track10Stars")==3) {
			if (GUI.Button (new Rect (0.1f * Screen.width, 0.65f * Screen.height, 0.15f * Screen.width, 0.15f * Screen.width),FourTriplestar)) {
				Application.LoadLevel("Track10AI");
			} 
		}  
		//Track11AI
		if(!PlayerPrefs.HasKey("Track10Stars")){
			if (GUI.Button (new Rect (0.4f * Screen.width, 0.65f * Screen.height, 0.15f * Screen.width, 0.15f * Screen.width), locked)) {
				Debug.Log ("niente");
			}
		}
		if (PlayerPrefs.HasKey("Track10Stars")) {
			if(!PlayerPrefs.HasKey("Track11Stars") ) {	
			if (GUI.Button (new Rect (0.4f * Screen.width, 0.65f * Screen.height, 0.15f * Screen.width, 0.15f * Screen.width), "5")) {
				Application.LoadLevel("Track11AI");
					}
				}
		}

		if(PlayerPrefs.GetInt("Track11Stars")==1) {
			if (GUI.Button (new Rect (0.4f * Screen.width, 0.65f * Screen.height, 0.15f * Screen.width, 0.15f * Screen.width),FiveMonostar)) {
				Application.LoadLevel("Track11AI");
			} 
		}
		if (PlayerPrefs.GetInt("Track11Stars")==2) {
			if (GUI.Button (new Rect (0.4f * Screen.width, 0.65f * Screen.height, 0.15f * Screen.width, 0.15f * Screen.width),FiveDoublestar)) {
				Application.LoadLevel("Track11AI");
			} 
		}
		if (PlayerPrefs.GetInt("Track11Stars")==3) {
			if (GUI.Button (new Rect (0.4f * Screen.width, 0.65f * Screen.height, 0.15f * Screen.width, 0.15f * Screen.width),FiveTriplestar)) {
				Application.LoadLevel("Track11AI");
			} 
		} 

		//Track12AI
		if(!PlayerPrefs.HasKey("Track11Stars")){
			if (GUI.Button (new Rect (0.7f * Screen.width, 0.65f * Screen.height, 0.15f * Screen.width, 0.15f * Screen.width), locked)) {
				Debug.Log ("niente");
			}
		}
		// The last slot follows the same gate, keyed on Track11Stars. No later slot in this menu
		// reads Track12Stars.
		if (PlayerPrefs.HasKey("Track11Stars")) {
			if(!PlayerPrefs.HasKey("Track12Stars")) {	
			if (GUI.Button (new Rect (0.7f * Screen.width, 0.65f * Screen.height, 0.15f * Screen.width, 0.15f * Screen.width), "6")) {
				Application.LoadLevel("Track12AI");
			}
			}
		}  

		if (PlayerPrefs.GetInt("Track12Stars")==1) {
			if (GUI.Button (new Rect (0.7f * Screen.width, 0.65f * Screen.height, 0.15f * Screen.width, 0.15f * Screen.width),SixMonostar)) {
				Application.LoadLevel("Track12AI");
			} 
		}
		if (PlayerPrefs.GetInt("Track12Stars")==2) {
			if (GUI.Button (new Rect (0.7f * Screen.width, 0.65f * Screen.height, 0.15f * Screen.width, 0.15f * Screen.width),SixDoublestar)) {
				Application.LoadLevel("Track12AI");
			} 
		}
		if (PlayerPrefs.GetInt("Track12Stars")==3) {
			if (GUI.Button (new Rect (0.7f * Screen.width, 0.65f * Screen.height, 0.15f * Screen.width, 0.15f * Screen.width),SixTriplestar)) {
				Application.LoadLevel("Track12AI");
			} 
		} 


		GUI.skin = lead;

		GUI.skin = backstl;
		// The back button is sized from both width and height, unlike the square level buttons. On
		// 1920x1080 it spans x 1594 to 1824 and y 54 to 162, leaving five percent of the width
		// free at the right edge.
		if (GUI.Button (new Rect (0.83f * Screen.width, 0.05f * Screen.height, 0.12f * Screen.width, 0.1f * Screen.height), back)) {
			Application.LoadLevel ("LevelChose");
		}
			
	}
}
