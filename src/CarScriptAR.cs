/*
 * Drives a player car in the AR race scenes each physics step. The body's yaw change between steps
 * is scaled and applied to the child car object as a drift angle. A drift past 45 degrees either
 * way counts as a crash: the ConfigurableJoint is detached, the body is flung, and two seconds
 * later it is put back at Posizionamento. While on track, drift-angle bands earn points that are
 * banked when the angle returns near zero. Each 1000 banked points adds 20 to a boost charge
 * capped at 200, which raises ControllerAR's speed limits while IntefacciaTouch.imOverboosting is
 * set.
 */
using UnityEngine;
using System.Collections;

public class CarScriptAR : MonoBehaviour {
	private GameObject FollowCam;
	private Quaternion lastRot;
	private float AngSpeed;
	public ConfigurableJoint giunto;
	private float currentAngle;
	private float speed_prec;
	public float	inerziaLaterale;
	public float CoefficienteSbandata;
	public GameObject car;
	public GameObject wheelFR;
	public GameObject wheelFL;
	public GameObject wheelRR;
	public GameObject wheelRL;
	private float LateralTorque;
	public float wheelspin;
	public float maxwheelspin;
	public float spinAccel;
	/// <summary>
	/// Body the joint was connected to at Start; the crash code clears giunto.connectedBody and the
	/// reset code restores it from here.
	/// </summary>
	private Rigidbody ConnectBody;
	private Vector3 currentVelocity;
	/// <summary>
	/// Static, so one value is shared by every instance; true from a crash until the reset block
	/// repositions the car, and while true no drift points are earned and the unbanked score is
	/// zeroed.
	/// </summary>
	public static bool fuoriPista;
	private Vector3 CarLastPosition;
	private Vector3 LastCarRotation;
	public GameObject Posizionamento;
	private Vector3 diff;
	public GameObject RotazioneAssoluta;
	private float diff_angol;
	/// <summary>
	/// Banked drift points; its growth per step feeds the boost charge.
	/// </summary>
	private int cumulatedScore;
	public GUISkin stile;
	/// <summary>
	/// Unbanked points of the current drift, added every physics step spent in a scoring band.
	/// </summary>
	private int currentscore;
	private bool sliding;
	private int multiplier;
	public GUITexture batteria;
	public GUITexture energia;
	/// <summary>
	/// Banked points not yet turned into boost charge; each 1000 of them buys one 20-unit charge.
	/// </summary>
	private int incrementalKers;
	private int currentscoreprec;
	private bool aumentaKers;
	/// <summary>
	/// Boost charge, kept in 0..200 and spent at one unit per physics step of boosting.
	/// </summary>
	private int Kersaccumulato;
	public GameObject fiammakers1;
	public GameObject fiammakers2;
	public static 	bool groundedAR;
	/// <summary>
	/// Set by the first tap on the start button; until then the button is drawn and the Y position
	/// stays frozen.
	/// </summary>
	private bool Sblocco;
	public GameObject AudioObject;

	/* - - - - - - - - - - - COMPONENTI DI RITORNO ALLA NORMALITA' - - - - - - - - - - - - - - - */
	private bool imResetting;

	/// <summary>
	/// Started by each crash branch; the flag it sets is cleared again by FixedUpdate whenever
	/// fuoriPista is false, so it only takes effect while the car is still off track.
	/// </summary>
	IEnumerator ResetCar(){
				
						yield return new WaitForSeconds (2);
						imResetting = true;

	}
	/* - - - - - - - - - - FINE COMPONENTI DI RITORNO ALLA NORMALITA' - - - - - - - - - - - - - */

	/* - - - INIZIO TESTO ITALIANO - - - */

	public string tapwhen;
	

