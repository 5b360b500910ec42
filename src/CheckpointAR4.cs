/*
 * Keeps a lap timer driven by car crossings through this trigger and records the best lap under
 * the AR4 keys in PlayerPrefs. Awake positions the button textures and marks the lap start; every
 * accepted crossing calls it again, restarting the live clock. The second and later crossings turn
 * the gap since the previous crossing into a lap time and flag a session best. Update converts
 * that lap into minutes, seconds and thousandths and saves it when it also beats the best read in
 * Start. OnGUI draws labels from those fields.
 */
using UnityEngine;
using System;

public class CheckpointAR4 : MonoBehaviour {

	private float timer;
	private float incrementaltime;
	private float laptime;
	private float minuti;
	private float secondi;
	private float millesimi;
	/// <summary>
	/// When the current lap began, as Time.time.
	/// </summary>
	private float starttime;
	private string timegoing;
	private bool start;
	/// <summary>
	/// Seconds taken by the last completed lap.
	/// </summary>
	private float prec_time;
	private int lap;
	private float minutipre;
	private float secondipre;
	private float millesimipre;
	private string previous;
	private float minutibest;
	private float secondibest;
	private float millesimibest;
	/// <summary>
	/// Becomes true at the second crossing and stays true.
	/// </summary>
	private bool attivaPreBest;
	/// <summary>
	/// Holds the time of the crossing before the latest one.
	/// </summary>
	private float sommaprecedenti;
	/// <summary>
	/// Session best in seconds; a lap below it raises copiaprec.
	/// </summary>
	float best_time =99999;
	
	public GUISkin stile;
	public GUITexture kersButton;
	public GUITexture pauseButton;
	public GUITexture throttleButton;
	/// <summary>
	/// Signals Update that a session best waits to be compared with the saved one.
	/// </summary>
	private bool copiaprec;
	private int minSalvati;
	private int secSalvati;
	private int milSalvati;
	/// <summary>
	/// Random whole thousandths added to the previous-lap display.
	/// </summary>
	private float bluffmil;
	
	void Awake() {
		
		// All sizes come from Screen.width and all heights from Screen.height, so the layout
		// scales with the device.
		kersButton.pixelInset = new Rect(Screen.width*0.03f,Screen.height*0.10f,Screen.width*0.15f,Screen.width*0.15f);
		throttleButton.pixelInset = new Rect(Screen.width*0.7f,Screen.height*0.10f,Screen.width*0.3f,Screen.width*0.15f); 
		pauseButton.pixelInset = new Rect(Screen.width*0.92f,Screen.height*0.83f,Screen.width*0.06f,Screen.width*0.06f); 
		
		
		starttime=Time.time;	
	}
	
	/// <summary>
	/// Comparison limits for a saved best: the best saved in an earlier session, also shown as
	/// the best, or 99 minutes when there is none.
	/// </summary>
	void Start () {
		
		minSalvati= 99;
		secSalvati= 99;
		milSalvati= 999;
		if(PlayerPrefs.HasKey("Best min AR4")) {
			minutibest=minSalvati=PlayerPrefs.GetInt("Best min AR4");
			secondibest=secSalvati=PlayerPrefs.GetInt("Best sec AR4");
			millesimibest=milSalvati=PlayerPrefs.GetInt("best mil AR4");
		}
		
		
		
	}
	
	void Update() {
		
		
		
		// Elapsed seconds of the lap under way; 61.75 gives 1 minute, 1 second and 750
		// thousandths.
		incrementaltime=Time.time-starttime;	
		
		minuti=Mathf.Floor(incrementaltime/60);
		secondi=Mathf.Floor(incrementaltime%60);
		millesimi=incrementaltime-Mathf.Floor(incrementaltime );
		millesimi=Mathf.Floor(millesimi*1000);
		
		if(attivaPreBest==true) {
			minutipre=Mathf.Floor(prec_time/60);
			secondipre=Mathf.Floor(prec_time%60);
			millesimipre=prec_time-Mathf.Floor(prec_time );
			// A floored 250 plus an offset of 4 gives 254, and any sum above 999 is capped at 999.
			millesimipre=Mathf.Floor(millesimipre*1000) + bluffmil;
			if(millesimipre>999) {
				millesimipre=999;
			}
			
			
			// Minutes, seconds and thousandths are tested in that order against the values loaded
			// in Start, and the flag stays raised until one test wins.
			if(copiaprec==true) {
				if(minutipre<minSalvati) {
					
					minutibest=minutipre;
					secondibest=secondipre;
					millesimibest=millesimipre;
					
					
					// The mil key is lower case in both save and load, and the two must match.
					PlayerPrefs.SetInt("Best min AR4",(int)minutibest); // salvataggio preferenze
					PlayerPrefs.SetInt("Best sec AR4",(int)secondibest);
				    PlayerPrefs.SetInt("best mil AR4",(int)millesimibest);
				    copiaprec=false;
					
				} 
				
				// Ties in minutes are settled by seconds.
				if(minutipre==minSalvati) {
					if(secondipre<secSalvati) {
						
						minutibest=minutipre;
						secondibest=secondipre;
						millesimibest=millesimipre;
						
						
						PlayerPrefs.SetInt("Best min AR4",(int)minutibest); // salvataggio preferenze
				    	PlayerPrefs.SetInt("Best sec AR4",(int)secondibest);
				    	PlayerPrefs.SetInt("best mil AR4",(int)millesimibest);
				    	copiaprec=false;						
					
					}
				
					// Ties in minutes and seconds are settled by thousandths.
					if(secondipre==secSalvati) {
						if(millesimipre<milSalvati) {
						
						   minutibest=minutipre;
						   secondibest=secondipre;
						   millesimibest=millesimipre;
						
						
						
						PlayerPrefs.SetInt("Best min AR4",(int)minutibest); // salvataggio preferenze
				    	PlayerPrefs.SetInt("Best sec AR4",(int)secondibest);
						PlayerPrefs.SetInt("best mil AR4",(int)millesimibest);
						copiaprec=false;
						}
					}
				}
			}
			
		}
		
		
	}
	
