/*
 * Measures laps between passes of a named car through this trigger, shows them as
 * minute:second:thousandth labels, and stores the best lap under the AR3 keys in PlayerPrefs. Each
 * accepted crossing reruns Awake, which restarts the live clock that Update reads. From the second
 * crossing on, OnTriggerEnter records the lap just finished and flags it when it is the fastest
 * this session. Update then breaks that lap down for display and, when it also beats the best
 * loaded in Start, saves it and clears the flag. OnGUI reads the same fields to decide which
 * labels to draw.
 */
using UnityEngine;

public class CheckpointAR3 : MonoBehaviour {

	private float timer;
	private float incrementaltime;
	private float laptime;
	private float minuti;
	private float secondi;
	private float millesimi;
	/// <summary>
	/// Time.time of the most recent crossing, reset each time Awake runs.
	/// </summary>
	private float starttime;
	private string timegoing;
	private bool start;
	/// <summary>
	/// The lap just completed, in seconds.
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
	private bool attivaPreBest;
	/// <summary>
	/// Tracks the previous crossing's time: it starts at the first crossing and grows by each lap.
	/// </summary>
	private float sommaprecedenti;
	/// <summary>
	/// Fastest lap of this session, kept apart from the saved best.
	/// </summary>
	float best_time =99999;
	/// <summary>
	/// Thousandths added to the displayed previous lap; a new value is drawn at each crossing.
	/// </summary>
	private float bluffmil;
	
	public GUISkin stile;
	public GUITexture kersButton;
	public GUITexture pauseButton;
	public GUITexture throttleButton;
	/// <summary>
	/// Set for a new session best and cleared once Update has saved it.
	/// </summary>
	private bool copiaprec;
	private int minSalvati;
	private int secSalvati;
	private int milSalvati;
	
	void Awake() {
		
		// The insets follow the screen size, with widths and heights both taken from Screen.width
		// so the buttons stay square-proportioned.
		kersButton.pixelInset = new Rect(Screen.width*0.03f,Screen.height*0.10f,Screen.width*0.15f,Screen.width*0.15f);
		throttleButton.pixelInset = new Rect(Screen.width*0.7f,Screen.height*0.10f,Screen.width*0.3f,Screen.width*0.15f); 
		pauseButton.pixelInset = new Rect(Screen.width*0.92f,Screen.height*0.83f,Screen.width*0.06f,Screen.width*0.06f); 
		
		
		starttime=Time.time;	
	}
	
	/// <summary>
	/// Start runs after Awake. The limits are the best saved in an earlier session, also shown as
	/// the best, or 99 minutes when there is none.
	/// </summary>
	void Start () {
		
		minSalvati= 99;
		secSalvati= 99;
		milSalvati= 999;
		if(PlayerPrefs.HasKey("Best min AR3")) {
			minutibest=minSalvati=PlayerPrefs.GetInt("Best min AR3");
			secondibest=secSalvati=PlayerPrefs.GetInt("Best sec AR3");
			millesimibest=milSalvati=PlayerPrefs.GetInt("best mil AR3");
		}
		
		
		
	}
	
	void Update() {
		
		
		
		// The live lap time; for 125.5 s the lines below give 2, 5 and 500.
		incrementaltime=Time.time-starttime;	
		
		minuti=Mathf.Floor(incrementaltime/60);
		secondi=Mathf.Floor(incrementaltime%60);
		millesimi=incrementaltime-Mathf.Floor(incrementaltime );
		millesimi=Mathf.Floor(millesimi*1000);

		if(attivaPreBest==true) {
			minutipre=Mathf.Floor(prec_time/60);
			secondipre=Mathf.Floor(prec_time%60);
			millesimipre=prec_time-Mathf.Floor(prec_time );
			// Adding the offset after flooring keeps it whole; values above 999 are clamped so the
			// display never needs a fourth digit.
			millesimipre=Mathf.Floor(millesimipre*1000)+bluffmil;
			if(millesimipre>999) {
				millesimipre=999;
			}
			
			
			// The tests run from minutes down to thousandths against the values from Start, and a
			// lap that passes none keeps the flag raised for the next frames.
			if(copiaprec==true) {
				if(minutipre<minSalvati) {
					
					minutibest=minutipre;
					secondibest=secondipre;
					millesimibest=millesimipre;
					
					if(millesimibest>=1000){
						millesimibest=Mathf.Floor(millesimibest/1000);
					}
					
					// Keys must match those in Start exactly, including the lower-case mil key.
					PlayerPrefs.SetInt("Best min AR3",(int)minutibest); // salvataggio preferenze
					PlayerPrefs.SetInt("Best sec AR3",(int)secondibest);
				    PlayerPrefs.SetInt("best mil AR3",(int)millesimibest);
				    copiaprec=false;
					
				} 
				
				// On equal minutes the seconds decide.
				if(minutipre==minSalvati) {
					if(secondipre<secSalvati) {
						
						minutibest=minutipre;
						secondibest=secondipre;
						millesimibest=millesimipre;
						
						if(millesimibest>=1000){
							millesimibest=Mathf.Floor(millesimibest/1000);
						}
						
						PlayerPrefs.SetInt("Best min AR3",(int)minutibest); // salvataggio preferenze
						PlayerPrefs.SetInt("Best sec AR3",(int)secondibest);
				    	PlayerPrefs.SetInt("best mil AR3",(int)millesimibest);
				    	copiaprec=false;						
					
					}
				
					// On equal minutes and seconds the thousandths decide.
					if(secondipre==secSalvati) {
						if(millesimipre<milSalvati) {
						
						   minutibest=minutipre;
						   secondibest=secondipre;
						   millesimibest=millesimipre;
						
						if(millesimibest>=1000){
							millesimibest=Mathf.Floor(millesimibest/1000);
						}
						
						
						PlayerPrefs.SetInt("Best min AR3",(int)minutibest); // salvataggio preferenze
				    	PlayerPrefs.SetInt("Best sec AR3",(int)secondibest);
						PlayerPrefs.SetInt("best mil AR3",(int)millesimibest);
						copiaprec=false;
						}
					}
				}
			}
			
		}
		
		
	}
	
