/*
 * Runs a race against one AI car on a single track scene. It counts down to the start, counts laps
 * for the player and the AI as they enter this trigger, and shows the end-of-race screen. Update
 * refreshes the time since the level loaded on every frame. OnGUI turns that time into the
 * 3-2-1-go labels and sounds, and once the race is over it runs the result, ad and button flow.
 * OnTriggerEnter decides the winner and sets the flags that OnGUI reads, and the buttons call
 * Restart, BackToMenu and ChosedToGoNext, which pick scenes by the name of the loaded level.
 */
using UnityEngine;
using System.Collections;

public class CheckpointAiMode : MonoBehaviour
{
    private float timer = 0;
    /// <summary>
    /// Player laps, raised on each trigger entry by a player car. The player's race ends on the
    /// fourth entry, when lap goes from 3 to 4.
    /// </summary>
    private int lap = 0;
    /// <summary>
    /// AI laps, counted the same way for the car named SlotcarAI.
    /// </summary>
    private int lapAI = 0;
    /// <summary>
    /// The player won.
    /// </summary>
    public static bool Plwon = false;
    /// <summary>
    /// Set only when the AI finishes before the player, and it selects the losing branch of the end
    /// screen.
    /// </summary>
    private bool AIwon = false;
    public GUISkin stile;
    public GUISkin countdownstile;
    /// <summary>
    /// Set by ChosedToGoNext. While it is false, the end screen never loads the next track.
    /// </summary>
    private bool GoNext = false;
    public UILabel three;
    public UILabel two;
    public UILabel one;
    public UILabel go;
    /// <summary>
    /// These flags are public static, so other code can reach them without a reference. Statics
    /// keep their values across scene loads, which is why Start resets them.
    /// </summary>
    public static bool startrace;
    public static bool endrace;
    public static bool endraceAI;
    /// <summary>
    /// Seconds since the level loaded, rewritten every frame when Update calls Awake. The countdown
    /// windows in OnGUI are ranges of this value.
    /// </summary>
    private float starttime = 0;
    public GameObject AudioObject;
    /// <summary>
    /// Set by waitbox 0.2 s after the player's race ends, and it gates the whole result screen.
    /// </summary>
    private bool showbox;
    private float Guitime;
    /// <summary>
    /// Set by waitbuttons 3 s after the result label appears, and it gates the end buttons and the
    /// next-track loads.
    /// </summary>
    private bool showbuttons = false;
    private bool countdone = false;
    public AudioClip Red;
    public AudioClip Green;
    /// <summary>
    /// Two separate sources let the red beep and the green go sound each keep their own clip and
    /// volume.
    /// </summary>
    private AudioSource GreenAudio;
    private AudioSource RedAudio;
    public float RedVolume = 1.0f;
    public float GreenVolume = 1.0f;
    /// <summary>
    /// Each HasRinged flag stops its sound from restarting on every OnGUI pass within its
    /// one-second window.
    /// </summary>
    private bool threeHasRinged;
    private bool twoHasRinged;
    private bool oneHasRinged;
    private bool goHasRinged;
    /// <summary>
    /// Set after the first ad step, so ads are set up and shown at most once per scene.
    /// </summary>
    private bool Mostrapubbl = false;
    public UIButton ToMenu;
    public UIButton Restarter;
    public UIButton Next;
    public UILabel uilap;
    public UILabel YouWinOrLose;
    /// <summary>
    /// These HUD objects are hidden once the player's race ends.
    /// </summary>
    public GameObject pausebutton;
    public GameObject throtthlebutton;
    public GameObject kersbutton;
    public GameObject camerabutton;

    /// <summary>
    /// Delays the result screen by 0.2 s. OnGUI starts it on every pass while endrace is true, so
    /// the first coroutine to finish sets showbox, and later ones only set it again.
    /// </summary>
    IEnumerator waitbox()
    {
        yield return new WaitForSeconds(0.2f);
        showbox = true;

    }

    /// <summary>
    /// Delays the end buttons by 3 s after the result label shows. OnGUI starts it on each pass, in
    /// the same way as waitbox.
    /// </summary>
    IEnumerator waitbuttons()
    {
        yield return new WaitForSeconds(3);
        showbuttons = true;
    }


