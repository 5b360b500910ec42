/*
 * Times laps on an AR track for a car crossing this trigger, shows the running, previous and best
 * times, and saves a new best under the AR keys that the car-selection screen checks. Each
 * crossing calls Awake, which restarts the clock and lays out the KERS, throttle and pause buttons
 * from the current screen size. From the second crossing on, OnTriggerEnter computes the finished
 * lap. Update splits times into minutes, seconds and thousandths. When a lap beats the session
 * best, Update compares it with the best loaded in Start and saves it if lower. OnGUI picks one of
 * three displays from the start and attivaPreBest flags.
 */
using UnityEngine;

public class CheckpointAR : MonoBehaviour
{
	
	private float timer;
	private float incrementaltime;
	private float laptime;
	private float minuti;
	private float secondi;
	private float millesimi;
	private float starttime;
	private string timegoing;
	private bool start;
	private float best_time = 99999;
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
	private float sommaprecedenti;
	public GUISkin stile;
	/// <summary>
	/// Positioned and sized by Awake from the screen size; on a 1280x720 screen the KERS button is
	/// 192 px square.
	/// </summary>
	public GUITexture kersButton;


	public GUITexture pauseButton;
	public GUITexture throttleButton;
	private bool copiaprec;
	private int minSalvati;
	private int secSalvati;
	private int milSalvati;
	private float bluffmil;

