/*
 * Times laps for the player car. Each entry into this trigger restarts the running lap clock,
 * works out how long the finished lap took, and marks it when it beats the best lap of this
 * session. Update splits the running time and the previous lap into minutes, seconds and
 * milliseconds, and writes a marked lap to PlayerPrefs when it also beats the best saved before.
 * OnGUI shows lap time, previous and best, with dashes until enough laps exist to fill them.
 */
using UnityEngine;

public class CheckpointNight : MonoBehaviour
{
    private float timer = 0;
    private float incrementaltime = 0; //total time calculated live
    private float best_time = 99999;
    private float laptime = 0;
    private float minutiN = 0;
    private float secondiN = 0;
    private float millesimiN = 0;
    /// <summary>
    /// Time of the latest trigger entry. OnTriggerEnter calls Awake again on each entry, so this
    /// moves forward lap by lap.
    /// </summary>
    private float starttime = 0;
    private string timegoing;
    private bool start;
    /// <summary>
    /// Duration of the lap just finished, worked out in OnTriggerEnter from the entry times.
    /// </summary>
    private float prec_time = 0;
    private int lap = 0;
    private float minutiNpre = 0;
    private float secondiNpre = 0;
    private float millesimiNpre = 0;
    private string previous;
    private float minutiNbest;
    private float secondiNbest;
    private float millesimiNbest;
    private bool attivaPreBest;
    /// <summary>
    /// Running sum that turns entry times into lap durations; see the worked example in
    /// OnTriggerEnter.
    /// </summary>
    private float sommaprecedenti;
    public GUISkin stile;
    private bool copiaprec = false;
    private int minSalvatiN = 99;
    private int secSalvatiN = 99;
    private int milSalvatiN = 999;

    private float bluffmil;

    public GameObject AudioObject;

    void Awake()
    //carico quanto tempo è passato dall'apertura della gara
    {
        starttime = Time.time;
    }

    void Start()
    {
        AudioObject = GameObject.Find("Musica");
        Destroy(AudioObject);
        // The best saved in an earlier session is the one to beat, and shows as the best.
        if (PlayerPrefs.HasKey("Best minN"))
        {
            // Each chained assignment copies the saved int into both the shown best and the value
            // used for comparison.
            minutiNbest = minSalvatiN = PlayerPrefs.GetInt("Best minN");
            secondiNbest = secSalvatiN = PlayerPrefs.GetInt("best secN");
            millesimiNbest = milSalvatiN = PlayerPrefs.GetInt("best milN");
        }
    }

    void Update()
    {


        // Elapsed time of the current lap. For example, 75.4321 s gives minutiN 1, secondiN 15 and
        // millesimiN 432.
        incrementaltime = Time.time - starttime;
        //trasformo il tempo in minuti
        minutiN = Mathf.Floor(incrementaltime / 60);
        secondiN = Mathf.Floor(incrementaltime % 60);
        millesimiN = incrementaltime - Mathf.Floor(incrementaltime);
        millesimiN = Mathf.Floor(millesimiN * 1000);

        if (attivaPreBest)
        {
            // The previous lap is split the same way, e.g. 35.25 s gives 0 minutes, 35 seconds and
            // 250 milliseconds before bluffmil is added.
            minutiNpre = Mathf.Floor(prec_time / 60);
            secondiNpre = Mathf.Floor(prec_time % 60);
            millesimiNpre = prec_time - Mathf.Floor(prec_time);
            // bluffmil, a random 0–9, is added to the shown milliseconds of the previous lap,
            // kept within the second.
            millesimiNpre = Mathf.Floor(millesimiNpre * 1000) + bluffmil;
            if (millesimiNpre > 999)
            {
                millesimiNpre = 999;
            }




            // Best is compared field by field against minSalvatiN/secSalvatiN/milSalvatiN, the
            // best saved before or 99/99/999 when there is none, so only a faster lap is written;
            // copiaprec is cleared afterwards so the prefs are written once per new best.
            if (copiaprec)
            //creo il migliortempo
            {
                if (minutiNpre < minSalvatiN)
                {
                    minutiNbest = minutiNpre;
                    secondiNbest = secondiNpre;
                    millesimiNbest = millesimiNpre;
                    PlayerPrefs.SetInt("Best minN",(int) minutiNbest);
                    PlayerPrefs.SetInt("best secN",(int) secondiNbest);
                    PlayerPrefs.SetInt("best milN",(int) millesimiNbest);

                    copiaprec = false;
                }
                if (minutiNpre == minSalvatiN)
                {
                    if (secondiNpre < secSalvatiN)
                    {
                        minutiNbest = minutiNpre;
                        secondiNbest = secondiNpre;
                        millesimiNbest = millesimiNpre;
                        PlayerPrefs.SetInt("Best minN",(int) minutiNbest);
                        PlayerPrefs.SetInt("best secN",(int) secondiNbest);
                        PlayerPrefs.SetInt("best milN",(int) millesimiNbest);

                        copiaprec = false;
                    }
                    if (secondiNpre == secSalvatiN && millesimiNpre < milSalvatiN)
                    {
                        minutiNbest = minutiNpre;
                        secondiNbest = secondiNpre;
                        millesimiNbest = millesimiNpre;
                        PlayerPrefs.SetInt("Best minN",(int) minutiNbest);
                        PlayerPrefs.SetInt("best secN",(int) secondiNbest);
                        PlayerPrefs.SetInt("best milN",(int) millesimiNbest);

                        copiaprec = false;
                    }

                }
                copiaprec = false;
            }
        }

    }

