using UnityEngine;
using System.Collections;

public class CarScriptAR1 : MonoBehaviour {
	public static bool fuoriPista1 = false;
	GameObject FollowCam;
	Quaternion lastRot1;
	float AngSpeed1;
	public ConfigurableJoint giunto1;
	
	float currentAngle1;
	float speed_prec1;
	public float inerziaLaterale1;
	public float CoefficienteSbandata1;
	public GameObject car1;
	public GameObject wheelFR1;
	public GameObject wheelFL1;
	public GameObject wheelRR1;
	public GameObject wheelRL1;
	float LateralTorque1;
	public float wheelspin1;
	public float maxwheelspin1;
	public float spinAccel1;
	Rigidbody ConnectBody1;
	Vector3 currentVelocity1;
	Vector3 car1LastPosition2;
	Vector3 Lastcar1Rotation2 ;
	GameObject Posizionamento1;
	
	Vector3 diff1;
	GameObject RotazioneAssoluta1;
	float diff1_angol;
	
	int cumulatedScore1;
	public GUISkin stile;	//stile usato per visualizzare i messaggi a video
	int currentscore1;	//punteggio sessione corrente
	bool sliding1; //bool che permette il caricamento del punteggio relativo porzione derapata
	int multiplier1;	//moltiplicatore di punteggio
	GUITexture batteria1;
	GUITexture energia1;
	//variabili per incrementare l'energia per la barretta di Kers
	int incrementalKers1; 
	int currentscore1prec;
	bool aumentaKers1;
	int Kersaccumulato1;
	public GameObject fiammakers1,fiammakers2;
	
	public static bool groundedAR1;
	
	private bool Sblocco;
	
	//per la musica
	
	public GameObject AudioObject;
	
	
	//menu per visualizzazione menu traccia
	public GUISkin trackon;
	
	//-----per l'apparizione del menu alla sinistra del display
	GUITexture slider;
	GUITexture riempi_slider;
	
	//---------
	
	//vuoto che contiene il cubo
	GameObject cube;
	GameObject Controller;
	GameObject Pos1;
	GameObject Rot1;
	GameObject prof1;
	GameObject ener1;
	
	GameObject slid1;
	GameObject fillslid1;
	
	//bool per capire se il reset del giunto e l'applicazione delle forze su macchina sono avvenute in maniera corretta
	bool resetfirstTime = false;
	
	public static bool imResetting1;
	
	//parametri di velocità e accelerazione, normali e con kers
	float VelocitaMassima;
	float AccelerNorm;
	float VelocitaBoost;
	float AcceleraBoost;
	
	//per sbloccare il reset del circuito dopo 2 secondi
	IEnumerator ResetPista() 
	{
		yield return new WaitForSeconds (2f);
		imResetting1 = true;
	}