	/* - - - INIZIO INIZIALIZZAZIONI - - - */
	void Start(){
		// The battery frame is 18% of the screen wide; the energia fill drawn in OnGUI reaches the
		// same width at full charge (200 * 0.0009 = 0.18).
		batteria.pixelInset = new Rect(Screen.width * 0.72f, Screen.height * 0.83f, Screen.width * 0.18f, Screen.height*0.08f);
		// Holds the car at its height until the player taps the start button in OnGUI, which
		// removes all constraints.
		rigidbody.constraints = RigidbodyConstraints.FreezePositionY;
		AudioObject = GameObject.Find ("Musica");
		Kersaccumulato = 0;
		Destroy (AudioObject);
		// Saved before any crash can clear it, so the reset can reconnect the joint to the same
		// body.
		ConnectBody = giunto.connectedBody;
		fuoriPista = false;
		// A zero coefficient would make every drift angle zero, so it defaults to 1.
		if(CoefficienteSbandata == 0){
			CoefficienteSbandata = 1;
		}
		rigidbody.centerOfMass = new Vector3(-0.3f, 0.26f, 0);
		//Controlla se la variabile "Lingua" nelle player prefs esiste... [if("Lingua" non esiste)]  lancia la lingua in inglese
		if(!PlayerPrefs.HasKey("Lingua") || PlayerPrefs.GetString("Lingua") == "Inglese"){
			tapwhen = "Tap when you see the track";
		}
		//se esiste controlla se è in italiano.. in caso afermativo lancia la traduzione in italiano
		if(PlayerPrefs.GetString("Lingua") == "Italiano"){
			tapwhen = "Fai tap quando vedi la pista!";		
		}
		//altrimenti cerca se è in spagnolo...
		
		if(PlayerPrefs.GetString("Lingua") == "Spagnolo"){
			tapwhen ="Haga clic cuando se ve la pista!";		
		}
		//altrimenti cerca se è in portoghese...
		
		if(PlayerPrefs.GetString("Lingua") == "Portoghese"){
			tapwhen = "Clique quando voce ve a pista!";		
		}

	}
	/* - - - FINE TESTO ITALIANO - - - */
	void FixedUpdate () {
		// Clears the flag every step while on track, so the reset branch below runs only after a
		// crash has set fuoriPista and the two-second ResetCar coroutine has then set imResetting.
		if(!fuoriPista){
			imResetting = false;
		}

		// The ray starts 0.35 above the pivot and reaches 0.18 down, so it reports ground only for
		// a collider between 0.17 and 0.35 above the pivot.
		if(Physics.Raycast(new Vector3(transform.position.x, transform.position.y + 0.35f, transform.position.z),  -Vector3.up, 0.18f)){
			groundedAR = true;
		}
		else{
			groundedAR = false;
		}

		/* - - - - - - - - - - - INIZIO SEQUENZA LINEA TEMPO - - - - - - - - - - - */

		if(!IntefacciaTouch.imOverboosting || Kersaccumulato == 0 ){
			if(Application.loadedLevelName == "ARRace2"){
				ControllerAR.MaxSpeed = 0.08f;
					ControllerAR.Acceleration = 0.05f;
				fiammakers1.renderer.enabled = false;
				fiammakers2.renderer.enabled = false;
			
			}
			if(Application.loadedLevelName == "ARRace"){
				ControllerAR.MaxSpeed = 0.18f;
				ControllerAR.Acceleration = 0.07f;
				fiammakers1.renderer.enabled = false;
				fiammakers2.renderer.enabled = false;

			}
			if(Application.loadedLevelName == "ARRace4"){
				ControllerAR.MaxSpeed = 0.06f;
					ControllerAR.Acceleration = 0.05f;
				fiammakers1.renderer.enabled = false;
				fiammakers2.renderer.enabled = false;
				
			}
			if(Application.loadedLevelName == "ARRace3"){
				ControllerAR.MaxSpeed = 0.08f;
				ControllerAR.Acceleration = 0.07f;
				fiammakers1.renderer.enabled = false;
				fiammakers2.renderer.enabled = false;
				
			}
			if(Application.loadedLevelName == "ARRace5"){
				ControllerAR.MaxSpeed = 0.08f;
				ControllerAR.Acceleration = 0.07f;
				fiammakers1.renderer.enabled = false;
				fiammakers2.renderer.enabled = false;
				
			}
		}
	
		/* - - - - - - - - - - - FINE SEQUENZA LINEA TEMPO - - - - - - - - - - - */
	
		/* - - - - - - - - - - - INIZIO SEQUENZA RESET AUTO IN STANDARD - - - - - - - - - - - */
			if(fuoriPista == false){
				// Deceleration subtracts a fixed step and can overshoot below zero, so it is
				// clamped here on the next step.
				if(this.wheelspin < 0){
					this.wheelspin = 0;
				}
				
				// Spin grows by spinAccel per second while accelerating and falls at the same rate
				// otherwise; spinAccel 10 at a 0.02 s step changes it by 0.2 each step, applied as
				// degrees of X rotation per step to all four wheels.
				if(IntefacciaTouch.imAccelerating){
					if(this.wheelspin < maxwheelspin){
						this.wheelspin += spinAccel * Time.deltaTime;
					}
					wheelFR.transform.Rotate(this.wheelspin, 0, 0);
					this.wheelFL.transform.Rotate(this.wheelspin, 0, 0);
					wheelRR.transform.Rotate(this.wheelspin, 0, 0);
					wheelRL.transform.Rotate(this.wheelspin, 0, 0);
					
				}
				if(!IntefacciaTouch.imAccelerating){
					if(this.wheelspin > 0){
						this.wheelspin -= spinAccel * Time.deltaTime;
					}
					wheelFR.transform.Rotate(this.wheelspin, 0, 0);
					this.wheelFL.transform.Rotate(this.wheelspin, 0, 0);
					wheelRR.transform.Rotate(this.wheelspin, 0, 0);
					wheelRL.transform.Rotate(this.wheelspin, 0, 0);
				}
				//RILEVAZIONE ANGOLO EULERO
				if((transform.localEulerAngles.y > 355 && lastRot.y < 5) || (transform.localEulerAngles.y < 5 && lastRot.y > 355)){
					AngSpeed = 0;
				}
				else{
					AngSpeed = transform.localEulerAngles.y - lastRot.y;
				}
				
				// lastRot.y serves only as a plain store for the previous Euler yaw in degrees,
				// not as a quaternion component.
				lastRot.y = transform.localEulerAngles.y;
				
			
				// AngSpeed -1.5 degrees with CoefficienteSbandata 4 rotates the car object by -6
				// degrees this step.
				LateralTorque = AngSpeed * CoefficienteSbandata;
				
				
				// Leftward body turns only add drift while accelerating; once the car's local yaw
				// lands strictly between 45 and 315, the turn counts as a crash.
				if(IntefacciaTouch.imAccelerating){
					if(AngSpeed < 0){
						//gira la macchina
						car.transform.Rotate(new Vector3(0, LateralTorque, 0));
						if(car.transform.localEulerAngles.y < 315){
							if(car.transform.localEulerAngles.y > 45){
								
								StartCoroutine(ResetCar());
								CarLastPosition = transform.position;
								LastCarRotation = transform.rotation.eulerAngles;
								fuoriPista = true;
								
								// The joint is detached and fully locked before the push, so the
								// speed-scaled upward force and the X torque throw the body; the
								// force acts at world point (10, 0, 0).
								giunto.connectedBody = null;
								giunto.xMotion = ConfigurableJointMotion.Locked;
								giunto.yMotion = ConfigurableJointMotion.Locked;
								giunto.zMotion = ConfigurableJointMotion.Locked;
								giunto.angularXMotion = ConfigurableJointMotion.Locked;
								giunto.angularYMotion = ConfigurableJointMotion.Locked;
								giunto.angularZMotion =	ConfigurableJointMotion.Locked;
								rigidbody.AddForceAtPosition(new Vector3(0, 10000 * rigidbody.velocity.magnitude, 0), new Vector3(10, 0, 0));
								rigidbody.AddTorque(new Vector3(10000, 0, 0));
							}
						}
					}
				}
				
				// Rightward turns add drift whether or not the player accelerates, but only while
				// yaw is at most 45; a step that carries it past 45 triggers the same crash with
				// the torque reversed.
				if(AngSpeed > 0){
					if(car.transform.localEulerAngles.y <= 45){
						car.transform.Rotate(new Vector3(0, LateralTorque, 0));						
						if(car.transform.localEulerAngles.y > 45){
							StartCoroutine(ResetCar());
							
							CarLastPosition = transform.position;
							LastCarRotation = transform.rotation.eulerAngles;
							fuoriPista = true;
							
							giunto.connectedBody = null;
							giunto.xMotion = ConfigurableJointMotion.Locked;
							giunto.yMotion = ConfigurableJointMotion.Locked;
							giunto.zMotion = ConfigurableJointMotion.Locked;
							giunto.angularXMotion = ConfigurableJointMotion.Locked;
							giunto.angularYMotion = ConfigurableJointMotion.Locked;
							giunto.angularZMotion =	ConfigurableJointMotion.Locked;
							rigidbody.AddForceAtPosition(new Vector3(0, 10000 * rigidbody.velocity.magnitude, 0), new Vector3(10, 0, 0));
							rigidbody.AddTorque(new Vector3(-10000, 0, 0));
							
							
						}
					}
				}
			
				// Off the throttle, Lerp(a, 0, 0.8) yields 0.2a, so each step removes 20% of the
				// drift: 30 degrees becomes 24; at yaw 340 the 20-degree drift gives +4, which
				// brings yaw to 344.
				if(!IntefacciaTouch.imAccelerating){
				
					if(car.transform.localEulerAngles.y != 0){
					
						currentAngle = car.transform.localEulerAngles.y;
						if(car.transform.localEulerAngles.y < 180){
							currentAngle = Mathf.Lerp( currentAngle, 0, 0.8f);
							car.transform.Rotate( new Vector3(0, -currentAngle, 0));
						}	
						if(car.transform.localEulerAngles.y > 180){
							currentAngle = Mathf.Lerp(360 - currentAngle, 0, 0.8f);
							car.transform.Rotate( new Vector3(0, currentAngle, 0));
						}						
					}
				}
			
				// Turning against an existing drift also removes 20% of it per step: a negative
				// AngSpeed straightens a drift below 180, a positive one a drift above 180.
				if(AngSpeed < 0){
					if(car.transform.localEulerAngles.y < 180){
						currentAngle = car.transform.localEulerAngles.y;
						currentAngle = Mathf.Lerp( currentAngle, 0, 0.8f);
						car.transform.Rotate( new Vector3(0, -currentAngle, 0));
				
					}
				}
				if(AngSpeed > 0 ){
					if(car.transform.localEulerAngles.y > 180){
						currentAngle = car.transform.localEulerAngles.y;
						currentAngle = Mathf.Lerp( 360 - currentAngle, 0, 0.8f);
						car.transform.Rotate( new Vector3(0, currentAngle, 0));
			
					}					
				}
			}
	
		/* - - - - - - - - - - - FINE SEQUENZA RESET AUTO IN STANDARD - - - - - - - - - - - */
	
	
		/* - - - - - - - - - - - INIZIO SEQUENZA RESET AUTO FUORI PISTA - - - - - - - - - - - */
	
		if(fuoriPista && !imResetting){

			if(car.transform.localEulerAngles.y < 180){
				car.transform.Rotate( new Vector3(0, -1, 0));
			}	
			if(car.transform.localEulerAngles.y > 180){
				car.transform.Rotate( new Vector3(0, 1, 0));
			}
			
		}

		// The body is made kinematic while it is moved and made dynamic again before the joint
		// reconnects; only ARRace frees angular Z, and the other scenes limit it.
		if(fuoriPista && imResetting){

			rigidbody.isKinematic = true;
			giunto.xMotion = ConfigurableJointMotion.Locked;
			giunto.yMotion = ConfigurableJointMotion.Free;
			giunto.zMotion = ConfigurableJointMotion.Locked;
			giunto.angularXMotion = ConfigurableJointMotion.Locked;
			giunto.angularYMotion = ConfigurableJointMotion.Locked;
			if(Application.loadedLevelName == "ARRace"){
				giunto.angularZMotion =	ConfigurableJointMotion.Free;
			}
				else{
					giunto.angularZMotion =	ConfigurableJointMotion.Limited;
				}
				// Heading comes from RotazioneAssoluta's local yaw plus 270, and position from
				// Posizionamento raised by 0.5.
				transform.eulerAngles = new Vector3(0, RotazioneAssoluta.transform.localRotation.eulerAngles.y + 270, 0);
				transform.position = new Vector3(Posizionamento.transform.position.x, Posizionamento.transform.position.y + 0.5f, Posizionamento.transform.position.z) ;
				rigidbody.isKinematic = false;
				giunto.connectedBody = ConnectBody;
				// Clearing fuoriPista here lets the next step clear imResetting and resume normal
				// handling.
				fuoriPista = false;
		}
		
		/* - - - - - - - - - - - FINE SEQUENZA RESET AUTO FUORI PISTA - - - - - - - - - - - */
	
		//AIUTI IN CURVA
		speed_prec = Mathf.Abs(rigidbody.velocity.x);
		
		
		/* - - - - - - - - - - - INIZIO SEQUENZA RESET AUTO IN STANDARD - - - - - - - - - - - */
		if(IntefacciaTouch.imAccelerating){
			if(car.transform.localEulerAngles.y > 10){
				if(car.transform.localEulerAngles.y <  20){
					if(fuoriPista == false){
						sliding = true;
						currentscore += 5;
						multiplier = 1;
						if(!audio.isPlaying){
							audio.Play();
						}
					}
					if(fuoriPista == true){
						sliding = false;
						currentscore = 0;
					}
				}
			}
		}
		if(car.transform.localEulerAngles.y >= 20){
			if(car.transform.localEulerAngles.y <  40){
				if(fuoriPista == false){
						sliding = true;
						currentscore += 10;
						multiplier = 2;
					if(!audio.isPlaying){
							audio.Play();
						}
					}
				if(fuoriPista == true){
						sliding = false;
						currentscore = 0;
					}
			}
		}
		if(car.transform.localEulerAngles.y >= 40){
			if(car.transform.localEulerAngles.y < 45){
				if(fuoriPista == false){
					sliding = true;
					currentscore += 50;
					multiplier = 5;
					if(!audio.isPlaying){
						audio.Play();
					}
				}
				if(fuoriPista == true){
						sliding = false;
						currentscore = 0;
					}
			}
		}
		// Yaw 0–10 or 350–360 ends a drift: the unbanked points join cumulatedScore, are zeroed,
		// and the drift sound pauses; later steps near straight add zero.
		if(car.transform.localEulerAngles.y <= 10){
			if(car.transform.localEulerAngles.y >= 0){
				cumulatedScore += currentscore;
				sliding = false;
				currentscore = 0;
				audio.Pause();
			}
		}
		if(car.transform.localEulerAngles.y < 350){
			if(car.transform.localEulerAngles.y >  340){
				if(fuoriPista == false){
						sliding = true;
						currentscore += 5;
						multiplier = 1;
						if(!audio.isPlaying){
							audio.Play();
						}
					}
					if(fuoriPista == true){
						sliding = false;
						currentscore = 0;
					}
			}
		}
		if(car.transform.localEulerAngles.y <= 340){
			if(car.transform.localEulerAngles.y >  320){
				if(fuoriPista == false){
						sliding = true;
						currentscore += 10;
						multiplier = 2;
					if(!audio.isPlaying){
							audio.Play();
						}
					}
				if(fuoriPista == true){
						sliding = false;
						currentscore = 0;
					}
			}
		}
		if(car.transform.localEulerAngles.y <= 320){
			if(car.transform.localEulerAngles.y > 315){
				if(fuoriPista == false){
					sliding = true;
					currentscore += 50;
					multiplier = 5;
					if(!audio.isPlaying){
						audio.Play();
					}
				}
				if(fuoriPista == true){
						sliding = false;
						currentscore = 0;
					}
			}
		}
		if(car.transform.localEulerAngles.y < 360){
			if(car.transform.localEulerAngles.y >= 350){
				cumulatedScore += currentscore;
				sliding = false;
				currentscore = 0;
				audio.Pause();
			}
		}
        
		//CALCOLO KERS
		incrementalKers += cumulatedScore - currentscoreprec;
		if(incrementalKers >= 1000){
			aumentaKers = true;
			incrementalKers = incrementalKers - 1000;
		}
		currentscoreprec = cumulatedScore;
		// Each charge adds 20, clamped to 200, so ten charges fill it; at 200 the charge is still
		// consumed and the value clamps back.
		if(aumentaKers && Kersaccumulato <= 200){
			Kersaccumulato += 20;
			aumentaKers = false;
			if(Kersaccumulato > 200){
				Kersaccumulato = 200;
			}
		}
		// A full charge of 200 lasts 200 physics steps (4 s at 0.02 s) with both flames shown;
		// when it hits zero, the base-speed block restores the track limits on the next step.
		if(Kersaccumulato > 0 &&  IntefacciaTouch.imOverboosting){
				Kersaccumulato -= 1;
				// Acceleration 0.07 while boosting, unless the track sets its own below.
				ControllerAR.Acceleration = 0.07f;
				if(Application.loadedLevelName == "ARRace2" || Application.loadedLevelName == "ARRace5"){
					ControllerAR.MaxSpeed = 0.1f;
				}
				if(Application.loadedLevelName == "ARRace"){
					ControllerAR.MaxSpeed = 0.22f;
				}
				if(Application.loadedLevelName == "ARRace4"){
					ControllerAR.MaxSpeed = 0.06f;
				}
				if(Application.loadedLevelName == "ARRace3"){
					ControllerAR.MaxSpeed = 0.1f;
						ControllerAR.Acceleration = 0.09f;
					}

				fiammakers1.renderer.enabled = true;
				fiammakers2.renderer.enabled = true;
			}
	}


