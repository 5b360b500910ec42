/*
 * Draws a track-selection menu of six buttons in two rows of three, using each track's saved star
 * count in PlayerPrefs (keys Track1Stars to Track6Stars) to choose what each button shows. A track
 * is locked until the previous track has a stored result. Once unlocked it shows its plain number,
 * and once it has its own result it shows its number with one, two or three stars. Awake pairs
 * each star texture with each track number in the GUIContent fields, which OnGUI then draws.
 * Clicking an unlocked or starred button loads that track's scene, and a back button loads the
 * level-choice scene.
 */
using UnityEngine;

public class PhilsRoommenu : MonoBehaviour {
	/// <summary>
	/// Skin applied to all six track buttons; backstl is applied only to the back button.
	/// </summary>
	public GUISkin stile;
	public GUISkin backstl;
	public GUISkin lead;
	/// <summary>
	/// Star textures shown on a track's button for a stored result of 1, 2 or 3; locked replaces
	/// the button of a track whose previous track has no saved result.
	/// </summary>
	public Texture oneStar;
	public Texture twoStars;
	public Texture threeStars;
	public Texture locked;
	public Texture back;
	
	/// <summary>
	/// One content per track and star count: the leading word is the track number, and Triple,
	/// Double or Mono means 3, 2 or 1 stars, as set in Awake.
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
	
	// Use this for initialization
	void Start () {
		
	}