    /// <summary>
    /// Resets the static flags, which would otherwise keep their values from an earlier race, and
    /// builds the two countdown audio sources.
    /// </summary>
    void Start()
    {
        // Removes the object named Musica, so its music stops before the race.
        AudioObject = GameObject.Find("Musica");
        Destroy(AudioObject);
        endrace = false;
        endraceAI = false;
        Plwon = false;
        startrace = false;

        // AddComponent by type name returns a plain Component, hence the casts to AudioSource.
        GreenAudio = (AudioSource)gameObject.AddComponent("AudioSource");
        RedAudio = (AudioSource)gameObject.AddComponent("AudioSource");

        RedAudio.loop = false;
        RedAudio.clip = Red;

        RedAudio.volume = RedVolume;
        GreenAudio.loop = false;
        GreenAudio.clip = Green;
        GreenAudio.volume = GreenVolume;

    }

    /// <summary>
    /// Unity calls this once, and Update calls it again every frame. So starttime always holds the
    /// current time since level load, not a fixed start time.
    /// </summary>
    void Awake()
    {
        starttime = Time.timeSinceLevelLoad;
    }
    void Update()
    {
        Awake();
        // startrace turns true after 5 s, when the go label and sound start in OnGUI. This code
        // never sets it back to false.
        if (starttime > 5)
        {
            startrace = true;
        }


    }
    void OnGUI()
    {
        GUI.skin = countdownstile;
        // Countdown digits are a quarter of the screen height, e.g. 270 px on a 1080 px screen.
        countdownstile.label.fontSize = Screen.height / 4;
        if (!countdone)
        {
            // Each label owns a one-second window of starttime: (2,3] shows three, (3,4] two,
            // (4,5] one, (5,6] go, and each window hides the label before it. For example, at 3.5
            // s the two window runs, hiding three and showing two.
            if ((starttime <= 3) && (starttime > 2))
            {
                three.gameObject.SetActive(true);
                if (!threeHasRinged)
                {
                    // Plays only on the first pass inside the window. The flag set just below
                    // keeps it from restarting on each frame.
                    RedAudio.Play();
                }
                threeHasRinged = true;
            }

            if ((starttime <= 4) && (starttime > 3))
            {
                three.gameObject.SetActive(false);
                two.gameObject.SetActive(true);
                if (!twoHasRinged)
                {
                    RedAudio.Play();
                }
                twoHasRinged = true;
            }

            if ((starttime <= 5) && (starttime > 4))
            {
                two.gameObject.SetActive(false);
                one.gameObject.SetActive(true);
                if (!oneHasRinged)
                {
                    RedAudio.Play();
                }
                oneHasRinged = true;

            }

            if ((starttime <= 6) && (starttime > 5))
            {
                one.gameObject.SetActive(false);
                go.gameObject.SetActive(true);
                if (!goHasRinged)
                {
                    // Go uses the green clip, while the three digits use the red one.
                    GreenAudio.Play();
                }
                goHasRinged = true;
            }

            if ((starttime > 6))
            {
                // After 6 s the go label is hidden and no countdown label stays on screen.
                go.gameObject.SetActive(false);
            }
        }

        GUI.skin = stile;
        // Lap and result text is one eighteenth of the screen height, e.g. 60 px on a 1080 px
        // screen.
        stile.label.fontSize = Screen.height / 18;
        // The result flow sits under endrace, so an AI finish alone shows nothing. The result
        // appears only after the player's car has also finished.
        if (endrace == false)
        {
            // Shows the entries counted so far, e.g. "Lap 2/3" after the second trigger entry.
            uilap.text = "Lap " + lap + "/3";
        }
        else
        {
            // Once the player finishes, the driving controls and the lap label are turned off on
            // every pass.
            pausebutton.SetActive(false);
            throtthlebutton.SetActive(false);
            kersbutton.SetActive(false);
            camerabutton.SetActive(false);

            uilap.gameObject.SetActive(false);


            StartCoroutine(waitbox());

            // Both result branches wait for showbox, so nothing below appears until 0.2 s after
            // the player's race ends.
            if (showbox)
            {

                // OnTriggerEnter never sets both Plwon and AIwon, so at most one of the two result
                // branches runs.
                if (Plwon)
                {

                    // The flag set at the end of this block keeps the ad setup and display from
                    // repeating on later passes.
                    if (!Mostrapubbl)
                    {// set your publisher id.
                        AdBuddizBinding.SetAndroidPublisherKey("YOUR_ADBUDDIZ_PUBLISHER_KEY");

                        // set your publisher id.
                        AdBuddizBinding.SetIOSPublisherKey("YOUR_ADBUDDIZ_PUBLISHER_KEY");

                        //Show Log in console (iOS/Android)
                        AdBuddizBinding.SetLogLevel(AdBuddizBinding.ABLogLevel.Info);

                        AdBuddizBinding.CacheAds();


                        // An ad shows only when coins_boost reads 0 or is absent. Any other stored
                        // value skips it.
                        if ((PlayerPrefs.GetInt("coins_boost") == 0) || (!PlayerPrefs.HasKey("coins_boost")))
                        {
                            AdBuddizBinding.ShowAd();
                        }
                        Mostrapubbl = true;
                    }



                    // The win label keeps whatever text it already has. Only the losing branch
                    // sets its text.
                    YouWinOrLose.gameObject.SetActive(true);
                    StartCoroutine(waitbuttons());
                    // The buttons and next-track loading wait for showbuttons, which is set 3 s
                    // after this point.
                    if (showbuttons)
                    {
                        ToMenu.gameObject.SetActive(true);
                        Restarter.gameObject.SetActive(true);
                        Next.gameObject.SetActive(true);

                        // Each block checks the current scene. When it is TrackNAI, the
                        // PlayerPrefs key TrackNStars exists and GoNext is set, it loads the next
                        // scene in the chain, e.g. Track4AI with Track4Stars loads Track5AI.
                        if (Application.loadedLevelName == "Track1AI")
                        {
                            if ((PlayerPrefs.HasKey("Track1Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track2AI");

                            }
                        }

                        if (Application.loadedLevelName == "Track2AI")
                        {
                            if ((PlayerPrefs.HasKey("Track2Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track3AI");
                            }
                        }

                        if (Application.loadedLevelName == "Track3AI")
                        {
                            if ((PlayerPrefs.HasKey("Track3Stars")) && (GoNext))
                            {

                                Application.LoadLevel("Track4AI");
                            }
                        }
                        if (Application.loadedLevelName == "Track4AI")
                        {
                            if ((PlayerPrefs.HasKey("Track4Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track5AI");
                            }
                        }

                        if (Application.loadedLevelName == "Track5AI")
                        {
                            if ((PlayerPrefs.HasKey("Track5Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track6AI");
                            }
                        }

                        if (Application.loadedLevelName == "Track6AI")
                        {
                            if ((PlayerPrefs.HasKey("Track6Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track7AI");
                            }
                        }

                        if (Application.loadedLevelName == "Track7AI")
                        {
                            if ((PlayerPrefs.HasKey("Track7Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track8AI");
                            }
                        }

                        if (Application.loadedLevelName == "Track8AI")
                        {
                            if ((PlayerPrefs.HasKey("Track8Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track9AI");
                            }
                        }

                        if (Application.loadedLevelName == "Track9AI")
                        {
                            if ((PlayerPrefs.HasKey("Track9Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track10AI");
                            }
                        }
                        if (Application.loadedLevelName == "Track10AI")
                        {
                            if ((PlayerPrefs.HasKey("Track10Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track11AI");
                            }
                        }

                        if (Application.loadedLevelName == "Track11AI")
                        {
                            if ((PlayerPrefs.HasKey("Track11Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track12AI");
                            }
                        }

                        if (Application.loadedLevelName == "Track12AI")
                        {
                            if ((PlayerPrefs.HasKey("Track12Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track13AI");
                            }
                        }

                        if (Application.loadedLevelName == "Track13AI")
                        {
                            if ((PlayerPrefs.HasKey("Track13Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track14AI");
                            }
                        }

                        if (Application.loadedLevelName == "Track14AI")
                        {
                            if ((PlayerPrefs.HasKey("Track14Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track15AI");
                            }
                        }

                        if (Application.loadedLevelName == "Track15AI")
                        {
                            if ((PlayerPrefs.HasKey("Track15Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track16AI");
                            }
                        }

                        if (Application.loadedLevelName == "Track16AI")
                        {
                            if ((PlayerPrefs.HasKey("Track16Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track17AI");
                            }
                        }

                        if (Application.loadedLevelName == "Track17AI")
                        {
                            if ((PlayerPrefs.HasKey("Track17Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track18AI");
                            }
                        }

                        if (Application.loadedLevelName == "Track18AI")
                        {
                            if ((PlayerPrefs.HasKey("Track18Stars")) && (GoNext))
                            {
                                // The last track in the chain loads its own scene.
                                Application.LoadLevel("Track18AI");
                            }
                        }
                    }

                }


                // Losing branch: it runs the same one-time ad step, then shows the result label
                // with lose text and only the menu and restart buttons.
                if (AIwon)
                {

                    if (!Mostrapubbl)
                    {// set your publisher id.
                        AdBuddizBinding.SetAndroidPublisherKey("YOUR_ADBUDDIZ_PUBLISHER_KEY");

                        // set your publisher id.
                        AdBuddizBinding.SetIOSPublisherKey("YOUR_ADBUDDIZ_PUBLISHER_KEY");

                        //Show Log in console (iOS/Android)
                        AdBuddizBinding.SetLogLevel(AdBuddizBinding.ABLogLevel.Info);

                        AdBuddizBinding.CacheAds();


                        if ((PlayerPrefs.GetInt("coins_boost") == 0) || (!PlayerPrefs.HasKey("coins_boost")))
                        {
                            AdBuddizBinding.ShowAd();
                        }
                        Mostrapubbl = true;
                    }

                    YouWinOrLose.text = "You lose!";
                    YouWinOrLose.gameObject.SetActive(true);

                    StartCoroutine(waitbuttons());
                    if (showbuttons)
                    {
                        ToMenu.gameObject.SetActive(true);
                        Restarter.gameObject.SetActive(true);

                        // The Next button is not turned on here, but if GoNext has been set, the
                        // same scene chain as in the win branch still applies.
                        if (Application.loadedLevelName == "Track1AI")
                        {
                            if ((PlayerPrefs.HasKey("Track1Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track2AI");
                            }
                        }

                        if (Application.loadedLevelName == "Track2AI")
                        {
                            if ((PlayerPrefs.HasKey("Track2Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track3AI");
                            }
                        }

                        if (Application.loadedLevelName == "Track3AI")
                        {
                            if ((PlayerPrefs.HasKey("Track3Stars")) && (GoNext))
                            {

                                Application.LoadLevel("Track4AI");
                            }
                        }
                        if (Application.loadedLevelName == "Track4AI")
                        {
                            if ((PlayerPrefs.HasKey("Track4Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track5AI");
                            }
                        }

                        if (Application.loadedLevelName == "Track5AI")
                        {
                            if ((PlayerPrefs.HasKey("Track5Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track6AI");
                            }
                        }

                        if (Application.loadedLevelName == "Track6AI")
                        {
                            if ((PlayerPrefs.HasKey("Track6Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track7AI");
                            }
                        }

                        if (Application.loadedLevelName == "Track7AI")
                        {
                            if ((PlayerPrefs.HasKey("Track7Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track8AI");
                            }
                        }

                        if (Application.loadedLevelName == "Track8AI")
                        {
                            if ((PlayerPrefs.HasKey("Track8Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track9AI");
                            }
                        }

                        if (Application.loadedLevelName == "Track9AI")
                        {
                            if ((PlayerPrefs.HasKey("Track9Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track10AI");
                            }
                        }
                        if (Application.loadedLevelName == "Track10AI")
                        {
                            if ((PlayerPrefs.HasKey("Track10Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track11AI");
                            }
                        }

                        if (Application.loadedLevelName == "Track11AI")
                        {
                            if ((PlayerPrefs.HasKey("Track11Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track12AI");
                            }
                        }

                        if (Application.loadedLevelName == "Track12AI")
                        {
                            if ((PlayerPrefs.HasKey("Track12Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track12AI");
                            }
                        }

                        if (Application.loadedLevelName == "Track12AI")
                        {
                            if ((PlayerPrefs.HasKey("Track12Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track13AI");
                            }
                        }

                        if (Application.loadedLevelName == "Track13AI")
                        {
                            if ((PlayerPrefs.HasKey("Track13Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track14AI");
                            }
                        }

                        if (Application.loadedLevelName == "Track14AI")
                        {
                            if ((PlayerPrefs.HasKey("Track14Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track15AI");
                            }
                        }

                        if (Application.loadedLevelName == "Track15AI")
                        {
                            if ((PlayerPrefs.HasKey("Track15Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track16AI");
                            }
                        }

                        if (Application.loadedLevelName == "Track16AI")
                        {
                            if ((PlayerPrefs.HasKey("Track16Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track17AI");
                            }
                        }

                        if (Application.loadedLevelName == "Track17AI")
                        {
                            if ((PlayerPrefs.HasKey("Track17Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track18AI");
                            }
                        }

                        if (Application.loadedLevelName == "Track18AI")
                        {
                            if ((PlayerPrefs.HasKey("Track18Stars")) && (GoNext))
                            {
                                Application.LoadLevel("Track18AI");
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Counts a lap each time a car enters this trigger, matched by object name. For example, after
    /// four player entries lap is 4, so endrace is set, and Plwon is set only if the AI has not
    /// already won.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        // Only these three player car names count for the player. Any other name except SlotcarAI
        // changes nothing.
        if ((other.name == "Slotcar") || (other.name == "SlotcarBMW") || (other.name == "SlotcarF1"))
        {
            lap++;
            // lap counts entries, so the fourth entry ends the race while the label counts out of
            // 3.
            if (lap > 3)
            {

                endrace = true;
                // The first car to pass its fourth entry takes the win, and the later one cannot
                // claim it.
                if (!AIwon)
                {
                    Plwon = true;
                }

            }

        }

        if (other.name == "SlotcarAI")
        {
            lapAI++;
            if (lapAI > 3)
            {

                endraceAI = true;
                if (!Plwon)
                {
                    AIwon = true;
                }

            }
        }
    }

    /// <summary>
    /// Reloads the current scene when it is one of Track1AI to Track18AI. Any other scene name
    /// loads nothing.
    /// </summary>
    public void Restart()
    {

        if (Application.loadedLevelName == "Track1AI")
        {
            Application.LoadLevel("Track1AI");
        }
        if (Application.loadedLevelName == "Track2AI")
        {
            Application.LoadLevel("Track2AI");
        }

        if (Application.loadedLevelName == "Track3AI")
        {
            Application.LoadLevel("Track3AI");
        }

        if (Application.loadedLevelName == "Track4AI")
        {
            Application.LoadLevel("Track4AI");
        }

        if (Application.loadedLevelName == "Track5AI")
        {
            Application.LoadLevel("Track5AI");
        }

        if (Application.loadedLevelName == "Track6AI")
        {
            Application.LoadLevel("Track6AI");
        }

        if (Application.loadedLevelName == "Track7AI")
        {
            Application.LoadLevel("Track7AI");
        }

        if (Application.loadedLevelName == "Track8AI")
        {
            Application.LoadLevel("Track8AI");
        }

        if (Application.loadedLevelName == "Track9AI")
        {
            Application.LoadLevel("Track9AI");
        }

        if (Application.loadedLevelName == "Track10AI")
        {
            Application.LoadLevel("Track10AI");
        }

        if (Application.loadedLevelName == "Track11AI")
        {
            Application.LoadLevel("Track11AI");
        }

        if (Application.loadedLevelName == "Track12AI")
        {
            Application.LoadLevel("Track12AI");
        }

        if (Application.loadedLevelName == "Track13AI")
        {
            Application.LoadLevel("Track13AI");
        }

        if (Application.loadedLevelName == "Track14AI")
        {
            Application.LoadLevel("Track14AI");
        }

        if (Application.loadedLevelName == "Track15AI")
        {
            Application.LoadLevel("Track15AI");
        }

        if (Application.loadedLevelName == "Track16AI")
        {
            Application.LoadLevel("Track16AI");
        }

        if (Application.loadedLevelName == "Track17AI")
        {
            Application.LoadLevel("Track17AI");
        }

        if (Application.loadedLevelName == "Track18AI")
        {
            Application.LoadLevel("Track18AI");
        }



    }

    /// <summary>
    /// Returns to a menu scene chosen by track group: Track1AI to Track6AI go to Philsroom,
    /// Track7AI to Track12AI to Footballstadium, and Track13AI to Track18AI to TheSpaceStation. Any
    /// other scene loads nothing.
    /// </summary>
    public void BackToMenu()
    {
        if ((Application.loadedLevelName == "Track1AI") || (Application.loadedLevelName == "Track2AI") ||
            (Application.loadedLevelName == "Track3AI") || (Application.loadedLevelName == "Track4AI") ||
            (Application.loadedLevelName == "Track5AI") || (Application.loadedLevelName == "Track6AI"))
        {

            Application.LoadLevel("Philsroom");
        }
        if ((Application.loadedLevelName == "Track7AI") || (Application.loadedLevelName == "Track8AI") ||
            (Application.loadedLevelName == "Track9AI") || (Application.loadedLevelName == "Track10AI") ||
            (Application.loadedLevelName == "Track11AI") || (Application.loadedLevelName == "Track12AI"))
        {
            Application.LoadLevel("Footballstadium");
        }

        if ((Application.loadedLevelName == "Track13AI") || (Application.loadedLevelName == "Track14AI") ||
            (Application.loadedLevelName == "Track15AI") || (Application.loadedLevelName == "Track16AI") ||
            (Application.loadedLevelName == "Track17AI") || (Application.loadedLevelName == "Track18AI"))
        {
            Application.LoadLevel("TheSpaceStation");
        }
    }

    /// <summary>
    /// Only sets the flag. The load itself happens in OnGUI, once the end buttons are showing and
    /// the track's Stars key exists.
    /// </summary>
    public void ChosedToGoNext()
    {
        GoNext = true;
    }
}
