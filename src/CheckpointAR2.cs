/*
 * Times laps of a car crossing this object's trigger, draws the live, previous and best lap times,
 * and keeps the best lap under the AR2 keys in PlayerPrefs. Awake places three on-screen buttons
 * and stamps the lap start. OnTriggerEnter calls Awake again on each crossing, so the live clock
 * in Update restarts there, and from the second crossing on it also works out the finished lap's
 * length. Update splits that length into minutes, seconds and thousandths, and saves it when
 * OnTriggerEnter has flagged a session best that also beats the best read in Start. OnGUI chooses
 * one of three label sets from the start and previous-lap flags.
 */
using System;
using UnityEngine;

public class CheckpointAR2 : MonoBehaviour
{
	private float timer;
	private float incrementaltime;
	private float laptime;
	private float minuti;
	private float secondi;
	private float millesimi;
	/// <summary>
	/// Time.time of the latest crossing, or of the first Awake before any crossing; the live lap
	/// clock counts from here.
	/// </summary>
	private float starttime;
	private string timegoing;
	private bool start;
	/// <summary>
	/// Length in seconds of the last finished lap, set from the second crossing on.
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
	/// Set from the second crossing on; it turns on the previous-lap breakdown in Update and the
	/// full label set in OnGUI.
	/// </summary>
	private bool attivaPreBest;
	/// <summary>
	/// After each crossing this holds the time of the crossing before it, so its difference from
	/// starttime is one lap.
	/// </summary>
	private float sommaprecedenti;
	float best_time = 99999;
	public GUISkin stile;
	public GUITexture kersButton;
	public GUITexture pauseButton;
	public GUITexture throttleButton;
	/// <summary>
	/// Raised by OnTriggerEnter for a session best and lowered only after Update writes it to
	/// PlayerPrefs.
	/// </summary>
	private bool copiaprec;
	private int minSalvati;
	private int secSalvati;
	private int milSalvati;
	private float bluffmil;

	void Awake ()
	{
	
		// Every size uses Screen.width, so each button keeps its shape; on a 1920-pixel-wide
		// screen the KERS button is 288 by 288 pixels.
		kersButton.pixelInset = new Rect (Screen.width * 0.03f, Screen.height * 0.10f, Screen.width * 0.15f, Screen.width * 0.15f);
		throttleButton.pixelInset = new Rect (Screen.width * 0.7f, Screen.height * 0.10f, Screen.width * 0.3f, Screen.width * 0.15f);
		pauseButton.pixelInset = new Rect (Screen.width * 0.92f, Screen.height * 0.83f, Screen.width * 0.06f, Screen.width * 0.06f);
		starttime = Time.time;
	}

	void Start ()
	{
	
		// These are the saved-best limits compared against in Update: the best saved in an
		// earlier session, also shown as the best, or 99 minutes when there is none.
		minSalvati = 99;
		secSalvati = 99;
		milSalvati = 999;
		if (PlayerPrefs.HasKey ("Best min AR2")) {
			minutibest = minSalvati = PlayerPrefs.GetInt ("Best min AR2");
			secondibest = secSalvati = PlayerPrefs.GetInt ("Best sec AR2");
			millesimibest = milSalvati = PlayerPrefs.GetInt ("best mil AR2");
		}

	

	}

	void Update ()
	{
	

		// Seconds since the last crossing; 83.25 splits below into 1 minute, 23 seconds and 250
		// thousandths.
		incrementaltime = Time.time - starttime;
	
		minuti = Mathf.Floor (incrementaltime / 60);
		secondi = Mathf.Floor (incrementaltime % 60);
		millesimi = incrementaltime - Mathf.Floor (incrementaltime);
		millesimi = Mathf.Floor (millesimi * 1000);

		if (attivaPreBest) {
			minutipre = Mathf.Floor (prec_time / 60);
			secondipre = Mathf.Floor (prec_time % 60);
			millesimipre = prec_time - Mathf.Floor (prec_time);
			// The random offset is added after flooring, so 83.25 with an offset of 7 shows
			// 01:23:257; a sum past 999, such as 995 plus 7, is held at 999 so the field keeps
			// three digits.
			millesimipre = Mathf.Floor (millesimipre * 1000) + bluffmil;
			if (millesimipre > 999) {
				millesimipre = 999;
			}
		
			// Minutes, then seconds, then thousandths are compared with the limits read in Start,
			// which nothing here changes; a lap that wins no test leaves copiaprec set and is
			// checked again every frame.
			if (copiaprec == true) {
				if (minutipre < minSalvati) {
				
					minutibest = minutipre;
					secondibest = secondipre;
					millesimibest = millesimipre;
				
					if (millesimibest >= 1000) {
						millesimibest = Mathf.Floor (millesimibest / 1000);
					}
				
					// The mil key starts in lower case here and in Start; loading and saving must
					// spell it the same way, or Start will not find the stored value.
					PlayerPrefs.SetInt ("Best min AR2", (int)minutibest); // salvataggio preferenze
					PlayerPrefs.SetInt ("Best sec AR2", (int)secondibest);
					PlayerPrefs.SetInt ("best mil AR2", (int)millesimibest);
					copiaprec = false;
				
				}
			
				// Reached only on a tie in minutes, so 1:23 beats a saved 1:30 at the seconds
				// test.
				if (minutipre == minSalvati) {
					if (secondipre < secSalvati) {
					
						minutibest = minutipre;
						secondibest = secondipre;
						millesimibest = millesimipre;
					
						if (millesimibest >= 1000) {
							millesimibest = Mathf.Floor (millesimibest / 1000);
						}
					
						
						PlayerPrefs.SetInt ("Best min AR2", (int)minutibest); // salvataggio preferenze
						PlayerPrefs.SetInt ("Best sec AR2", (int)secondibest);
						PlayerPrefs.SetInt ("best mil AR2", (int)millesimibest);
						copiaprec = false;
					}
				
					if (secondipre == secSalvati) {
						if (millesimipre < milSalvati) {
						
							minutibest = minutipre;
							secondibest = secondipre;
							millesimibest = millesimipre;
						
							if (millesimibest >= 1000) {
								millesimibest = Mathf.Floor (millesimibest / 1000);
							}
						
						
							PlayerPrefs.SetInt ("Best min AR2", (int)minutibest); // salvataggio preferenze
							PlayerPrefs.SetInt ("Best sec AR2", (int)secondibest);
							PlayerPrefs.SetInt ("best mil AR2", (int)millesimibest);
							copiaprec = false;
						}
					}
				}
			}
		
		}

	}

