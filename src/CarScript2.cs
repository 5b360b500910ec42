/*
 * Drives the car each physics step: it spins the wheel models, turns this body's change in
 * y-rotation into extra yaw on the child car model, scores the time spent at drift angles, and
 * spends the KERS charge that scoring earns. The body is held by a ConfigurableJoint. When the
 * child's yaw leaves the ±45° window, the joint is freed and impulses throw the car. Two seconds
 * later a coroutine flag makes FixedUpdate put the car back at Posizionamento and reattach the
 * joint. Speed limits are written into Controller's static fields, and OnGUI displays the angle,
 * score and charge that FixedUpdate leaves.
 */
using UnityEngine;
using System.Collections;

public class CarScript2 : MonoBehaviour
{
    GameObject FollowCam;
    /// <summary>
    /// Only its y holds data: this transform's local y euler angle from the previous FixedUpdate,
    /// used to derive AngSpeed.
    /// </summary>
    Quaternion lastRot;
    /// <summary>
    /// Degrees of y-rotation this body gained since the previous step; positive and negative values
    /// push the drift to opposite sides.
    /// </summary>
    float AngSpeed;
    /// <summary>
    /// Its connected body is saved in Start and restored after an off-track reset, since the crash
    /// clears it to let the car fly free.
    /// </summary>
    public ConfigurableJoint giunto;

    // variazione angolo macchina durante la sbandata
    float currentAngle;

    float speed_prec;

    public float inerziaLaterale;
    /// <summary>
    /// Scales AngSpeed into the yaw added to the car model each step; Start replaces 0 with 1 so an
    /// unset value still produces a drift.
    /// </summary>
    public float CoefficienteSbandata;
    public GameObject car;
    public GameObject wheelFR;
    public GameObject wheelFL;
    public GameObject wheelRR;
    public GameObject wheelRL;
    float LateralTorque;
    /// <summary>
    /// Degrees the wheel models turn per step; it is raised by spinAccel per second up to roughly
    /// maxwheelspin, then lowered the same way.
    /// </summary>
    public float wheelspin;
    public float maxwheelspin;
    public float spinAccel;
    Vector3 lastSpeed;
    Rigidbody ConnectBody;
    Vector3 currentVelocity;
    /// <summary>
    /// Static, so it is shared by every instance and readable from other classes; while true the
    /// whole drift and wheel section is skipped until the reset runs.
    /// </summary>
    public static bool fuoriPista;
    Vector3 CarLastPosition;
    Vector3 LastCarRotation;
    /// <summary>
    /// Its position plus 0.5 up is where the car is placed after an off-track reset.
    /// </summary>
    public GameObject Posizionamento;
    Vector3 diff;
    /// <summary>
    /// Its local y rotation plus 270° becomes the car's heading after a reset.
    /// </summary>
    public GameObject RotazioneAssoluta;
    float diff_angol;
    /// <summary>
    /// Banked score: currentscore is added here only when the drift angle returns to within 10° of
    /// straight.
    /// </summary>
    int cumulatedScore;
    public GUISkin stile;
    /// <summary>
    /// Points of the drift in progress; they are lost, not banked, if the car goes off track.
    /// </summary>
    int currentscore;
    bool sliding;
    int multiplier; // 2 se destroderapate 5 se slidate
    public GameObject asph_skidR;
    public GameObject asph_skidL;
    public UIProgressBar slider;
    public UIProgressBar energia;
    /// <summary>
    /// Banked points not yet turned into KERS charge; each full 1000 is converted, and the
    /// remainder carries over.
    /// </summary>
    int incrementalKers;
    /// <summary>
    /// cumulatedScore as of the previous grounded step, so each step adds only the newly banked
    /// points.
    /// </summary>
    int currentscoreprec;
    bool aumentaKers;
    /// <summary>
    /// KERS charge from 0 to 200; it gains 20 per 1000 banked points and loses 1 per boosted step.
    /// </summary>
    int Kersaccumulato;
    public GameObject fiammakers1;
    public GameObject fiammakers2;
    /// <summary>
    /// Static and only set by the raycast in the three named levels; elsewhere it keeps whatever
    /// value it last had.
    /// </summary>
    public static bool grounded;
    /// <summary>
    /// Selects the axis the wheel models spin around: local y when true, local x otherwise.
    /// </summary>
    bool Formula;