	void OnGUI() {
		
		
		GUI.skin=stile;
		// The font height is a twentieth of the screen height, so on a 720-pixel screen labels are
		// 36 px.
		stile.label.fontSize=Screen.height/20;
		string timetext = string.Format("{0:00}:{1:00}:{2:000}", minuti, secondi,millesimi);
		 // String arguments skip the numeric formats, giving --:--:--- as the placeholder.
		 string nulltime = string.Format("{0:00}:{1:00}:{2:000}", "--","--","---");
		 string bestnulltime = string.Format("{0:00}:{1:00}:{2:000}", "--","--","---");
		string prenulltime = string.Format("{0:00}:{1:00}:{2:000}", "--","--","---");
		string prevtext = string.Format("{0:00}:{1:00}:{2:000}",minutipre,secondipre,millesimipre);
		string besttext = string.Format("{0:00}:{1:00}:{2:000}",minutibest,secondibest,millesimibest);
		
		
		
		// Timing has begun but no lap has finished, so only the live clock shows a value.
		if(start == true && attivaPreBest==false) {
			
			
			GUI.Label(new Rect(Screen.width*0.02f,Screen.height*0.01f,551,401),"Lap time " + timetext );	
			GUI.Label(new Rect(Screen.width*0.02f,Screen.height*0.07f,551,401),"Previous " + prenulltime );
			GUI.Label(new Rect(Screen.width*0.02f,Screen.height*0.13f,551,401),"Best  " + bestnulltime);
			
		}
		
		
		// Nothing has crossed yet, so all three rows show placeholders.
		if(start == false) {
			
			GUI.Label(new Rect(Screen.width*0.02f,Screen.height*0.01f,551,401),"Lap time " + nulltime);	
			GUI.Label(new Rect(Screen.width*0.02f,Screen.height*0.07f,551,401),"Previous " + prenulltime);
			GUI.Label(new Rect(Screen.width*0.02f,Screen.height*0.13f,551,401),"Best  " + bestnulltime);
			
			
		}
		
		
		// At least one lap has finished, so the previous lap and best values are shown.
		if(start == true && attivaPreBest==true) {
			
			GUI.Label(new Rect(Screen.width*0.02f,Screen.height*0.01f,551,401),"Lap time " + timetext );	
			GUI.Label(new Rect(Screen.width*0.02f,Screen.height*0.07f,551,401),"Previous " + prevtext );
			GUI.Label(new Rect(Screen.width*0.02f,Screen.height*0.13f,551,401),"Best  " + besttext);
			
		}
		
		
		
	}
	
	
	void OnTriggerEnter(Collider other) 
	{
		// The name check filters out any collider that is not one of the three cars.
		if(other.name == "Slotcar" || other.name == "SlotcarBMW" || other.name == "SlotcarF1") {
			
			// Calling Awake first makes starttime this crossing's time, which the lap sum below
			// depends on.
			Awake();		
			bluffmil = (int)(UnityEngine.Random.value*10);
			lap++;		
			start=true;	
			

		
		// The first pass only starts the clock.
		if(lap==1) {
			sommaprecedenti = starttime;
		}
		
		if(lap>1) {
			sommaprecedenti+=prec_time;
			attivaPreBest= true;
			// For crossings at 10, 50 and 88 s, lap two gives 40 s and lap three gives 38 s,
			// because sommaprecedenti moves from 10 to 50.
			prec_time = starttime-sommaprecedenti;
			
			// With the 99999 starting value, the first finished lap is always compared with the
			// saved best.
			if(prec_time < best_time) {
				
				copiaprec=true;
				best_time=prec_time;
			}
		}	
	}
}
}