	//Awake viene chiamata prima dello start causando un problema di inizializzazione
	//allacciata allo start delle autocar
	void Awake ()
	{
		// Button heights come from screen width, so the square buttons stay square on any aspect
		// ratio. Because Awake re-runs at every crossing, a changed screen size is picked up at
		// the next crossing.
		kersButton.pixelInset = new Rect (Screen.width * 0.03f, Screen.height * 0.1f, Screen.width * 0.15f, Screen.width * 0.15f);
		throttleButton.pixelInset = new Rect (Screen.width * 0.7f, Screen.height * 0.1f, Screen.width * 0.3f, Screen.width * 0.15f);
		pauseButton.pixelInset= new Rect (Screen.width * 0.92f, Screen.height * 0.83f, Screen.width * 0.06f, Screen.width *0.06f);

	starttime = Time.time;

	}
	
	
	// Use this for initialization
	void Start ()
	{
		// The best saved in an earlier session, shown as the best; without one, sentinels that
		// make the first completed lap always win the comparison below.
		minSalvati = 99;
		secSalvati = 99;
		milSalvati = 999;
		if (PlayerPrefs.HasKey ("Best min AR")) {
			minutibest = minSalvati = PlayerPrefs.GetInt ("Best min AR");
			secondibest = secSalvati = PlayerPrefs.GetInt ("Best sec AR");
			millesimibest = milSalvati = PlayerPrefs.GetInt ("best mil AR");
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Splits elapsed seconds for display: 125.5 s gives 02:05:500.
		incrementaltime = Time.time - starttime;
		
		minuti = Mathf.Floor (incrementaltime / 60);
		secondi = Mathf.Floor (incrementaltime % 60);
		millesimi = (incrementaltime - Mathf.Floor(incrementaltime));
		millesimi = Mathf.Floor (millesimi * 1000);
		if (attivaPreBest) {
			minutipre = Mathf.Floor (prec_time / 60);
			secondipre = Mathf.Floor ((prec_time) % 60);
			millesimipre = (prec_time - Mathf.Floor(prec_time));
			// bluffmil adds 0 to 9, kept within the second.
			millesimipre = Mathf.Floor(millesimipre*1000)+bluffmil ;
			if (millesimipre > 999) {
				millesimipre = 999;
			}
			if (copiaprec) {
				// Checked against the best loaded in Start: minutes first, then seconds on equal
				// minutes, then thousandths on equal seconds. With no saved best, the 99-minute
				// starting value loses to any real lap, so this first branch saves it. Each branch
				// writes all three parts together.
				if (minutipre < minSalvati) {
					minutibest = minutipre;
					secondibest = secondipre;
					millesimibest = millesimipre;
					if(millesimibest>=1000){
						millesimibest= Mathf.Floor(millesimibest/1000);
					}
					PlayerPrefs.SetInt ("Best min AR", (int)minutibest);
					PlayerPrefs.SetInt ("Best sec AR", (int)secondibest);
					PlayerPrefs.SetInt ("best mil AR", (int)millesimibest);
					copiaprec = false;
				}
				if (minutipre == minSalvati) {
					if (secondipre < secSalvati) {
						minutibest = minutipre;
						secondibest = secondipre;
						millesimibest = millesimipre;
						if(millesimibest>=1000){
							millesimibest= Mathf.Floor(millesimibest/1000);
						}
						PlayerPrefs.SetInt ("Best min AR", (int)minutibest);
						PlayerPrefs.SetInt ("Best sec AR", (int)secondibest);
						PlayerPrefs.SetInt ("best mil AR", (int)millesimibest);
						copiaprec = false;
					}
					
					if (secondipre == secSalvati && millesimipre < milSalvati) {
						minutibest = minutipre;
						secondibest = secondipre;
						millesimibest = millesimipre;
						if(millesimibest>=1000){
							millesimibest= Mathf.Floor(millesimibest/1000);
						}
						PlayerPrefs.SetInt ("Best min AR", (int)minutibest);
						PlayerPrefs.SetInt ("Best sec AR", (int)secondibest);
						PlayerPrefs.SetInt ("best mil AR", (int)millesimibest);
						copiaprec = false;
					} 
					
				}
				
			}

		}





		
	}
	
	void OnGUI ()
	{
		
		
		GUI.skin = stile;



		stile.label.fontSize = Screen.height / 20;

		string time = string.Format ("{0:00}:{1:00}:{2:000}", minuti, secondi, millesimi);
		string bestTime = string.Format ("{0:00}:{1:00}:{2:000}", "--", "--", "---");
		string tempoVuoto = string.Format ("{0:00}:{1:00}:{2:000}", "--", "--", "---");
		string PlusMeno = string.Format ("{0:00}:{1:00}:{2:000}", "--", "--", "---");
		// Filled only after attivaPreBest is set at the second crossing; before that, OnGUI shows
		// placeholders.
		string Previous = string.Format ("{0:00}:{1:00}:{2:000}", minutipre, secondipre, millesimipre);
		string BestS = string.Format ("{0:00}:{1:00}:{2:000}", minutibest, secondibest, millesimibest);
		if (start && !attivaPreBest) {
			GUI.Label (new Rect (Screen.width * 0.02f, Screen.height * 0.01f, 551, 401), "Lap time " + time);
			GUI.Label (new Rect (Screen.width * 0.02f, Screen.height * 0.07f, 551, 401), "Previous " + PlusMeno);
			GUI.Label (new Rect (Screen.width * 0.02f, Screen.height * 0.13f, 551, 401), "Best  " + tempoVuoto);
		}
		if (!start) {
			GUI.Label (new Rect (Screen.width * 0.02f, Screen.height * 0.01f, 551, 401), "Lap time " + bestTime);
			GUI.Label (new Rect (Screen.width * 0.02f, Screen.height * 0.07f, 551, 401), "Previous " + PlusMeno);
			GUI.Label (new Rect (Screen.width * 0.02f, Screen.height * 0.13f, 551, 401), "Best  " + tempoVuoto);
		}
		if (start && attivaPreBest) {
			GUI.Label (new Rect (Screen.width * 0.02f, Screen.height * 0.01f, 551, 401), "Lap time " + time);
			GUI.Label (new Rect (Screen.width * 0.02f, Screen.height * 0.07f, 551, 401), "Previous " + Previous);
			GUI.Label (new Rect (Screen.width * 0.02f, Screen.height * 0.13f, 551, 401), "Best  " + BestS);
		}






	}
	
	void OnTriggerEnter (Collider other)
	{
		// Only these three object names count as a crossing on AR tracks.
		if (other.name == "Slotcar" || other.name == "SlotcarBMW" || other.name == "SlotcarF1") {
			Awake ();
			bluffmil=(int)(Random.value*10);
			lap ++;
			start = true;
			if (lap == 1) {
				// Holds the time of the previous crossing: set here, then advanced by each
				// finished lap. Crossings at 10, 70 and 130 s give laps of 60 and 60.
				sommaprecedenti = starttime;
				
			}
			if (lap > 1) {
				sommaprecedenti = sommaprecedenti + prec_time;
				attivaPreBest = true;
				// Finished lap time is the current crossing minus the previous one. With best_time
				// starting at 99999, the first finished lap always becomes a best candidate.
				prec_time = (starttime - sommaprecedenti);
				if (prec_time < best_time) {
					copiaprec = true;
					best_time = prec_time;
				}
			}
		}
	}
}