    bool imResetting;
    /// <summary>
    /// Started at the moment the car leaves the track; after 2 seconds it raises imResetting, which
    /// the next FixedUpdate consumes to reposition the car.
    /// </summary>
    IEnumerator ResetCar()
    {
        yield return new WaitForSeconds(2);
        imResetting = true;
    }
    /// <summary>
    /// Car choice 6 enables Formula wheel spin, except in the Tutorial level, where the second
    /// check overrides it.
    /// </summary>
    void Start()
    {
        if (PlayerPrefs.GetInt("ChosenCar") == 6)
        {
            Formula = true;
        }
        if (Application.loadedLevelName == "Tutorial")
        {
            Formula = false;
        }
        Kersaccumulato = 0;
        asph_skidL.renderer.enabled = false;
        asph_skidR.renderer.enabled = false;
        ConnectBody = giunto.connectedBody;
        fuoriPista = false;
        if (CoefficienteSbandata == 0)
        {
            CoefficienteSbandata = 1;
        }
        // Sets a fixed centre of mass offset for the rigidbody.
        rigidbody.centerOfMass = new Vector3(-0.3f, 0.3f, 0.0f);

    }
    public UILabel uitotal;
    public UILabel uimultiplier;
    public UILabel uiscore;

    /// <summary>
    /// The order inside matters: base speed limits are written first, so the KERS block at the end
    /// can overwrite them in the same step.
    /// </summary>
    void FixedUpdate()
    {
        if (Application.loadedLevelName == "Tutorial")
        {
            // Casts down from 0.35 above the pivot for 0.18, so the ground counts only when it is
            // within about 0.17 below the pivot; Night_track uses 0.22.
            if (Physics.Raycast(new Vector3(transform.position.x, transform.position.y + 0.35f, transform.position.z), -Vector3.up, 0.18f))
            {
                grounded = true;
            }
            else
                grounded = false;
        }
        if (Application.loadedLevelName == "Scene3")
        {
            if (Physics.Raycast(new Vector3(transform.position.x, transform.position.y + 0.35f, transform.position.z), -Vector3.up, 0.18f))
            {
                grounded = true;
            }
            else
                grounded = false;
        }
        if (Application.loadedLevelName == "Night_track")
        {
            if (Physics.Raycast(new Vector3(transform.position.x, transform.position.y + 0.35f, transform.position.z), -Vector3.up, 0.22f))
            {
                grounded = true;
            }
            else
                grounded = false;
        }
        // Restores the base speed limits unless a boost is running with charge left. While
        // airborne and boosting, the grounded-only KERS block is skipped, so the previous step's
        // boosted values and the charge stay as they were.
        if (!IntefacciaTouch.imOverboosting || Kersaccumulato == 0)
        {
            Controller.MaxSpeed = 0.02f;
            Controller.Acceleration = 0.005f;
            fiammakers1.renderer.enabled = false;
            fiammakers2.renderer.enabled = false;
            if (Application.loadedLevelName == "Tutorial")
            {
                Controller.MaxSpeed = 0.1f;
                Controller.Acceleration = 0.05f;
            }
        }


        // Skid marks are hidden whenever the car leaves the ground; the scoring bands can only
        // turn them back on while grounded.
        if (!grounded)
        {
            asph_skidL.renderer.enabled = false;
            asph_skidR.renderer.enabled = false;
        }



        // ruotabili
        if (!fuoriPista)
        {
            if (Formula)
            {
                // The decay below can take wheelspin slightly negative, so it is clamped to 0 at
                // the start of the next step.
                if (wheelspin < 0)
                {
                    wheelspin = 0;
                }

                if (IntefacciaTouch.imAccelerating)
                {

                    // Since it is checked before adding, wheelspin can pass maxwheelspin by up to
                    // one step's increment.
                    if (wheelspin < maxwheelspin)
                    {
                        wheelspin += spinAccel * Time.deltaTime;
                    }

                    wheelFR.transform.Rotate(0, wheelspin, 0);
                    wheelFL.transform.Rotate(0, wheelspin, 0);
                    wheelRR.transform.Rotate(0, wheelspin, 0);
                    wheelRL.transform.Rotate(0, wheelspin, 0);

                }

                // Wheels keep turning while slowing down, so the spin coasts to a stop instead of
                // halting.
                if (!IntefacciaTouch.imAccelerating)
                {
                    if (wheelspin > 0)
                    {
                        wheelspin -= spinAccel * Time.deltaTime;
                    }
                    wheelFR.transform.Rotate(0, wheelspin, 0);
                    wheelFL.transform.Rotate(0, wheelspin, 0);
                    wheelRR.transform.Rotate(0, wheelspin, 0);
                    wheelRL.transform.Rotate(0, wheelspin, 0);
                }
            }

            else if (!Formula)
            {
                if (wheelspin < 0)
                {
                    wheelspin = 0;
                }

                if (IntefacciaTouch.imAccelerating)
                {

                    if (wheelspin < maxwheelspin)
                    {
                        wheelspin += spinAccel * Time.deltaTime;
                    }

                    wheelFR.transform.Rotate(wheelspin, 0, 0);
                    wheelFL.transform.Rotate(wheelspin, 0, 0);
                    wheelRR.transform.Rotate(wheelspin, 0, 0);
                    wheelRL.transform.Rotate(wheelspin, 0, 0);

                }

                if (!IntefacciaTouch.imAccelerating)
                {
                    if (wheelspin > 0)
                    {
                        wheelspin -= spinAccel * Time.deltaTime;
                    }
                    wheelFR.transform.Rotate(wheelspin, 0, 0);
                    wheelFL.transform.Rotate(wheelspin, 0, 0);
                    wheelRR.transform.Rotate(wheelspin, 0, 0);
                    wheelRL.transform.Rotate(wheelspin, 0, 0);
                }
            }



            // Slittamento
            // rispetto al frame precedente
            if ((transform.localEulerAngles.y > 355f && lastRot.y < 5f) || (transform.localEulerAngles.y < 5f && lastRot.y > 355f))
            {
                // A wrap across 0/360 would read as a jump of about ±355°, for example 3° to 358°,
                // so such a step counts as no turn at all.
                AngSpeed = 0f;
            }
            else
                AngSpeed = (transform.localEulerAngles.y - lastRot.y);  // quanto è cambiata la rotazione dell'oggetto asse y

            lastRot.y = transform.localEulerAngles.y;

            // For example, a 2° turn this step with coefficient 1.5 adds 3° of yaw to the car
            // model.
            LateralTorque = AngSpeed * CoefficienteSbandata;
            // Only while accelerating at over 80% of speed ratio does a negative turn deepen the
            // drift; the positive side below does not check acceleration.
            if (IntefacciaTouch.imAccelerating && AngSpeed < 0 && Controller.speedRatio > 0.8f)
            {
                lastSpeed = rigidbody.velocity;
                car.transform.Rotate(new Vector3(0, LateralTorque, 0));
                // After the rotation, a yaw strictly between 45° and 315° means the model is more
                // than 45° off straight on either side, which ends the run.
                if (car.transform.localEulerAngles.y < 315)
                {
                    if (car.transform.localEulerAngles.y > 45)
                    {
                        StartCoroutine(ResetCar());
                        CarLastPosition = transform.position;
                        LastCarRotation = transform.rotation.eulerAngles;

                        // Setting this flag also blocks any further drift or wheel logic until the
                        // reset, so the coroutine is started only once per crash.
                        fuoriPista = true;
                        // Converto il giunto in libero
                        giunto.connectedBody = null;
                        giunto.xMotion = ConfigurableJointMotion.Free;
                        giunto.yMotion = ConfigurableJointMotion.Free;
                        giunto.zMotion = ConfigurableJointMotion.Free;
                        giunto.angularXMotion = ConfigurableJointMotion.Free;
                        giunto.angularYMotion = ConfigurableJointMotion.Free;
                        giunto.angularZMotion = ConfigurableJointMotion.Free;

                        // aggiungo la forza di inerzia orizzontale e verticale
                        rigidbody.AddForce(new Vector3(lastSpeed.x * 5000, lastSpeed.y * 5000, lastSpeed.z * 5000));
                        // torque per gestire il rollio orizzontale
                        rigidbody.AddTorque(Vector3.up * -3000 * Controller.speedRatio);
                        // forza di inerzia verticale
                        rigidbody.AddForceAtPosition(new Vector3(0, 1 * 4000 * Controller.speedRatio, 0), transform.position);
                        asph_skidR.renderer.enabled = false;
                        asph_skidL.renderer.enabled = false;
                    }
                }
            }
            if (AngSpeed > 0)
            {
                // The ≤45 check means this side only deepens drifts that are not already past 45°;
                // a yaw near 315–360 is above 45 and is skipped.
                if (car.transform.localEulerAngles.y <= 45 && Controller.speedRatio > 0.8f)
                {
                    lastSpeed = rigidbody.velocity;
                    car.transform.Rotate(new Vector3(0, LateralTorque, 0));
                    // Same crash sequence as the negative side, except the torque has the opposite
                    // sign to match the direction of the drift.
                    if (car.transform.localEulerAngles.y > 45)
                    {
                        StartCoroutine(ResetCar());
                        CarLastPosition = transform.position;
                        LastCarRotation = transform.rotation.eulerAngles;

                        fuoriPista = true;
                        // Converto il giunto in libero
                        giunto.connectedBody = null;
                        giunto.xMotion = ConfigurableJointMotion.Free;
                        giunto.yMotion = ConfigurableJointMotion.Free;
                        giunto.zMotion = ConfigurableJointMotion.Free;
                        giunto.angularXMotion = ConfigurableJointMotion.Free;
                        giunto.angularYMotion = ConfigurableJointMotion.Free;
                        giunto.angularZMotion = ConfigurableJointMotion.Free;



                        // aggiungo la forza di inerzia orizzontale e verticale
                        rigidbody.AddForce(new Vector3(lastSpeed.x * 5000, lastSpeed.y * 5000, lastSpeed.z * 5000));
                        // torque per gestire il rollio orizzontale
                        rigidbody.AddTorque(Vector3.up * 3000 * Controller.speedRatio);
                        // forza di inerzia verticale
                        rigidbody.AddForceAtPosition(new Vector3(0, 1 * 4000 * Controller.speedRatio, 0), transform.position);
                        asph_skidL.renderer.enabled = false;
                        asph_skidR.renderer.enabled = false;
                    }
                }
            }

            // return to 0
            if (!IntefacciaTouch.imAccelerating)
            {
                // Releasing the throttle straightens the model each step. Lerp(a, 0, 0.8) equals
                // 0.2·a, so the yaw shrinks by a fifth: 30° becomes 24°, and 340° becomes 344°.
                if (car.transform.localEulerAngles.y != 0)
                {
                    asph_skidR.renderer.enabled = false;
                    asph_skidL.renderer.enabled = false;
                    currentAngle = car.transform.localEulerAngles.y;
                    if (car.transform.localEulerAngles.y < 180f)
                    {
                        currentAngle = Mathf.Lerp(currentAngle, 0, 0.8f);
                        car.transform.Rotate(new Vector3(0, -currentAngle, 0));
                    }
                    if (car.transform.localEulerAngles.y > 180f)
                    {
                        currentAngle = Mathf.Lerp(360 - currentAngle, 0, 0.8f);
                        car.transform.Rotate(new Vector3(0, currentAngle, 0));
                    }
                }
            }
            // Turning against a positive drift also pulls it back by a fifth per step; the next
            // block does the same for a drift on the 180–360 side.
            if (AngSpeed < 0)
            {
                if (car.transform.localEulerAngles.y < 180)
                {
                    currentAngle = car.transform.localEulerAngles.y;
                    currentAngle = Mathf.Lerp(currentAngle, 0, 0.8f);
                    car.transform.Rotate(new Vector3(0, -currentAngle, 0));
                }
            }

            if (AngSpeed > 0)
            {
                if (car.transform.localEulerAngles.y > 180)
                {
                    currentAngle = car.transform.localEulerAngles.y;
                    currentAngle = Mathf.Lerp(360 - currentAngle, 0, 0.8f);
                    car.transform.Rotate(new Vector3(0, currentAngle, 0));
                }
            }
        }

        // Fuoripista
        if (fuoriPista && !imResetting)
        {
            // While waiting for the reset, the model swings back toward straight at 1° per step
            // from whichever side it is on.
            if (car.transform.localEulerAngles.y < 180)
            {
                car.transform.Rotate(new Vector3(0, -1, 0));
            }

            if (car.transform.localEulerAngles.y > 180)
            {
                car.transform.Rotate(new Vector3(0, 1, 0));
            }
        }

        // Kinematic is on while the transform is moved, so the joint and physics do not act on the
        // move. Then the joint body is reconnected and the flag cleared.
        if (fuoriPista && imResetting)
        {
            imResetting = false;
            rigidbody.isKinematic = true;

            // setto le proprietà giunto a quelle del giunto originale
            giunto.xMotion = ConfigurableJointMotion.Locked;
            giunto.yMotion = ConfigurableJointMotion.Free;
            giunto.zMotion = ConfigurableJointMotion.Locked;
            giunto.angularXMotion = ConfigurableJointMotion.Locked;
            giunto.angularYMotion = ConfigurableJointMotion.Locked;
            giunto.angularZMotion = ConfigurableJointMotion.Limited;

            // The heading ignores the rotation the car had when it left the track and is taken
            // only from RotazioneAssoluta.
            transform.eulerAngles = new Vector3(0, RotazioneAssoluta.transform.localRotation.eulerAngles.y + 270f, 0);
            transform.position = new Vector3(Posizionamento.transform.position.x, Posizionamento.transform.position.y + 0.5f, Posizionamento.transform.position.z);
            rigidbody.isKinematic = false;

            giunto.connectedBody = ConnectBody;
            fuoriPista = false;
        }

        // prima di fare il -= su giunto, salvo il valore del frame precedente
        speed_prec = Mathf.Abs(rigidbody.velocity.x);
        // Scoring bands by model yaw: positive 10–20 (throttle only), 20–40 and 40–45 score 5, 10
        // and 50 points per step; 340–350, 320–340 and 315–320 mirror them on the other side.
        if (grounded)
        {
            if (IntefacciaTouch.imAccelerating)
            {
                // This is the only band that requires the throttle; without it, a yaw of 10–20°
                // neither scores nor banks.
                if (car.transform.localEulerAngles.y > 10)
                {
                    if (car.transform.localEulerAngles.y < 20)
                    {
                        if (!fuoriPista)
                        {
                            asph_skidR.renderer.enabled = false;
                            asph_skidL.renderer.enabled = false;
                            sliding = true;
                            currentscore += 5;
                            multiplier = 1;
                            if (!audio.isPlaying)
                            {
                                audio.Play();
                            }
                        }
                        if (fuoriPista)
                        {
                            sliding = false;
                            currentscore = 0;
                        }
                    }
                }
            }
            // The middle band shows the skid marks; the outermost band leaves them as they were.
            if (car.transform.localEulerAngles.y >= 20)
            {
                if (car.transform.localEulerAngles.y < 40)
                {
                    if (!fuoriPista)
                    {
                        asph_skidR.renderer.enabled = true;
                        asph_skidL.renderer.enabled = true;
                        sliding = true;
                        currentscore += 10;
                        multiplier = 2;
                        if (!audio.isPlaying)
                        {
                            audio.Play();
                        }
                    }
                    if (fuoriPista)
                    {
                        sliding = false;
                        currentscore = 0;
                    }
                }
            }
            if (car.transform.localEulerAngles.y >= 40)
            {
                if (car.transform.localEulerAngles.y < 45)
                {
                    if (!fuoriPista)
                    {
                        sliding = true;
                        currentscore += 50;
                        multiplier = 5;
                        if (!audio.isPlaying)
                        {
                            audio.Play();
                        }
                    }
                    if (fuoriPista)
                    {
                        sliding = false;
                        currentscore = 0;
                    }
                }
            }
            // Within 10° of straight on either side, the drift ends: its points are banked, the
            // counter is cleared and the drift sound pauses.
            if (car.transform.localEulerAngles.y <= 10)
            {
                if (car.transform.localEulerAngles.y >= 0)
                {
                    cumulatedScore += currentscore;
                    sliding = false;
                    currentscore = 0;
                    audio.Pause();
                }
            }
            if (car.transform.localEulerAngles.y < 350)
            {
                if (car.transform.localEulerAngles.y > 340)
                {
                    if (!fuoriPista)
                    {
                        asph_skidR.renderer.enabled = false;
                        asph_skidL.renderer.enabled = false;
                        sliding = true;
                        currentscore += 5;
                        multiplier = 1;
                        if (!audio.isPlaying)
                        {
                            audio.Play();
                        }
                    }
                    if (fuoriPista)
                    {
                        sliding = false;
                        currentscore = 0;
                    }
                }
            }

            if (car.transform.localEulerAngles.y <= 340)
            {
                if (car.transform.localEulerAngles.y > 320)
                {
                    if (!fuoriPista)
                    {
                        asph_skidR.renderer.enabled = true;
                        asph_skidL.renderer.enabled = true;
                        sliding = true;
                        currentscore += 10;
                        multiplier = 2;
                        if (!audio.isPlaying)
                        {
                            audio.Play();
                        }
                    }
                    if (fuoriPista)
                    {
                        sliding = false;
                        currentscore = 0;
                    }
                }
            }
            if (car.transform.localEulerAngles.y <= 320)
            {
                if (car.transform.localEulerAngles.y > 315)
                {
                    if (!fuoriPista)
                    {
                        sliding = true;
                        currentscore += 50;
                        multiplier = 5;
                        if (!audio.isPlaying)
                        {
                            audio.Play();
                        }
                    }
                    if (fuoriPista)
                    {
                        sliding = false;
                        currentscore = 0;
                    }
                }
            }

            if (car.transform.localEulerAngles.y < 360)
            {
                if (car.transform.localEulerAngles.y >= 350)
                {
                    cumulatedScore += currentscore;
                    sliding = false;
                    currentscore = 0;
                    audio.Pause();
                }
            }
            // For example, banking 1250 points raises this to 1250. One charge is flagged and 250
            // is kept, so each step converts at most one 1000.
            incrementalKers += cumulatedScore - currentscoreprec;
            if (incrementalKers >= 1000)
            {
                aumentaKers = true;
                incrementalKers = incrementalKers - 1000;
            }
            currentscoreprec = cumulatedScore;

            // KERS

            if (aumentaKers)
            {
                // Charge never exceeds 200, so each flag adds 20 up to the cap; filling from empty
                // takes 10 flags, or 10,000 banked points.
                if (Kersaccumulato <= 200)
                {
                    Kersaccumulato += 20;
                    aumentaKers = false;
                    if (Kersaccumulato > 200)
                    {
                        Kersaccumulato = 200;
                    }
                }
            }


            // Each boosted grounded step spends one unit, so a full charge lasts 200 physics
            // steps; the Tutorial uses higher boosted limits.
            if (Kersaccumulato > 0)
            {
                if (IntefacciaTouch.imOverboosting)
                {
                    if (Application.loadedLevelName == "Tutorial")
                    {
                        Kersaccumulato = Kersaccumulato - 1;
                        Controller.MaxSpeed = 0.06f * 2;
                        Controller.Acceleration = 0.03f * 20;
                        fiammakers1.renderer.enabled = true;
                        fiammakers2.renderer.enabled = true;

                    }
                    else
                    {
                        Kersaccumulato = Kersaccumulato - 1;
                        Controller.MaxSpeed = 0.03f;
                        Controller.Acceleration = 0.01f;
                        fiammakers1.renderer.enabled = true;
                        fiammakers2.renderer.enabled = true;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Only displays values; all of them are computed in FixedUpdate.
    /// </summary>
    void OnGUI()
    {
        GUI.skin = stile;
        // DERAPATA
        energia.value = Kersaccumulato / 200f;
        if (car.transform.localEulerAngles.y <= 45)
        {
            if (car.transform.localEulerAngles.y > 0)
            {
                // The drift bar is yaw divided by 45 on one side. At exactly 0°, neither branch
                // runs and the bar keeps its last value.
                slider.value = car.transform.localEulerAngles.y / 45;
            }
        }

        if (car.transform.localEulerAngles.y <= 360)
        {
            if (car.transform.localEulerAngles.y > 315)
            {

                // 0.0222 is roughly 1/45, so the other side maps the same way: a yaw of 315° gives
                // about 1.
                slider.value = 0.0222f * (360 - car.transform.localEulerAngles.y);
            }
           
        }
        // The multiplier and current points are only shown during a drift; multiplier is a label
        // and does not multiply the score.
        if (sliding)
        {
            uimultiplier.gameObject.SetActive(true);
            uimultiplier.text = "x" + multiplier.ToString();
            uiscore.gameObject.SetActive(true);
            uiscore.text = currentscore.ToString();
        }
        else
        {
            uimultiplier.gameObject.SetActive(false);
            uiscore.gameObject.SetActive(false);
        }
        // The banked total is always shown, whether or not the car is drifting.
        uitotal.text = "Total " + cumulatedScore.ToString();
    }
}
