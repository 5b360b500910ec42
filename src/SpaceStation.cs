/*
 * Draws a level-select screen of six track buttons, in two rows of three, with each slot unlocked
 * by the saved rating of the track before it. Awake fills eighteen GUIContent objects, each
 * pairing a star image with a slot label "1" to "6". OnGUI then picks, for each slot, a locked
 * image, a plain number or one of the three star contents. It reads this progress only from the
 * PlayerPrefs keys "Track12Stars" through "Track18Stars". A click loads scene "TrackNNAI" for that
 * slot, and the corner button loads "LevelChose".
 */
using UnityEngine;

public class SpaceStation : MonoBehaviour {

	/// <summary>
	/// stile styles the six track buttons and backstl styles the back button drawn last.
	/// </summary>
	public GUISkin stile, backstl, lead;
	/// <summary>
	/// The three star textures are copied into the GUIContent fields by Awake. The locked and back
	/// textures are passed straight to their buttons in OnGUI.
	/// </summary>
	public Texture oneStar;
	public Texture twoStars;
	public Texture threeStars;
	public Texture locked;
	public Texture back;

	void Start () {
	}

	/// <summary>
	/// The prefix is the slot position, not the track number: the One* contents are drawn in the
	/// slot that loads Track13AI, and the Six* contents in the slot that loads Track18AI.
	/// </summary>
	GUIContent OneTriplestar=new GUIContent();
	GUIContent OneDoublestar=new GUIContent();
	GUIContent OneMonostar=new GUIContent();

	GUIContent TwoTriplestar=new GUIContent();
	GUIContent TwoDoublestar=new GUIContent();
	GUIContent TwoMonostar=new GUIContent();

	GUIContent ThreeTriplestar=new GUIContent();
	GUIContent ThreeDoublestar=new GUIContent();
	GUIContent ThreeMonostar=new GUIContent();

	GUIContent FourTriplestar=new GUIContent();
	GUIContent FourDoublestar=new GUIContent();
	GUIContent FourMonostar=new GUIContent();

	GUIContent FiveTriplestar=new GUIContent();
	GUIContent FiveDoublestar=new GUIContent();
	GUIContent FiveMonostar=new GUIContent();

	GUIContent SixTriplestar=new GUIContent();
	GUIContent SixDoublestar=new GUIContent();
	GUIContent SixMonostar=new GUIContent();

