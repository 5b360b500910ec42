/*
 * Shows a menu with buttons to two scenes, a button that opens an external video, and a back
 * button. On a first visit it shows a full-screen explanation image instead, picked by the saved
 * "Lingua" language. Start keeps the matching explanation, destroys the others, and sets spiega.
 * OnGUI uses spiega to choose between the explanation and the menu.
 */
using UnityEngine;

public class ARSubmenuOne : MonoBehaviour {
	
	public GUISkin stile;
	/// <summary>
	/// Set by the video button and cleared later in the same OnGUI pass, so each click opens the
	/// address once.
	/// </summary>
	private bool videotut;
	public GUISkin backstl;
	public GUISkin lead;
	public GUISkin vuota;
	public Texture Arcade;
	public Texture watch;
	public Texture bt;
	public Texture Back;
	
	
	
	private GUITexture Spiegazione;
	/// <summary>
	/// True only while the explanation overlay is shown.
	/// </summary>
	private bool spiega;
	public GUITexture	 SpiegazioneEn;
	public GUITexture	 SpiegazioneIt;
	public GUITexture	 SpiegazioneEs;
	public GUITexture	 SpiegazionePr;
	
	
	
	// Use this for initialization
	void Start () {
		// gestione lingua/visualizzazione spiegazioni
		if (!PlayerPrefs.HasKey("Lingua") || PlayerPrefs.GetString("Lingua")=="Inglese")
		{
			Spiegazione = SpiegazioneEn;
			Destroy(SpiegazioneEs);
			Destroy(SpiegazioneIt);
			Destroy(SpiegazionePr);
		}
		if (PlayerPrefs.GetString("Lingua")=="Italiano")
		{
			Spiegazione = SpiegazioneIt;
			Destroy(SpiegazioneEs);
			Destroy(SpiegazioneEn);
			Destroy(SpiegazionePr);
		}
		
		if (PlayerPrefs.GetString("Lingua")=="Spagnolo")
		{
			Spiegazione = SpiegazioneEs;
			Destroy(SpiegazioneEn);
			Destroy(SpiegazioneIt);
			Destroy(SpiegazionePr);
		}
		
		if (PlayerPrefs.GetString("Lingua")=="Portoghese")
		{
			Spiegazione = SpiegazionePr;
			Destroy(SpiegazioneEs);
			Destroy(SpiegazioneIt);
			Destroy(SpiegazioneEn);
		}
						
		// pulsanti del menuù
		if (!PlayerPrefs.HasKey("Spiegazione")) 
		{
			spiega=true;	
		}
		else
		{
			spiega=false;
			Destroy(Spiegazione);
		}
	}
	
	// Update is called once per frame
	void Update () {

	}
void OnGUI(){
		if (!spiega)
		{
			GUI.skin = stile;
			stile.button.imagePosition = ImagePosition.ImageLeft;
			// Text size follows screen height, e.g. 720 px gives 40 px. The shared skin is changed
			// every frame and set again to height/25 before the back button.
			stile.button.fontSize = Screen.height/18;
		
			// Buttons measure 0.5 by 0.25 of screen height and step diagonally around the centre.
			// At 1280x720 this one starts at x=640-396=244, y=360-324=36.
			if(GUI.Button(new Rect(0.5f*Screen.width-0.55f*Screen.height,0.5f*Screen.height-0.45f*Screen.height,0.5f*Screen.height,0.25f*Screen.height),Arcade))
				{
					Application.LoadLevel("AR_submenu");	
				}
		
			if(GUI.Button(new Rect(0.5f*Screen.width-0.25f*Screen.height,0.5f*Screen.height-0.125f*Screen.height,0.5f*Screen.height,0.25f*Screen.height), watch))
				{
					Application.LoadLevel("ARGarage");
				}
			if (!videotut)
			{
				if(GUI.Button(new Rect(0.5f*Screen.width+0.05f*Screen.height,0.5f*Screen.height+0.2f*Screen.height,0.5f*Screen.height,0.25f*Screen.height), bt))
				{
					videotut=true;
				}
			}
			if (videotut==true)
			{
				Application.OpenURL("https://www.youtube.com/watch?v=Y40D3jgsoRo");
				videotut=false;
			}
			stile.button.fontSize = Screen.height/25;
		
			if (GUI.Button(new Rect(0.83f*Screen.width,0.05f*Screen.height,0.12f*Screen.width,0.1f*Screen.height),Back))
				{
					Application.LoadLevel("main_menu");
				}
		}
		else
		{
			GUI.skin=vuota;
			// Stretched to the full screen every frame.
			Spiegazione.pixelInset = new Rect(0f,0f,Screen.width, Screen.height);
			// The left invisible button saves the key, so the explanation never shows again. The
			// right one only hides it for this visit.
			if (GUI.Button(new Rect(0f,Screen.height*0.8f,Screen.width*0.45f, Screen.height), string.Empty))
			{
			
				PlayerPrefs.SetInt("Spiegazione",1);
				spiega=false;
				Destroy(Spiegazione);
				
			}
			if (GUI.Button(new Rect(Screen.width*0.55f,Screen.height*0.8f,Screen.width, Screen.height), string.Empty))
			{
				spiega=false;
				Destroy(Spiegazione);
			}
		}
				
			
}

}