	void OnGUI () {
	
		// The centred 400×400 button shows the localized tapwhen text; tapping it lifts the Y
		// freeze set in Start and hides the button from then on.
		if (!Sblocco){

			if(GUI.Button(new Rect(Screen.width / 2 - 200,Screen.height / 2 - 200,400,400), tapwhen)){
				rigidbody.constraints = RigidbodyConstraints.None;
				Sblocco = true;
			}
	}
		GUI.skin = stile;
		// Fill width grows linearly with the charge: 100 units gives 9% of the screen width, 200
		// gives 18%.
		energia.pixelInset = new Rect(Screen.width * 0.72f, Screen.height * 0.83f, Kersaccumulato * 0.0009f * Screen.width, Screen.height*0.08f);
		
		/* - - - - - - - - - - - INIZIO SEQUENZA LINEA TEMPO - - - - - - - - - - - */
		if(sliding == true){
			// Each label is drawn black at +2 x and at -2 y, then white on top, which gives the
			// text a dark edge.
			stile.label.fontSize = Screen.height/20;
			stile.label.normal.textColor = Color.black;
			GUI.Label(new Rect(Screen.width/2 + 2, Screen.height * 0.1f, Screen.width*0.2f, Screen.height*0.2f), currentscore.ToString());
			GUI.Label(new Rect(Screen.width/2, -2 +Screen.height * 0.1f, Screen.width*0.2f, Screen.height * 0.2f), currentscore.ToString());
			stile.label.normal.textColor = Color.white;
			GUI.Label(new Rect(Screen.width/2, Screen.height * 0.1f, Screen.width*0.2f, Screen.height * 0.2f), currentscore.ToString());
			stile.label.fontSize = Screen.height/16;
			stile.label.normal.textColor = Color.black;
			GUI.Label(new Rect(Screen.width/2 + 2, Screen.height * 0.02f, 0.25f* Screen.width, 0.25f *Screen.height), "x"+ multiplier.ToString());
			GUI.Label(new Rect(Screen.width/2, -2 + Screen.height * 0.02f, 0.25f* Screen.width, 0.25f* Screen.height), "x"+ multiplier.ToString());
			stile.label.normal.textColor = Color.white;
			GUI.Label(new Rect(Screen.width/2, Screen.height * 0.02f, 0.25f* Screen.width, 0.25f* Screen.height), "x"+ multiplier.ToString());
		}
		// The running total is always drawn, with the same black-then-white layering.
		stile.label.fontSize = Screen.height/18;
		stile.label.normal.textColor = Color.black;
		GUI.Label(new Rect(2 + Screen.width * 0.75f, Screen.height * 0.02f, Screen.width*0.3f, Screen.height* 0.2f), "Total "+ cumulatedScore.ToString());
		GUI.Label(new Rect( Screen.width * 0.75f, -2 + Screen.height * 0.02f, Screen.width* 0.3f, Screen.height*0.2f), "Total "+ cumulatedScore.ToString());
		stile.label.normal.textColor = Color.white;
		GUI.Label(new Rect( Screen.width * 0.75f, Screen.height * 0.02f, Screen.width * 0.3f, Screen.height* 0.2f), "Total "+ cumulatedScore.ToString());
		
		/* - - - - - - - - - - - FINE SEQUENZA LINEA TEMPO - - - - - - - - - - - */
	}
}