	/// <summary>
	/// Filled in Awake so the contents are ready before the first OnGUI.
	/// </summary>
	void Awake ()	{
		// Each content carries both the star image and the track number text, so a starred button
		// still shows which track it opens.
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
	/// <summary>
	/// Runs for every GUI event, so the buttons are re-chosen from PlayerPrefs on each call and a
	/// newly saved result shows on the next event; GUI.Button returns true only on the event that
	/// completes a click, which then starts the scene load.
	/// </summary>
	void OnGUI(){
		
		
		//Lock Mechanism
		//Track1//
		GUI.skin=stile;
		// Track 1 is never locked: until Track1Stars exists it gets a plain numbered button.
		if(!PlayerPrefs.HasKey("Track1Stars"))
		{
			// Slots are placed by fractions of the screen and are square because both sides use
			// Screen.width; at 1920x1080 this is a 288-pixel square at (192, 270).
			if (GUI.Button(new Rect(0.1f*Screen.width,0.25f*Screen.height, 0.15f*Screen.width,0.15f*Screen.width), "1"))
		    {
			Application.LoadLevel("Track1AI");
			}
		}
		// GetInt returns 0 for a missing key, so no star branch fires before a result is saved; a
		// stored value other than 1, 2 or 3 draws no button in this slot.
		if (PlayerPrefs.GetInt("Track1Stars")==3)
		{
			if (GUI.Button(new Rect(0.1f*Screen.width,0.25f*Screen.height, 0.15f*Screen.width,0.15f*Screen.width), OneTriplestar))
		    {
			Application.LoadLevel("Track1AI");
			}
		}
		if (PlayerPrefs.GetInt("Track1Stars")==2)
		{
			if (GUI.Button(new Rect(0.1f*Screen.width,0.25f*Screen.height, 0.15f*Screen.width,0.15f*Screen.width), OneDoublestar))
		    {
			Application.LoadLevel("Track1AI");
			}
		}
		if (PlayerPrefs.GetInt("Track1Stars")==1)
		{
			if (GUI.Button(new Rect(0.1f*Screen.width,0.25f*Screen.height, 0.15f*Screen.width,0.15f*Screen.width), OneMonostar))
		    {
			Application.LoadLevel("Track1AI");
			}
		}
		//Track2//
		if(!PlayerPrefs.HasKey("Track1Stars"))
		{
			// Track 2 stays locked until Track1Stars has been saved, and the locked button only
			// writes a log line when clicked; tracks 3 to 6 follow the same rule with their own
			// previous track.
			if (GUI.Button(new Rect(0.4f*Screen.width,0.25f*Screen.height, 0.15f*Screen.width,0.15f*Screen.width), locked))
		    {
			Debug.Log("none");
			}
		}
		// Once the previous track has a result but this one has none, the plain number button
		// opens the track.
		if(PlayerPrefs.HasKey("Track1Stars") && !PlayerPrefs.HasKey("Track2Stars"))
		{
			if (GUI.Button(new Rect(0.4f*Screen.width,0.25f*Screen.height, 0.15f*Screen.width,0.15f*Screen.width), "2"))
		    {
			Application.LoadLevel("Track2AI");
			}
		}
		if (PlayerPrefs.GetInt("Track2Stars")==3)
		{
			if (GUI.Button(new Rect(0.4f*Screen.width,0.25f*Screen.height, 0.15f*Screen.width,0.15f*Screen.width), TwoTriplestar))
		    {
			Application.LoadLevel("Track2AI");
			}
		}
		if (PlayerPrefs.GetInt("Track2Stars")==2)
		{
			if (GUI.Button(new Rect(0.4f*Screen.width,0.25f*Screen.height, 0.15f*Screen.width,0.15f*Screen.width), TwoDoublestar))
		    {
			Application.LoadLevel("Track2AI");
			}
		}
		if (PlayerPrefs.GetInt("Track2Stars")==1)
		{
			if (GUI.Button(new Rect(0.4f*Screen.width,0.25f*Screen.height, 0.15f*Screen.width,0.15f*Screen.width), TwoMonostar))
		    {
			Application.LoadLevel("Track2AI");
			}
		}
		//Track3//
		if(!PlayerPrefs.HasKey("Track2Stars"))
		{
			if (GUI.Button(new Rect(0.7f*Screen.width,0.25f*Screen.height, Screen.width*0.15f,0.15f*Screen.width), locked))
		    {
			Debug.Log("Nenti");
			}
		}
		// As on track 2, the plain button only shows until the track has its own stars; after
		// that the star button takes the slot.
		if(PlayerPrefs.HasKey("Track2Stars") && !PlayerPrefs.HasKey("Track3Stars")){
			if (GUI.Button(new Rect(0.7f*Screen.width,0.25f*Screen.height, Screen.width*0.15f,0.15f*Screen.width), "3"))
		    {
			Application.LoadLevel("Track3AI");
			}
		}
		if (PlayerPrefs.GetInt("Track3Stars")==3)
		{
			if (GUI.Button(new Rect(0.7f*Screen.width,0.25f*Screen.height, Screen.width*0.15f,0.15f*Screen.width), ThreeTriplestar))
		    {
			Application.LoadLevel("Track3AI");
			}
		}
		if (PlayerPrefs.GetInt("Track3Stars")==2)
		{
			if (GUI.Button(new Rect(0.7f*Screen.width,0.25f*Screen.height, Screen.width*0.15f,0.15f*Screen.width), ThreeDoublestar))
		    {
			Application.LoadLevel("Track3AI");
			}
		}
		if (PlayerPrefs.GetInt("Track3Stars")==1)
		{
			if (GUI.Button(new Rect(0.7f*Screen.width,0.25f*Screen.height, Screen.width*0.15f,0.15f*Screen.width), ThreeMonostar))
		    {
			Application.LoadLevel("Track3AI");
			}
		}
		//- TRACK 4 -//
		if(!PlayerPrefs.HasKey("Track3Stars"))
		{
			// Tracks 4 to 6 form the second row at 0.65 of the screen height, reusing the columns
			// at 0.1, 0.4 and 0.7 of the width; at 1920x1080 track 4 sits at (192, 702) and ends
			// at 990 pixels.
			if (GUI.Button(new Rect(0.1f*Screen.width,0.65f*Screen.height, 0.15f*Screen.width,0.15f*Screen.width), locked))
		    {
			Debug.Log("Nenti");
			}
		}
		if(PlayerPrefs.HasKey("Track3Stars") && !PlayerPrefs.HasKey("Track4Stars")){
			if (GUI.Button(new Rect(0.1f*Screen.width,0.65f*Screen.height, 0.15f*Screen.width,0.15f*Screen.width), "4"))
		    {
			Application.LoadLevel("Track4AI");
			}
		}
		// Star checks here run 1, 2, 3 rather than 3, 2, 1; the order does not matter since one
		// stored value matches at most one branch.
		if (PlayerPrefs.GetInt("Track4Stars")==1)
		{
			if (GUI.Button(new Rect(0.1f*Screen.width,0.65f*Screen.height, 0.15f*Screen.width,0.15f*Screen.width), FourMonostar))
		    {
			Application.LoadLevel("Track4AI");
			}
		}
		if (PlayerPrefs.GetInt("Track4Stars")==2)
		{
			if (GUI.Button(new Rect(0.1f*Screen.width,0.65f*Screen.height, 0.15f*Screen.width,0.15f*Screen.width), FourDoublestar))
		    {
			Application.LoadLevel("Track4AI");
			}
		}
		if (PlayerPrefs.GetInt("Track4Stars")==3)
		{
			if (GUI.Button(new Rect(0.1f*Screen.width,0.65f*Screen.height, 0.15f*Screen.width,0.15f*Screen.width), FourTriplestar))
		    {
			Application.LoadLevel("Track4AI");
			}
		}
		//- TRACK 5 -//
		if(!PlayerPrefs.HasKey("Track4Stars"))
		{
			if (GUI.Button(new Rect(0.4f*Screen.width,0.65f*Screen.height, 0.15f*Screen.width,0.15f*Screen.width), locked))
		    {
			Debug.Log("niente");
			}
		}
		if(PlayerPrefs.HasKey("Track4Stars")  && !PlayerPrefs.HasKey("Track5Stars")){
			if (GUI.Button(new Rect(0.4f*Screen.width,0.65f*Screen.height, 0.15f*Screen.width,0.15f*Screen.width), "5"))
		    {
			Application.LoadLevel("Track5AI");
			}
		}
		if (PlayerPrefs.GetInt("Track5Stars")==1)
		{
			if (GUI.Button(new Rect(0.4f*Screen.width,0.65f*Screen.height, 0.15f*Screen.width,0.15f*Screen.width), FiveMonostar))
		    {
			Application.LoadLevel("Track5AI");
			}
		}
		if (PlayerPrefs.GetInt("Track5Stars")==2)
		{
			if (GUI.Button(new Rect(0.4f*Screen.width,0.65f*Screen.height, 0.15f*Screen.width,0.15f*Screen.width), FiveDoublestar))
		    {
			Application.LoadLevel("Track5AI");
			}
		}
		if (PlayerPrefs.GetInt("Track5Stars")==3)
		{
			if (GUI.Button(new Rect(0.4f*Screen.width,0.65f*Screen.height, 0.15f*Screen.width,0.15f*Screen.width), FiveTriplestar))
		    {
			Application.LoadLevel("Track5AI");
			}
		}
		//- TRACK 6 -//
		if(!PlayerPrefs.HasKey("Track5Stars"))
		{
			if (GUI.Button(new Rect(0.7f*Screen.width,0.65f*Screen.height, 0.15f*Screen.width,0.15f*Screen.width), locked))
		    {
			Debug.Log("niente");
			}
		}
		if(PlayerPrefs.HasKey("Track5Stars") && !PlayerPrefs.HasKey("Track6Stars")){
			if (GUI.Button(new Rect(0.7f*Screen.width,0.65f*Screen.height, 0.15f*Screen.width,0.15f*Screen.width), "6"))
		    {
			Application.LoadLevel("Track6AI");
			}
		}
		if (PlayerPrefs.GetInt("Track6Stars")==1)
		{
			if (GUI.Button(new Rect(0.7f*Screen.width,0.65f*Screen.height, 0.15f*Screen.width,0.15f*Screen.width), SixMonostar))
		    {
			Application.LoadLevel("Track6AI");
			}
		}
		if (PlayerPrefs.GetInt("Track6Stars")==2)
		{
			if (GUI.Button(new Rect(0.7f*Screen.width,0.65f*Screen.height, 0.15f*Screen.width,0.15f*Screen.width), SixDoublestar))
		    {
			Application.LoadLevel("Track6AI");
			}
		}
		if (PlayerPrefs.GetInt("Track6Stars")==3)
		{
			if (GUI.Button(new Rect(0.7f*Screen.width,0.65f*Screen.height, 0.15f*Screen.width,0.15f*Screen.width), SixTriplestar))
		    {
			Application.LoadLevel("Track6AI");
			}
		}
		GUI.skin=lead;
	
		GUI.skin=backstl;	
		// Back button in the top-right corner, sized from the width only: at 1920x1080 it is about
		// 230 by 115 pixels at (1594, 54); clicking it loads the LevelChose scene.
		if (GUI.Button(new Rect(0.83f*Screen.width,0.05f*Screen.height,0.12f*Screen.width,0.06f*Screen.width), back))
		{
			Application.LoadLevel("LevelChose");
		}
	}
}