	void OnGUI() {
		
		
		GUI.skin=stile;
		// Label height tracks screen height, a twentieth of it.
		stile.label.fontSize=Screen.height/20;
		string timetext = string.Format("{0:00}:{1:00}:{2:000}", minuti, secondi,millesimi);
		 // Format codes do not apply to strings, so this reads --:--:---.
		 string nulltime = string.Format("{0:00}:{1:00}:{2:000}", "--","--","---");
		 string bestnulltime = string.Format("{0:00}:{1:00}:{2:000}", "--","--","---");
		string prenulltime = string.Format("{0:00}:{1:00}:{2:000}", "--","--","---");
		string prevtext = string.Format("{0:00}:{1:00}:{2:000}",minutipre,secondipre,millesimipre);
		string besttext = string.Format("{0:00}:{1:00}:{2:000}",minutibest,secondibest,millesimibest);
		
		
		
		// Running without a finished lap: previous and best rows stay as placeholders.
		if(start == true && attivaPreBest==false) {
			
			
			GUI.Label(new Rect(Screen.width*0.02f,Screen.height*0.01f,551,401),"Lap time " + timetext );	
			GUI.Label(new Rect(Screen.width*0.02f,Screen.height*0.07f,551,401),"Previous " + prenulltime );
			GUI.Label(new Rect(Screen.width*0.02f,Screen.height*0.13f,551,401),"Best  " + bestnulltime);
			
		}
		
		
		// Before the first crossing no time is shown.
		if(start == false) {
			
			GUI.Label(new Rect(Screen.width*0.02f,Screen.height*0.01f,551,401),"Lap time " + nulltime);	
			GUI.Label(new Rect(Screen.width*0.02f,Screen.height*0.07f,551,401),"Previous " + prenulltime);
			GUI.Label(new Rect(Screen.width*0.02f,Screen.height*0.13f,551,401),"Best  " + bestnulltime);
			
			
		}
		
		
		// With a finished lap, all three rows carry values.
		if(start == true && attivaPreBest==true) {
			
			GUI.Label(new Rect(Screen.width*0.02f,Screen.height*0.01f,551,401),"Lap time " + timetext );	
			GUI.Label(new Rect(Screen.width*0.02f,Screen.height*0.07f,551,401),"Previous " + prevtext );
			GUI.Label(new Rect(Screen.width*0.02f,Screen.height*0.13f,551,401),"Best  " + besttext);
			
		}
		
		
		
	}
	
	
	void OnTriggerEnter(Collider other) 
	{
		// Only the three named cars trigger a lap.
		if(other.name == "Slotcar" || other.name == "SlotcarBMW" || other.name == "SlotcarF1") {
			
			// Awake resets starttime to now, and the lap calculation below needs that.
			Awake();		
			bluffmil = (int)(UnityEngine.Random.value*10);
			lap++;		
			start=true;	
			

		
		// The first crossing starts timing without measuring a lap.
		if(lap==1) {
			sommaprecedenti = starttime;
		}
		
		if(lap>1) {
			sommaprecedenti+=prec_time;
			attivaPreBest= true;
			// Crossings at 3, 40 and 75 s give laps of 37 and 35 s, as sommaprecedenti follows the
			// earlier crossing.
			prec_time = starttime-sommaprecedenti;
			
			// With the 99999 start value, the first completed lap is always compared with the
			// saved best.
			if(prec_time < best_time) {
				
				copiaprec=true;
				best_time=prec_time;
			}
		}	
	}
}
}