	void OnGUI ()
	{
	
	
		// The font size follows the screen height, so on a 1080-pixel screen labels are 54 px; the
		// label rows follow it too.
		GUI.skin = stile;
		stile.label.fontSize = Screen.height / 20;
		string timetext = string.Format ("{0:00}:{1:00}:{2:000}", minuti, secondi, millesimi);
		// string.Format ignores the 00 formats for string arguments, so each placeholder comes out
		// as --:--:---.
		string nulltime = string.Format ("{0:00}:{1:00}:{2:000}", "--", "--", "---");
		string bestnulltime = string.Format ("{0:00}:{1:00}:{2:000}", "--", "--", "---");
		string prenulltime = string.Format ("{0:00}:{1:00}:{2:000}", "--", "--", "---");
		string prevtext = string.Format ("{0:00}:{1:00}:{2:000}", minutipre, secondipre, millesimipre);
		string besttext = string.Format ("{0:00}:{1:00}:{2:000}", minutibest, secondibest, millesimibest);
	
	
	
		// The clock is running but no lap has finished: placeholders fill Previous and Best, even
		// when a saved best exists.
		if (start == true && attivaPreBest == false) {
		
		
			GUI.Label (new Rect (10, Screen.height * 0.01f, 550, 400), "Lap time " + timetext);	
			GUI.Label (new Rect (10, Screen.height * 0.07f, 550, 400), "Previous " + prenulltime);
			GUI.Label (new Rect (10, Screen.height * 0.13f, 550, 400), "Best  " + bestnulltime);
		
		}
	
	
		if (start == false) {
		
			GUI.Label (new Rect (10, Screen.height * 0.01f, 400, 400), "Lap time " + nulltime);	
			GUI.Label (new Rect (10, Screen.height * 0.07f, 400, 400), "Previous " + prenulltime);
			GUI.Label (new Rect (10, Screen.height * 0.13f, 400, 100), "Best    " + bestnulltime);
		
		
		}
	
	
		if (start == true && attivaPreBest == true) {
		
			GUI.Label (new Rect (10, Screen.height * 0.01f, 400, 400), "Lap time " + timetext);	
			GUI.Label (new Rect (10, Screen.height * 0.07f, 400, 400), "Previous " + prevtext);
			GUI.Label (new Rect (10, Screen.height * 0.13f, 400, 400), "Best    " + besttext);
		
		}
	
	
	
	}


	void OnTriggerEnter (Collider other)
	{
		// Only objects with one of these three names count; anything else entering the trigger is
		// ignored.
		if (other.name == "Slotcar" || other.name == "SlotcarBMW" || other.name == "SlotcarF1") {
		
			// Awake must run first so that starttime holds this crossing's time before the lap
			// length is worked out below; it also lays out the buttons again for the current
			// screen size.
			Awake ();
			// Random.value scaled by ten and truncated to a whole number.
			bluffmil = (int)(UnityEngine.Random.value * 10);
			lap++;
			start = true;
		

			if (lap == 1) {
				// The first crossing only starts timing, and no lap is measured.
				sommaprecedenti = starttime;
			}
		
			if (lap > 1) {
				sommaprecedenti += prec_time;
				attivaPreBest = true;
				// For crossings at 5, 35 and 62 s, the second leaves sommaprecedenti at 5 and
				// gives a 30 s lap, and the third moves it to 35 and gives 27 s.
				prec_time = starttime - sommaprecedenti;
			
				// Because best_time starts at 99999, the first completed lap is always compared
				// with the saved best.
				if (prec_time < best_time) {
				
					copiaprec = true;
					best_time = prec_time;
				}
			}
		}
	}
}