	/// <summary>
	/// Content is built once here and reused on every OnGUI pass.
	/// </summary>
	void Awake(){

		// Every slot gets the same label on all three of its images, so the slot number stays
		// visible whatever rating is shown.
		OneTriplestar.image=threeStars;
			OneTriplestar.text="1";
		OneDoublestar.image=twoStars;
		OneDoublestar.text="1";
		
		OneMonostar.image=oneStar;
		OneMonostar.text="1";


		TwoTriplestar.image=threeStars;
		TwoTriplestar.text="2";
		TwoDoublestar.image=twoStars;
		TwoDoublestar.text="2";
		
		TwoMonostar.image=oneStar;
		TwoMonostar.text="2";


		ThreeTriplestar.image=threeStars;
		ThreeTriplestar.text="3";
		ThreeDoublestar.image=twoStars;
		ThreeDoublestar.text="3";
		
		ThreeMonostar.image=oneStar;
		ThreeMonostar.text="3";


		FourTriplestar.image=threeStars;
		FourTriplestar.text="4";
		FourDoublestar.image=twoStars;
		FourDoublestar.text="4";
		
		FourMonostar.image=oneStar;
		FourMonostar.text="4";


		FiveTriplestar.image=threeStars;
		FiveTriplestar.text="5";
		FiveDoublestar.image=twoStars;
		FiveDoublestar.text="5";
		
		FiveMonostar.image=oneStar;
		FiveMonostar.text="5";


		SixTriplestar.image=threeStars;
		SixTriplestar.text="6";
		SixDoublestar.image=twoStars;
		SixDoublestar.text="6";
		
		SixMonostar.image=oneStar;
		SixMonostar.text="6";



	}
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI(){


		// This skin covers every track button below until the skin is switched for the back button
		// at the end of the pass.
		GUI.skin=stile;

		//Track 13
		if(!PlayerPrefs.HasKey("Track12Stars")){
			// The width is reused as the height, so each button is square. At 1920x1080 this slot
			// sits at x=192, y=270 and is 288 px on each side.
			if(GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.25f,Screen.width*0.15f,Screen.width*0.15f), locked)){
				Debug.Log("none");
			}
		}

		// The previous track has a stored value of any kind and this one has none yet, so the slot
		// is playable but shows only its number.
		if(PlayerPrefs.HasKey("Track12Stars")){
			if(!PlayerPrefs.HasKey("Track13Stars")){
				
				if(GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.25f,Screen.width*0.15f,Screen.width*0.15f), 
					              "1")){
					Application.LoadLevel("Track13AI");
				}
				
			}
			
		}


		// GetInt returns 0 for a missing key, so these three checks draw only when a rating of 1,
		// 2 or 3 is stored. They reuse the same rect as the plain-number button. For example,
		// Track13Stars=2 draws OneDoublestar.
		if(PlayerPrefs.GetInt("Track13Stars")==3){
			
			if(GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.25f,Screen.width*0.15f,Screen.width*0.15f), 
			              OneTriplestar)){
				Application.LoadLevel("Track13AI");
			}
		}
		
		if(PlayerPrefs.GetInt("Track13Stars")==2){
			
			if(GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.25f,Screen.width*0.15f,Screen.width*0.15f), 
			              OneDoublestar)){
				Application.LoadLevel("Track13AI");
			}
		}
		
		if(PlayerPrefs.GetInt("Track13Stars")==1){
			
			if(GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.25f,Screen.width*0.15f,Screen.width*0.15f), 
			              OneMonostar)){
				Application.LoadLevel("Track13AI");
			}
		}

		//track 14
		

		
		if(!PlayerPrefs.HasKey("Track13Stars")){
			// Second column: x is 0.4 of the width, which is 768 px on a 1920-wide screen.
			if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.25f,Screen.width*0.15f,Screen.width*0.15f), locked)){
				Debug.Log("none");
			}
		}
		

		
		// The same unlock rule as the first slot, written as a single condition.
		if(PlayerPrefs.HasKey("Track13Stars") && !PlayerPrefs.HasKey("Track14Stars")){
			if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.25f,Screen.width*0.15f,Screen.width*0.15f), 
			              "2")){
				Application.LoadLevel("Track14AI");
			}
		}

		
		

		
		if(PlayerPrefs.GetInt("Track14Stars")==3){
			
			if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.25f,Screen.width*0.15f,Screen.width*0.15f), 
			              TwoTriplestar)){
				Application.LoadLevel("Track14AI");
			}
		}
		
		if(PlayerPrefs.GetInt("Track14Stars")==2){
			
			if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.25f,Screen.width*0.15f,Screen.width*0.15f), 
			              TwoDoublestar)){
				Application.LoadLevel("Track14AI");
			}
		}
		
		if(PlayerPrefs.GetInt("Track14Stars")==1){
			
			if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.25f,Screen.width*0.15f,Screen.width*0.15f), 
			              TwoMonostar)){
				Application.LoadLevel("Track14AI");
			}
		}

		//track 15

		if(!PlayerPrefs.HasKey("Track14Stars")){
			// Third column, at 0.7 of the width (1344 px at 1920), with the same
			// locked/number/stars sequence.
			if(GUI.Button(new Rect(Screen.width*0.7f,Screen.height*0.25f,Screen.width*0.15f,Screen.width*0.15f), locked)){
				Debug.Log("Nenti");
			}
		}

			if(PlayerPrefs.HasKey("Track14Stars")){
				if(!PlayerPrefs.HasKey("Track15Stars")){
					
					if(GUI.Button(new Rect(Screen.width*0.7f,Screen.height*0.25f,Screen.width*0.15f,Screen.width*0.15f), 
					              "3")){
						Application.LoadLevel("Track15AI");
					}
					
				}
				
			}

			if(PlayerPrefs.GetInt("Track15Stars")==3){
				
				if(GUI.Button(new Rect(Screen.width*0.7f,Screen.height*0.25f,Screen.width*0.15f,Screen.width*0.15f), 
				              ThreeTriplestar)){
					Application.LoadLevel("Track15AI");
				}
			}
			
			if(PlayerPrefs.GetInt("Track15Stars")==2){
				
				if(GUI.Button(new Rect(Screen.width*0.7f,Screen.height*0.25f,Screen.width*0.15f,Screen.width*0.15f), 
				              ThreeDoublestar)){
					Application.LoadLevel("Track15AI");
				}
			}
			
			if(PlayerPrefs.GetInt("Track15Stars")==1){
				
				if(GUI.Button(new Rect(Screen.width*0.7f,Screen.height*0.25f,Screen.width*0.15f,Screen.width*0.15f), 
				              ThreeMonostar)){
					Application.LoadLevel("Track15AI");
				}
			}

		//track 16

		if(!PlayerPrefs.HasKey("Track15Stars")){
			// Second row: y is 0.65 of the height, which is 702 px at 1080. A 288 px button then
			// reaches 990 px, which still fits on screen.
			if(GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.65f,Screen.width*0.15f,Screen.width*0.15f), locked)){
				Debug.Log("Nenti");
			}
		}

		
		if(PlayerPrefs.HasKey("Track15Stars")){
			if(!PlayerPrefs.HasKey("Track16Stars")){
				
				if(GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.65f,Screen.width*0.15f,Screen.width*0.15f), 
				              "4")){
					Application.LoadLevel("Track16AI");
				}
				
			}
			
		}

		// The ratings are checked in ascending order here. Order does not matter, because a stored
		// value can match only one check.
		if(PlayerPrefs.GetInt("Track16Stars")==1){
			
			if(GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.65f,Screen.width*0.15f,Screen.width*0.15f), 
			              FourMonostar)){
				Application.LoadLevel("Track16AI");
			}
		}

		if(PlayerPrefs.GetInt("Track16Stars")==2){
			
			if(GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.65f,Screen.width*0.15f,Screen.width*0.15f), 
			              FourDoublestar)){
				Application.LoadLevel("Track16AI");
			}
		}

		if(PlayerPrefs.GetInt("Track16Stars")==3){
			
			if(GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.65f,Screen.width*0.15f,Screen.width*0.15f), 
			              FourTriplestar)){
				Application.LoadLevel("Track16AI");
			}
		}


		//track 17

		if(!PlayerPrefs.HasKey("Track16Stars")){
			// Middle slot of the second row. It stays locked until Track16Stars exists.
			if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.65f,Screen.width*0.15f,Screen.width*0.15f), locked)){
				Debug.Log("niente");
			}
		}

		
		if(PlayerPrefs.HasKey("Track16Stars")){
			if(!PlayerPrefs.HasKey("Track17Stars")){
				
				if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.65f,Screen.width*0.15f,Screen.width*0.15f), 
				              "5")){
					Application.LoadLevel("Track17AI");
				}
				
			}
			
		}

		if(PlayerPrefs.GetInt("Track17Stars")==1){
			
			if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.65f,Screen.width*0.15f,Screen.width*0.15f), 
			              FiveMonostar)){
				Application.LoadLevel("Track17AI");
			}
		}
		
		if(PlayerPrefs.GetInt("Track17Stars")==2){
			
			if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.65f,Screen.width*0.15f,Screen.width*0.15f), 
			              FiveDoublestar)){
				Application.LoadLevel("Track17AI");
			}
		}
		
		if(PlayerPrefs.GetInt("Track17Stars")==3){
			
			if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.65f,Screen.width*0.15f,Screen.width*0.15f), 
			              FiveTriplestar)){
				Application.LoadLevel("Track17AI");
			}
		}

		//track 18

		if(!PlayerPrefs.HasKey("Track17Stars")){
			// Last slot. It stays locked until Track17Stars exists.
			if(GUI.Button(new Rect(Screen.width*0.7f,Screen.height*0.65f,Screen.width*0.15f,Screen.width*0.15f), locked)){
				Debug.Log("niente");
			}
		}
		
		
		if(PlayerPrefs.HasKey("Track17Stars")){
			if(!PlayerPrefs.HasKey("Track18Stars")){
				
				if(GUI.Button(new Rect(Screen.width*0.7f,Screen.height*0.65f,Screen.width*0.15f,Screen.width*0.15f), 
				              "6")){
					Application.LoadLevel("Track18AI");
				}
				
			}
			
		}
		
		if(PlayerPrefs.GetInt("Track18Stars")==1){
			
			if(GUI.Button(new Rect(Screen.width*0.7f,Screen.height*0.65f,Screen.width*0.15f,Screen.width*0.15f), 
			              SixMonostar)){
				Application.LoadLevel("Track18AI");
			}
		}
		
		if(PlayerPrefs.GetInt("Track18Stars")==2){
			
			if(GUI.Button(new Rect(Screen.width*0.7f,Screen.height*0.65f,Screen.width*0.15f,Screen.width*0.15f), 
			              SixDoublestar)){
				Application.LoadLevel("Track18AI");
			}
		}
		
		if(PlayerPrefs.GetInt("Track18Stars")==3){
			
			if(GUI.Button(new Rect(Screen.width*0.7f,Screen.height*0.65f,Screen.width*0.15f,Screen.width*0.15f), 
			              SixTriplestar)){
				Application.LoadLevel("Track18AI");
			}
		}


		GUI.skin=lead;

		// The back button takes its own skin. Because it is drawn last, this switch does not reach
		// the track buttons.
		GUI.skin=backstl;
		// The height is 0.06 of the width, giving a 2:1 button. At 1920x1080 it sits at x=1594,
		// y=54 and is 230x115 px.
		if(GUI.Button(new Rect(Screen.width*0.83f,Screen.height*0.05f,Screen.width*0.12f,Screen.width*0.06f), back)){
			Application.LoadLevel("LevelChose");
		}
	}
}