    void OnGUI()
    //visualizzo il tempo sull'apposita etichetta
    {
        GUI.skin = stile;
        string incre = string.Format("{0:00}:{1:00}:{2:000}", minutiN, secondiN, millesimiN);
        // Format specifiers do not apply to string arguments, so these dash strings read
        // "--:--:---".
        string NONincre = string.Format("{0:00}:{1:00}:{2:000}", "--", "--", "---");
        string NONincre2 = string.Format("{0:00}:{1:00}:{2:000}", "--", "--", "---");
        string NONincre3 = string.Format("{0:00}:{1:00}:{2:000}", "--", "--", "---");
        string prec = string.Format("{0:00}:{1:00}:{2:000}", minutiNpre, secondiNpre, millesimiNpre);
        string best = string.Format("{0:00}:{1:00}:{2:000}", minutiNbest, secondiNbest, millesimiNbest);

        // There are three display states: before the first entry everything shows dashes, after
        // the first entry only the live lap time shows, and after the second entry previous and
        // best show too.
        if (start && !attivaPreBest)
        {
            GUI.Label(new Rect(Screen.width * 0.02f, Screen.height * 0.01f, 551, 401), "Lap time " + incre);
            GUI.Label(new Rect(Screen.width * 0.02f, Screen.height * 0.07f, 551, 401), "Previous " + NONincre3);
            GUI.Label(new Rect(Screen.width * 0.02f, Screen.height * 0.13f, 551, 401), "Best  " + NONincre2);
        }

        if (!start)
        {
            GUI.Label(new Rect(Screen.width * 0.02f, Screen.height * 0.01f, 551, 401), "Lap time " + NONincre);
            GUI.Label(new Rect(Screen.width * 0.02f, Screen.height * 0.07f, 551, 401), "Previous " + NONincre3);
            GUI.Label(new Rect(Screen.width * 0.02f, Screen.height * 0.13f, 551, 401), "Best  " + NONincre2);
        }

        if (start && attivaPreBest)

        {
            GUI.Label(new Rect(Screen.width * 0.02f, Screen.height * 0.01f, 551, 401), "Lap time " + incre);
            GUI.Label(new Rect(Screen.width * 0.02f, Screen.height * 0.07f, 551, 401), "Previous " + prec);
            GUI.Label(new Rect(Screen.width * 0.02f, Screen.height * 0.13f, 551, 401), "Best  " + best);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if ((other.name == "Slotcar") || (other.name == "SlotcarBMW") || (other.name == "SlotcarF1")|| (other.name=="Slotcar500"))
        //capisco quando gira
        {
            //carico timer e lo azzero
            Awake();
            bluffmil = (int)(Random.value * 10);

            lap = lap + 1;
            start = true;



            // Worked example with entries at 10 s, 40 s and 75 s. First entry: sommaprecedenti =
            // 10. Second: sommaprecedenti stays 10 because prec_time is still 0, and prec_time =
            // 30. Third: sommaprecedenti = 40 and prec_time = 35. So prec_time is always the lap
            // just finished.
            if (lap == 1)
            {
                sommaprecedenti = starttime;
            }

            if (lap > 1)
            //calcolo il precedente

            {

                sommaprecedenti = sommaprecedenti + prec_time;
                attivaPreBest = true;
                prec_time = starttime - sommaprecedenti;


                // best_time starts at 99999 so the first timed lap is always compared with the
                // saved best.
                if (prec_time < best_time)
                {
                    // Marks the lap for Update, which then checks it against the saved best and
                    // writes it if it is faster.
                    copiaprec = true;
                    best_time = prec_time;
                }
            }


        }
    }
}