	// Use this for initialization
	void Start () 
	{
		imResetting1 = false;
		
		//costringe la macchina a non saltare in aria
		rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		
		
		//musica
		AudioObject =  GameObject.Find("Musica");
		
		imResetting1 = false;
		
		Kersaccumulato1 = 0;
		
		//disattiva la musica
		Destroy(AudioObject);
		
		
		//assegnazione del vuoto padre del cubo alla variabile controller
		cube = GameObject.Find("/Character/Cube1");
		
		Pos1 = GameObject.Find("/Character/Controller");
		Rot1 = GameObject.Find("Character");
		Posizionamento1 = Pos1;
		RotazioneAssoluta1 = Rot1;
		
		//attacco del giunto nel punto del cubo
		giunto1.connectedBody = cube.rigidbody;
		
		//mi fissa il bacino del giunto al centro della base del cubo
		giunto1.connectedAnchor = new Vector3( -385.3767f , -3561.339f , -8918.346f );
		
		
		prof1 = GameObject.Find("Profilo batteria");
		ener1 = GameObject.Find("Energia batteria");
		
		slid1 = GameObject.Find("Slider");
		fillslid1 = GameObject.Find("RiempiSlider");
		
		
		//slider e riempislider
		slider = slid1.guiTexture;
		riempi_slider = fillslid1.guiTexture;
		
		//profilo e foglia kers
		batteria1 = prof1.guiTexture;
		energia1 = ener1.guiTexture;
		
		//definizione della variabile che riconnette al cubo so l'auto esce di pista
		ConnectBody1= giunto1.connectedBody;
		
		fuoriPista1 = false;
		if (CoefficienteSbandata1 == 0)
			CoefficienteSbandata1 = 1;
		
		
		//spostamento del centro di massa
		rigidbody.centerOfMass = new Vector3 (-0.3f,0,0);
		
			
		//rimette a tutto libertà di movimento delle componenti del rigidbody
		rigidbody.constraints = RigidbodyConstraints.None;
		
		
		//definisco parametri di velocità e accelerazione per le 4 tratte di multiplayer
		if(Application.loadedLevelName == "Multiplayerscene2")
		{
			VelocitaMassima = 0.08f;
			AccelerNorm = 0.05f;
			
			VelocitaBoost = 0.1f; 
			AcceleraBoost = 0.07f;
		
		}
		
		if(Application.loadedLevelName == "Multiplayerscene3")
		{
			VelocitaMassima = 0.06f;
			AccelerNorm = 0.04f;
			
			VelocitaBoost = 0.8f; 
			AcceleraBoost = 0.045f;
		
		}
		
		if(Application.loadedLevelName == "Multiplayerscene4")
		{
			VelocitaMassima = 0.04f;
			AccelerNorm = 0.04f;
			
			VelocitaBoost = 0.5f; 
			AcceleraBoost = 0.045f;
		
		}
		
		
		if(Application.loadedLevelName == "Multiplayerscene5")
		{
			VelocitaMassima = 0.045f;
			AccelerNorm = 0.04f;
			
			VelocitaBoost = 0.49f; 
			AcceleraBoost = 0.045f;
		
		}
		
	}
	
	
	/// <summary>
	/// Runs only the owner's physics and scoring; the reset flags at the top and bottom still run
	/// for every copy. On the first step imResetting1 is forced true and cleared at the end, so any
	/// off-track reset waits for a later step.
	/// </summary>
	void FixedUpdate () 
	{

		if(!fuoriPista1)
			imResetting1 = false;
		
		
		//finchè il resetfirsttimeè falso, il reset è sempre vero
		if(!resetfirstTime)
		{
			imResetting1 = true;
		}
		
		
		if (gameObject.networkView.isMine)
		{
			//se la ruota posteriore destra è a terra setta il booleano groundek vero
			if (Physics.Raycast(new Vector3(transform.position.x, transform.position.y+0.35f, transform.position.z),- Vector3.up, 0.18f)) 
			{
				groundedAR1 = true;
			}
			else
				groundedAR1 = false;

			
			// Base speed and acceleration are written every step unless a boost is both requested
			// and charged. The boost block further down then overwrites them in the same step.
			if(IntefacciaTouchMulti.imOverboosting == false || Kersaccumulato1==0)
			{
				//resetta i valori della macchina a quelli di base
				ControllerAR1.MaxSpeed = VelocitaMassima;
				ControllerAR1.Acceleration = AccelerNorm;
				
				fiammakers1.renderer.enabled = false;
				fiammakers2.renderer.enabled = false;
			}
			
			
			
			//---ruote--------
			if(fuoriPista1==false)
			{
				if(wheelspin1 < 0)
				{
					wheelspin1 = 0;	
				}
				
				//la velocità angolare delle ruote aumenta solo quando si è in accelerazione
				if( IntefacciaTouchMulti.imAccelerating)
				{	
					if(wheelspin1 < maxwheelspin1)
					{
						wheelspin1 = wheelspin1 + spinAccel1 * Time.deltaTime;
					}
					
					wheelFR1.transform.Rotate (wheelspin1,0,0);
					wheelFL1.transform.Rotate (wheelspin1,0,0);	
					wheelRR1.transform.Rotate (wheelspin1,0,0);
					wheelRL1.transform.Rotate (wheelspin1,0,0);
					
				}
				
				//nel caso si sia fermi , o comunque sia in decelerazione, la velocità  diminuisce
				if(!IntefacciaTouchMulti.imAccelerating)
				{
					if(wheelspin1>0)
					{
						wheelspin1 = wheelspin1 - (spinAccel1 * Time.deltaTime);
					}
					
					wheelFR1.transform.Rotate (wheelspin1,0,0);
					wheelFL1.transform.Rotate (wheelspin1,0,0);	
					wheelRR1.transform.Rotate (wheelspin1,0,0);
					wheelRL1.transform.Rotate (wheelspin1,0,0);
				}	
				
				///////////----------------


				//gestisce il cambio repentino dell'angolo delle rotazioni della macchina al variare dell'orientamento relativo alla box
				if((transform.localEulerAngles.y > 355 && lastRot1.y < 5) || (transform.localEulerAngles.y < 5 && lastRot1.y > 355)) 
				{
					AngSpeed1 = 0;
				}
				else
				{
					// localEulerAngles.y jumps between about 359 and 0 when crossing north. Both
					// wraps are zeroed above so they never read as a huge spin.
					AngSpeed1 = transform.localEulerAngles.y-lastRot1.y;  
				}
			
				// This must come after AngSpeed1 is computed, because it becomes the previous
				// angle for the next step.
				lastRot1.y = transform.localEulerAngles.y;   


				// LateralTorque1 has the sign of AngSpeed1, so the car keeps turning the way it is
				// already turning. CoefficienteSbandata1 scales it, and Start replaces 0 with 1.
				LateralTorque1 = AngSpeed1 * CoefficienteSbandata1;
			
			
				//se si accelera e l'angolo della rotazione tende a diminuire
				if(IntefacciaTouchMulti.imAccelerating && AngSpeed1<0)
				{
					//aggiunge una forza alla rotazione/angolazione in Y del transform della macchina
					car1.transform.Rotate(new Vector3(0.0f, LateralTorque1, 0.0f));
			
					//se la differenza di angolazione in Y con l'origine è superiore a 45
					if ( car1.transform.localEulerAngles.y < 315)
					{
						if ( car1.transform.localEulerAngles.y > 45)
						{
							// ResetPista sets imResetting1 two seconds later, and that triggers
							// the snap back below.
							StartCoroutine (ResetPista());
							car1LastPosition2 = transform.position;
							Lastcar1Rotation2 = transform.rotation.eulerAngles;
							fuoriPista1 = true;
					
							giunto1.connectedBody = null;
							giunto1.xMotion = ConfigurableJointMotion.Free;
							giunto1.yMotion = ConfigurableJointMotion.Free;
							giunto1.zMotion = ConfigurableJointMotion.Free;
							giunto1.angularXMotion = ConfigurableJointMotion.Free;
							giunto1.angularYMotion = ConfigurableJointMotion.Free;
							giunto1.angularZMotion = ConfigurableJointMotion.Free;
							rigidbody.AddForceAtPosition (new Vector3 (0, 10000 * rigidbody.velocity.magnitude, 0), new Vector3 (10, 0, 0));
							rigidbody.AddTorque(new Vector3(10000,0,0)); 		
						}
					}
				}
		
				//stessa cosa di sopra, al contrario
				if(AngSpeed1>0)
				{
					// The rotation is only added while yaw is still within 45. If the result
					// passes 45, the same off-track release runs with the opposite torque.
					if(car1.transform.localEulerAngles.y <= 45)
					{
						car1.transform.Rotate(new Vector3(0.0f, LateralTorque1, 0.0f));
						
						if (car1.transform.localEulerAngles.y > 45)
						{
							StartCoroutine (ResetPista());
							car1LastPosition2 = transform.position;
							Lastcar1Rotation2 = transform.rotation.eulerAngles;
							fuoriPista1 = true;
				 
				 			giunto1.connectedBody = null;
							giunto1.xMotion = ConfigurableJointMotion.Free;
							giunto1.yMotion = ConfigurableJointMotion.Free;
							giunto1.zMotion = ConfigurableJointMotion.Free;
							giunto1.angularXMotion = ConfigurableJointMotion.Free;
							giunto1.angularYMotion = ConfigurableJointMotion.Free;
							giunto1.angularZMotion = ConfigurableJointMotion.Free;
							rigidbody.AddForceAtPosition (new Vector3 (0, 10000 * rigidbody.velocity.magnitude, 0), new Vector3 (10, 0, 0));		
							rigidbody.AddTorque(new Vector3(-10000,0,0));	
						}
					}
				}
		
	
				//lerp alle rotazioni originarie se non si è in derapata (quindi in modalità no-drift mode
				if(!IntefacciaTouchMulti.imAccelerating)
				{
					if(car1.transform.localEulerAngles.y != 0)
					{
						currentAngle1 = car1.transform.localEulerAngles.y;
				
						if(car1.transform.localEulerAngles.y < 180){
					
							// Lerp toward 0 with t = 0.8 keeps 20 percent of the angle, so
							// rotating by minus that amount leaves 80 percent. Example: 30 becomes
							// 24.
							currentAngle1 = Mathf.Lerp(currentAngle1, 0.0f,0.8f);
							car1.transform.Rotate(new Vector3(0.0f, -currentAngle1, 0.0f));
						}
				
						if(car1.transform.localEulerAngles.y > 180)
						{
							// The mirror of the other side: 20 percent of the way back to 360.
							// Example: 330 becomes 336.
							currentAngle1 = Mathf.Lerp(360 - currentAngle1, 0.0f,0.8f);
							car1.transform.Rotate(new Vector3(0.0f, currentAngle1, 0.0f));
						}
						
					}
				}
			
			
				//gestione dei vari lerp se si lascia l'accelerazione
				//e se allo stesso tempo si sta sterzando
				//a seconda del valore della AngSpeed adesso può lerpare da 0 a 360 a piacimento
		
				if(AngSpeed1<0)
				{
					if(car1.transform.localEulerAngles.y < 180)
					{
						currentAngle1 = car1.transform.localEulerAngles.y;
					
						currentAngle1 = Mathf.Lerp(currentAngle1, 0.0f,0.8f);
				
						car1.transform.Rotate(new Vector3(0.0f, -currentAngle1, 0.0f));
					}
				}
		
				if(AngSpeed1>0)
				{
					if(car1.transform.localEulerAngles.y > 180)
					{
						currentAngle1 = car1.transform.localEulerAngles.y;
					
						currentAngle1 = Mathf.Lerp(360 - currentAngle1, 0.0f,0.8f);
						car1.transform.Rotate(new Vector3(0.0f, currentAngle1, 0.0f));
					}
				}
				
				
			//--------------------
			}
			
			
			//codice che gestisce il lerp alle posizioni di origine nel caso fuoriPista sia vero
			
			//il primo if è per fare in modo che la rotazione Y della macchina non segua la box
			//il secondo if serve per evitare strane rotazioni della macchina dopo il secondo
			//if perchè dopo l'InterfacciaTouch resetta il giunto e quindi le forze la macchina si comporta strana 
			if(fuoriPista1 &&imResetting1 == false)
			{
					//seguendo la logica della lerp del giunto...
					if (car1.transform.localEulerAngles.y < 180)
					{
						//se da fuori pista la distanza in gradi della macchina è minore di 180, le forzo la rotazione verso zero a piacimento
						car1.transform.Rotate(new Vector3(0.0f, - 1, 0.0f));
					}
					if(car1.transform.localEulerAngles.y > 180)
					{
						//caso speculare
						car1.transform.Rotate(new Vector3(0.0f, + 1, 0.0f));
					}
				
			}

			
			
			
			if(fuoriPista1 == true)
			{
				// The reset is a one-shot. The flag is cleared at once, and the body is made
				// kinematic so the joint can be rebuilt and the car moved without the solver
				// pushing back.
				if(imResetting1 == true)
				{
					imResetting1 = false;
					
					//disabilita tutto per evitare che interferisca con il resetting del giunto
					rigidbody.isKinematic = true;
				
				
				giunto1.xMotion = ConfigurableJointMotion.Locked;
				giunto1.yMotion = ConfigurableJointMotion.Free;
				giunto1.zMotion = ConfigurableJointMotion.Locked;
				giunto1.angularXMotion = ConfigurableJointMotion.Locked;
				
				giunto1.angularYMotion = ConfigurableJointMotion.Locked;
				
				// The ARRace scene locks angular Z; every other scene only limits it.
				if(Application.loadedLevelName == "ARRace")
					giunto1.angularZMotion = ConfigurableJointMotion.Locked;
				else
					giunto1.angularZMotion = ConfigurableJointMotion.Limited;
				

				//riposiziona al punto di origine la macchina
				
				//ruota la macchina con la box
				transform.eulerAngles = new Vector3(0, RotazioneAssoluta1.transform.localRotation.eulerAngles.y + 270, 0);
				transform.position = new Vector3(Posizionamento1.transform.position.x,Posizionamento1.transform.position.y + 0.5f, Posizionamento1.transform.position.z);
				
				//riabilita il rigidbody
				rigidbody.isKinematic = false;
					
				//riattaccamento del giunto
				giunto1.connectedBody = ConnectBody1;
				 
				//la macchina non è più fuori pista
				fuoriPista1 = false;	
					
					
				}
				
			}
			
			
			//assegna alla speed_prec la velocità minore associata a asse delle x
			speed_prec1= Mathf.Abs(rigidbody.velocity.x);
			
				
				//NUOVA GESTIONE DELLA LOGICA DEL PUNTEGGIO
					
					//fase1
					if (IntefacciaTouchMulti.imAccelerating && car1.transform.localEulerAngles.y > 10 && car1.transform.localEulerAngles.y < 20)
					{
						if(!fuoriPista1)
						{
							sliding1 = true;
							currentscore1 = currentscore1 + 5;
							multiplier1 = 1;
						
							//se la musica non è partita, la parte
							if (!audio.isPlaying)
								audio.Play();
						
						}
						
						if(fuoriPista1)
						{
							sliding1 = false;
							currentscore1 = 0;
						}
						
					}	
					
					//fase 2
					if ( car1.transform.localEulerAngles.y >= 20 && car1.transform.localEulerAngles.y < 40)
					{
						if(!fuoriPista1)
						{
						sliding1 = true;
						currentscore1 = currentscore1 + 10;
						multiplier1 = 2;
							
						//se la musica non è partita, la parte
						if (!audio.isPlaying)
							audio.Play();
						}
						
						
						if(fuoriPista1)
						{
							sliding1 = false;
							currentscore1 = 0;
						}

					}	
					
					//fase 3
					if ( car1.transform.localEulerAngles.y >= 40 && car1.transform.localEulerAngles.y < 45)
					{
						if(!fuoriPista1)
						{
						sliding1 = true;
						currentscore1 = currentscore1 + 50;
						multiplier1 = 5;
							
						//se la musica non è partita, la parte
						if (!audio.isPlaying)
							audio.Play();
						}
						
						
						if(fuoriPista1)
						{
							sliding1 = false;
							currentscore1 = 0;
						}
						
					}	
					
					//fase finale
					if ( car1.transform.localEulerAngles.y <= 10 && car1.transform.localEulerAngles.y >= 0)
					{		
						//accumula lo score
						cumulatedScore1 = cumulatedScore1 + currentscore1;
						sliding1 = false;
						currentscore1 = 0;
						
						//blocca la musica
						audio.Pause();
						
						
						
					}
					
					
					
					//fase 1 lato opposto
					if ( car1.transform.localEulerAngles.y < 350 && car1.transform.localEulerAngles.y > 340)
					{
						if(!fuoriPista1)
						{
							sliding1 = true;
							currentscore1 = currentscore1 + 5;
							multiplier1 = 1;
						
							//se la musica non è partita, la parte
							if (!audio.isPlaying)
								audio.Play();
						}
						
						if(fuoriPista1)
						{
							sliding1 = false;
							currentscore1 = 0;
						}
						
					}	
					
					//fase 2 lato opposto
					if ( car1.transform.localEulerAngles.y <= 340 && car1.transform.localEulerAngles.y > 320)
					{
						if(!fuoriPista1)
						{
							sliding1 = true;
							currentscore1 = currentscore1 + 10;
							multiplier1 = 2;
							
							//se la musica non è partita, la parte
							if (!audio.isPlaying)
								audio.Play();
						}
						
						
						if(fuoriPista1)
						{
							sliding1 = false;
							currentscore1 = 0;
						}

					}	
					
					//fase 3 lato opposto
					if ( car1.transform.localEulerAngles.y <= 320 && car1.transform.localEulerAngles.y > 315)
					{
						if(!fuoriPista1)
						{
							sliding1 = true;
							currentscore1 = currentscore1 + 50;
							multiplier1 = 5;
							
						//se la musica non è partita, la parte
						if (!audio.isPlaying)
							audio.Play();
						}
						
						
						if(fuoriPista1)
						{
							sliding1 = false;
							currentscore1 = 0;
						}
						
					}	
					
					//fase finale 350 g
					if ( car1.transform.localEulerAngles.y < 360 && car1.transform.localEulerAngles.y >= 350)
					{		
						//accumula lo score
						cumulatedScore1 = cumulatedScore1 + currentscore1;
						sliding1 = false;
						currentscore1 = 0;
						
						//blocca la musica
						audio.Pause();
						
						
						
					}
				
			
			//differenza di punteggio accumulato
			
			
			incrementalKers1 = incrementalKers1 + (cumulatedScore1 - currentscore1prec);
			
			// Only one 1000 is taken per step, so a bank of 2500 sets the flag once now and once
			// on the next step, leaving 500.
			if(incrementalKers1 >= 1000) 
			{
				aumentaKers1 = true;
				incrementalKers1 = incrementalKers1 - 1000;
			}
			
			// Kers gain is driven by the change in cumulatedScore1 since the last step, not by its
			// total. Every 1000 points gained set aumentaKers1, and each flag adds 20 to the bar,
			// capped at 200. Example: a drift banked at 1150 leaves 150 carried over toward the
			// next 20.
			currentscore1prec = cumulatedScore1;
			
			
			//se viene raggiunto un punteggio maggiore di 1000
			//funzione che aumenta la barra col kers
		
			if(aumentaKers1 == true && Kersaccumulato1 <= 200) 
			{
				Kersaccumulato1 = Kersaccumulato1 + 20;
				aumentaKers1 = false;
				
				if(Kersaccumulato1 > 200) 
				{
					Kersaccumulato1 = 200;
				}
			}

			// Each boosted step drains the bar by 1, so a full bar of 200 lasts 200 fixed steps.
			// Once it reaches 0 the check at the top restores the base speed and hides the flames.
			if(Kersaccumulato1 > 0 && IntefacciaTouchMulti.imOverboosting == true)
			{
				Kersaccumulato1 = Kersaccumulato1 - 1;
				
				//aumenta i valori della macchina per utilizzare il kers
				
				//questa variabile può essere incrementata oltre i limiti minimi di sicurezza, in quanto il KERS si puo  attivare solo sopra
				//i 40 km/h, quindi anche cambiando il centro di massa, il boost incrementerà la velocità garantendo la stabilità

				ControllerAR1.MaxSpeed = VelocitaBoost;
				ControllerAR1.Acceleration = AcceleraBoost;
				
				
				fiammakers1.renderer.enabled = true;
				fiammakers2.renderer.enabled = true;
			}



		}
	
	
		
		if(!resetfirstTime)
		{
			imResetting1 = false;
			resetfirstTime = true;
		}
		
	}
	
	
	//codice che definisce la label che compare a video
	void OnGUI()
	{
		if (gameObject.networkView.isMine == true)
		{
			
			GUI.skin = trackon;
			
			GUI.skin = stile;
		
			//aggiorna la posizione del profilo e della batteria sulla destra del display
			batteria1.pixelInset = new Rect(Screen.width*0.72f,Screen.height*0.83f,Screen.width*0.18f,Screen.height*0.08f);
			
			// The fill width is 0.0009 × screen width per kers unit. A full bar of 200 gives 0.18
			// × width, which matches the outline width set just above.
			energia1.pixelInset = new Rect(Screen.width*0.72f ,Screen.height*0.83f,Kersaccumulato1*0.0009f*Screen.width,Screen.height*0.08f);
		
		
			//aggiorna la posizione istantanea e il riempimento dello slider
			slider.pixelInset = new Rect(0.03f*Screen.width,0.4f*Screen.height,0.05f*Screen.width,0.4f*Screen.height);	
		
			if(car1.transform.localEulerAngles.y <= 45)
			{
				if(car1.transform.localEulerAngles.y > 0)
				{
			
					// The fill height is 0.0089 of screen height per degree. At 45 degrees that is
					// about 0.40, the slider's height. Yaw over 315 is read as 360 minus yaw, so
					// both drift sides fill the same way.
					riempi_slider.pixelInset = new Rect(0.031f*Screen.width,0.41f*Screen.height,0.048f*Screen.width, 0.0089f*(car1.transform.localEulerAngles.y)*Screen.height);
				}
			}
			
			if(car1.transform.localEulerAngles.y <= 360)
			{
				if(car1.transform.localEulerAngles.y > 315)
				{
					
					riempi_slider.pixelInset = new Rect(0.031f*Screen.width,0.41f*Screen.height,0.048f*Screen.width, 0.0089f*(360-car1.transform.localEulerAngles.y)*Screen.height);
				}
			}
			
			
			
			//vari effetti di label di visualizzazione del punteggio
			if(sliding1)
			{
			
				// Each label is drawn in black twice, shifted by 2 pixels, and then in white on
				// top, which gives the text a shadow.
				stile.label.fontSize = (Screen.height/20);
				stile.label.normal.textColor = Color.black;
				GUI.Label(new Rect(Screen.width/2+2,Screen.height*0.1f,Screen.width*0.2f,Screen.height*0.2f), currentscore1.ToString());
				GUI.Label(new Rect(Screen.width/2,-2+Screen.height*0.1f,Screen.width*0.2f,Screen.height*0.2f), currentscore1.ToString());
				stile.label.normal.textColor = Color.white; 
				GUI.Label(new Rect(Screen.width/2,Screen.height*0.1f,Screen.width*0.2f,Screen.height*0.2f), currentscore1.ToString());
				
				//effetto moltiplicatore
				stile.label.fontSize = (Screen.height/16);
				
				stile.label.normal.textColor = Color.black;
				GUI.Label(new Rect(Screen.width/2+2,Screen.height*0.02f,0.25f*Screen.width,0.25f*Screen.height), "x"+multiplier1.ToString());
				GUI.Label(new Rect(Screen.width/2,-2+Screen.height*0.02f,0.25f*Screen.width,0.25f*Screen.height), "x"+multiplier1.ToString());
				stile.label.normal.textColor = Color.white; 
				GUI.Label(new Rect(Screen.width/2,Screen.height*0.02f,0.25f*Screen.width,0.25f*Screen.height), "x"+multiplier1.ToString());
			
			
			}
			
			stile.label.fontSize = (Screen.height/18);
			stile.label.normal.textColor = Color.black;	
			GUI.Label(new Rect(2+Screen.width*0.75f,Screen.height*0.02f,Screen.width*0.3f,Screen.height*0.2f), "Total " + cumulatedScore1.ToString());
			GUI.Label(new Rect(Screen.width*0.75f,-2+Screen.height*0.02f,Screen.width*0.3f,Screen.height*0.2f), "Total " + cumulatedScore1.ToString());
			stile.label.normal.textColor = Color.white;
			GUI.Label(new Rect(Screen.width*0.75f,Screen.height*0.02f,Screen.width*0.3f,Screen.height*0.2f), "Total " + cumulatedScore1.ToString());
		}
		
			
	}
	
	void OnCollisionEnter(Collision other) {
		if(other.collider.name == "Car2(Clone)")
		{
			Sblocco = true;
		}	
	}
}
