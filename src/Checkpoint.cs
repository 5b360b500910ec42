/*
 * Times laps for a car crossing this trigger, shows the running, previous and best lap times, and
 * saves a new best to PlayerPrefs. Each crossing restarts the clock by calling Awake, and from the
 * second crossing on, OnTriggerEnter works out the lap just finished. Update splits the times into
 * minutes, seconds and thousandths. When a lap beats this session's best, Update compares it with
 * the best loaded in Start and stores it if lower. OnGUI chooses one of three displays from the
 * start and attivaPreBest flags.
 */
using UnityEngine;

public class Checkpoint : MonoBehaviour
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
	private float best_time=99999;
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
	/// Time of the previous crossing, advanced by each finished lap.
	/// </summary>
	private float sommaprecedenti;
	public GUISkin stile;
	/// <summary>
	/// Raised by OnTriggerEnter when a lap beats this session's best, then handled once by Update.
	/// </summary>
	private bool copiaprec;
	private int minSalvati;
	private int secSalvati;
	private int milSalvati;
	private float bluffmil;
	public GameObject AudioObject;

	//Awake viene chiamata prima dello start causando un problema di inizializzazione
	//allacciata allo start delle autocar
	void Awake ()
	{
		starttime = Time.time;

	}


	// Use this for initialization
	void Start ()
	{
		// Removes the scene object named Musica when the race scene starts.
		AudioObject = GameObject.Find ("Musica");
		Object.Destroy (AudioObject);

		// The best saved in an earlier session, shown as the best; without one, sentinels larger
		// than any real lap, so the first completed lap always beats them.
		minSalvati = 99;
		secSalvati = 99;
		milSalvati = 999;
		if (PlayerPrefs.HasKey ("Best min")) {
			minutibest = minSalvati = PlayerPrefs.GetInt ("Best min");
			secondibest = secSalvati = PlayerPrefs.GetInt ("Best sec");
			millesimibest = milSalvati = PlayerPrefs.GetInt ("best mil");
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		incrementaltime = Time.time - starttime;
		
		// Splits elapsed seconds for display: 75.25 s gives 1 minute, 15 seconds and 250
		// thousandths.
		minuti = Mathf.Floor (incrementaltime / 60);
		secondi = Mathf.Floor (incrementaltime % 60);
		millesimi = (incrementaltime - Mathf.Floor(incrementaltime));
		millesimi = Mathf.Floor (millesimi * 1000);
		if (attivaPreBest) {
				minutipre = Mathf.Floor (prec_time / 60);
				secondipre = Mathf.Floor ((prec_time) % 60);
				millesimipre = (prec_time - Mathf.Floor(prec_time));
				// bluffmil adds 0 to 9 to the thousandths, kept within the second.
				millesimipre = Mathf.Floor(millesimipre*1000)+bluffmil ;
				if (millesimipre > 999) {
					millesimipre = 999;
				}
				if (copiaprec) {
					// Minutes are compared first, seconds on equal minutes, and thousandths on
					// equal seconds, against the values loaded in Start. Those loaded values are
					// not updated here, so only best_time in OnTriggerEnter keeps a slower lap of
					// this session from being saved.
					if (minutipre < minSalvati) {
						minutibest = minutipre;
						secondibest = secondipre;
						millesimibest = millesimipre;
						PlayerPrefs.SetInt ("Best min", (int)minutibest);
						PlayerPrefs.SetInt ("Best sec", (int)secondibest);
						PlayerPrefs.SetInt ("best mil", (int)millesimibest);
						copiaprec = false;
							}
					if (minutipre == minSalvati) {
						if (secondipre < secSalvati) {
							minutibest = minutipre;
							secondibest = secondipre;
							millesimibest = millesimipre;
							PlayerPrefs.SetInt ("Best min", (int)minutibest);
							PlayerPrefs.SetInt ("Best sec", (int)secondibest);
							PlayerPrefs.SetInt ("best mil", (int)millesimibest);
							copiaprec = false;
						}
							
						if (secondipre == secSalvati && millesimipre < milSalvati) {
							minutibest = minutipre;
							secondibest = secondipre;
							millesimibest = millesimipre;
							PlayerPrefs.SetInt ("Best min", (int)minutibest);
							PlayerPrefs.SetInt ("Best sec", (int)secondibest);
							PlayerPrefs.SetInt ("best mil", (int)millesimibest);
							copiaprec = false;
						} 

					}
					// Cleared even when the saved best was not beaten, so each qualifying lap is
					// checked once.
					copiaprec=false;
				}
		}

	}

	void OnGUI ()
	{


		GUI.skin = stile;



		stile.label.fontSize = Screen.height / 20;

		string time = string.Format ("{0:00}:{1:00}:{2:000}", minuti, secondi, millesimi);
		// String arguments ignore the numeric format, so these print as the literal placeholder
		// --:--:---.
		string bestTime = string.Format ("{0:00}:{1:00}:{2:000}", "--", "--", "---");
		string tempoVuoto = string.Format ("{0:00}:{1:00}:{2:000}", "--", "--", "---");
		string PlusMeno = string.Format ("{0:00}:{1:00}:{2:000}", "--", "--", "---");
		string Previous = string.Format ("{0:00}:{1:00}:{2:000}", minutipre, secondipre, millesimipre);
		string BestS = string.Format ("{0:00}:{1:00}:{2:000}", minutibest, secondibest, millesimibest);
		// Before the first crossing only placeholders show. During the first lap the running time
		// appears. From the second crossing, the previous and best times are filled in too.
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
		if (other.name == "Slotcar" || other.name == "SlotcarBMW" || other.name == "SlotcarF1" || other.name == "Slotcar500") {
						// Re-running Awake restarts the clock at this crossing.
						Awake ();
						bluffmil=(int)(Random.value*10);
						lap ++;
						start = true;
						// The first crossing only starts timing; no lap is complete yet.
						if (lap == 1) {
								sommaprecedenti = starttime;

						}
						if (lap > 1) {
								// Crossings at 5, 65 and 120 s: on the second, the sum stays 5 and
								// the lap is 60; on the third, the sum becomes 65 and the lap is
								// 55.
								sommaprecedenti = sommaprecedenti + prec_time;
								attivaPreBest = true;
								prec_time = (starttime - sommaprecedenti);
								// best_time starts at 99999, so the first completed lap is always
								// compared with the saved best.
								if (prec_time < best_time) {
										copiaprec = true;
										best_time = prec_time;
								}
						}
				}
	}
}
