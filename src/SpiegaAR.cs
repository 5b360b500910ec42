/*
 * Shows an explanation image across the whole screen on first launch, until one of the two bottom
 * buttons is pressed. The left button also stores "Spiegazione", so Start destroys the object on
 * every later load.
 */
using UnityEngine;

public class SpiegaAR : MonoBehaviour {

	public GUITexture spiegazione;
	bool spiega;
	// Use this for initialization
	void Start () {
		if(!PlayerPrefs.HasKey("Spiegazione")){
			spiega=true;
		}else{
			Destroy(this.gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI(){
		if(spiega){
			spiegazione.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		}

		// Left lower area: saves the flag, then removes the screen.
		if(GUI.Button(new Rect(0,Screen.height*0.7f,Screen.width*0.45f,Screen.height),string.Empty)){
			PlayerPrefs.SetInt("Spiegazione",1);
			Destroy(this.gameObject);
		}
		if(GUI.Button(new Rect(Screen.width*0.55f,Screen.height*0.7f,Screen.width,Screen.height),string.Empty)){
			Destroy(this.gameObject);
		}
	}
	

	
}
