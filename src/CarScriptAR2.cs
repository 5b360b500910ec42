/*
 * Drives one networked player's car in an AR race. Start attaches the car's joint to a controller
 * body and picks speed limits for the scene. FixedUpdate runs the physics-step logic only for the
 * locally owned instance, and OnGUI draws that owner's HUD. Each step reads the car's yaw rate and
 * skews the child car2 sideways into a drift; when the skew passes 45 degrees either way, the
 * joint is cut and the car is thrown off. A two-second coroutine then raises the shared
 * imResetting2 flag, and the next step respawns the car at the controller. Drift angle bands build
 * a running score that is banked on straightening, and every 1000 banked points charge a boost
 * meter that is spent while overboosting.
 */
using UnityEngine; 
using System.Collections; 
 

public class CarScriptAR2 : MonoBehaviour{
	
	/// <summary>
	/// Static, so every instance shares it; it is set when the skew passes 45 degrees and cleared
	/// by the respawn block.
	/// </summary>
	public static bool fuoriPista2 = false;
	private GameObject FollowCam;
	/// <summary>
	/// Only y is used; it holds last step's local yaw for the yaw-rate difference.
	/// </summary>
	private Quaternion lastRot2; 
	/// <summary>
	/// Degrees of yaw per physics step, either sign, zeroed across the 0/360 wrap.
	/// </summary>
	private float AngSpeed2;  
	public ConfigurableJoint giunto2; 
	private float currentAngle2; 
	private float speed_prec2;  
	public float inerziaLaterale2; 
	public float CoefficienteSbandata2; 
	public GameObject car2;
	public GameObject wheelFR2;
	public GameObject wheelFL2;
	public GameObject wheelRR2;
	public GameObject wheelRL2;
	private float LateralTorque2; 
	public float wheelspin2;
	public float maxwheelspin2;
	public float spinAccel2;
	/// <summary>
	/// The controller body the joint is attached to in Start, kept so respawn can reattach it after
	/// a crash cuts the joint.
	/// </summary>
	private Rigidbody ConnectBody2;
	private GUITexture slider;  
	private GUITexture riempi_slider;
	Vector3 currentVelocity2;
	Vector3 car2LastPosition2; 
	Vector3 Lastcar2Rotation2;
	private GameObject Posizionamento2;
	private Vector3 diff2; 
	private GameObject RotazioneAssoluta2;
	private float diff2_angol; 
	private GameObject slid1;
	private GameObject fillslid1; 
	
	//Score Variables
	private int cumulatedScore2 = 0;
	public GUISkin stile;
	private int currentscore2 = 0;  
	private bool sliding2;    
	private int multiplier2;
	private GUITexture batteria2;
	private GUITexture energia2;
	private bool resetfirstTime; 
	/// <summary>
	/// Banked points not yet turned into boost charge; each full 1000 is traded for one grant.
	/// </summary>
	private int incrementalKers2 = 0;  
	private int currentscore2prec = 0;
	private bool aumentaKers2 = false;
	/// <summary>
	/// Boost charge from 0 to 200; each boosting step spends 1, and OnGUI draws it as the battery
	/// bar width.
	/// </summary>
	private int Kersaccumulato2;
	public GameObject fiammakers1;
	public GameObject fiammakers2;
	public static bool groundedAR2;
	private float VelocitaMassima;   
	private float AccelerNorm;
	private float VelocitaBoost;
	private float AcceleraBoost;
	public GameObject AudioObject;
	public GUISkin trackon;
	private GameObject prof2; 
	private GameObject ener2;
	private GameObject cube2;  
	private GameObject Controller2; 
	private GameObject Pos2; 
	private GameObject Rot2;
	/// <summary>
	/// Static; ResetPista sets it true two seconds after the car goes off track, and the respawn
	/// block consumes it.
	/// </summary>
	public static bool imResetting2;  




 /// <summary>
 /// Only raises the flag after the delay; the respawn happens in the next FixedUpdate that sees
 /// both flags set.
 /// </summary>
 private IEnumerator ResetPista() {
		yield return new WaitForSeconds(2.0f); 
		imResetting2 = true;
  }

void Start () { 
			
		slid1 = GameObject.Find("Slider"); 
		fillslid1 = GameObject.Find("RiempiSlider");  
		
		slider = slid1.guiTexture;
		riempi_slider = fillslid1.guiTexture; 
		// Constraints stay frozen while the joint is set up below and are released once it is
		// attached.
		rigidbody.constraints = RigidbodyConstraints.FreezeAll; 
		
		AudioObject = GameObject.Find("Musica"); 
		imResetting2 = false;  
		Kersaccumulato2 = 0; 
		Destroy(AudioObject);
		cube2 = GameObject.Find("/Character2/Cube2");
		Pos2= GameObject.Find("/Character2/Controller2");
		Rot2 = GameObject.Find("Character2"); 
		prof2= GameObject.Find("Profilo batteria"); 
		ener2= GameObject.Find("Energia batteria");  
		Posizionamento2 = Pos2;
		RotazioneAssoluta2 = Rot2;
		batteria2 = prof2.guiTexture;
		energia2 = ener2.guiTexture;
		imResetting2 = false;
		// The joint ties this body to Cube2 under Character2; that body is stored so it can be
		// reconnected after a crash.
		giunto2.connectedBody = cube2.rigidbody; 
		ConnectBody2 = giunto2.connectedBody; 
		rigidbody.constraints = RigidbodyConstraints.None; 
		fuoriPista2 = false;
		// A zero coefficient would make the lateral torque always zero, so it defaults to 1.
		if (CoefficienteSbandata2 == 0) {
			CoefficienteSbandata2 = 1; 
			} 			
		rigidbody.centerOfMass = new Vector3(-0.3f,0,0); 
		
		// Speed and acceleration per level; in a scene not named here all four stay 0, and those
		// zeros are what get assigned to the controller.
		if(Application.loadedLevelName=="Multiplayerscene2") {
			VelocitaMassima = 0.080f; 
			AccelerNorm = 0.050f; 
			VelocitaBoost = 0.100f; 
			AcceleraBoost = 0.070f; 
		}
		
		if(Application.loadedLevelName=="Multiplayerscene3") {
			VelocitaMassima = 0.060f; 
			AccelerNorm = 0.040f; 
			VelocitaBoost = 0.8f; 
			AcceleraBoost = 0.045f; 
		}
		
		if(Application.loadedLevelName=="Multiplayerscene4") {
			VelocitaMassima = 0.040f; 
			AccelerNorm = 0.040f; 
			VelocitaBoost = 0.5f; 
			AcceleraBoost = 0.045f; 
		}
		
		if(Application.loadedLevelName=="Multiplayerscene5") {
			VelocitaMassima = 0.045f; 
			AccelerNorm = 0.040f; 
			VelocitaBoost = 0.49f; 
			AcceleraBoost = 0.045f; 
		}  
		
		}
		
	
	void FixedUpdate () { 
		
		// While on track the reset flag is cleared each step, so only an off-track car can carry a
		// pending reset into the respawn block.
		if (!fuoriPista2) {
		imResetting2 = false; 
		}
		
		// On the very first step the flag is raised and then cleared at the end of the same step;
		// a respawn happens in between only if fuoriPista2 is already set.
		if (!resetfirstTime) {
			imResetting2 = true; 
		} 
		
		// Everything below runs only on the instance this client owns.
		if (networkView.isMine) {
			// The ray starts 0.35 above the pivot and reaches 0.18 down, so the car counts as
			// grounded only when something lies between 0.17 and 0.35 above the pivot.
			if (Physics.Raycast(new Vector3(transform.position.x,transform.position.y+0.35f,transform.position.z),-Vector3.up,0.18f)) {
				groundedAR2 = true; 
				} 
				else { 
				groundedAR2	 = false;
				}
				
		// Restores normal limits and hides the flames whenever boost is not held or the charge is
		// empty; the boost block near the end overrides these in the same step.
		if (!IntefacciaTouchMulti2.imOverboosting2 || Kersaccumulato2 == 0) {		
				ControllerAR2.MaxSpeed2 = VelocitaMassima; 
				ControllerAR2.Acceleration2 = AccelerNorm; 
				fiammakers1.renderer.enabled= false; 
				fiammakers2.renderer.enabled= false;   
				}
			
		if(!fuoriPista2) { 
				
		// The spin rate is clamped at zero, since the decay below can step it slightly negative.
		if(wheelspin2<0) { 
			wheelspin2 = 0; 
		}	
					
		if(IntefacciaTouchMulti2.imAccelerating2) {
			
			if(wheelspin2<maxwheelspin2) {
			wheelspin2+= spinAccel2*Time.deltaTime;}
			
		// wheelspin2 is the number of degrees each wheel turns around its x axis per physics step,
		// so it acts as a rotation speed.
		wheelFR2.transform.Rotate(wheelspin2,0,0); 
		wheelFL2.transform.Rotate(wheelspin2,0,0); 
		wheelRR2.transform.Rotate(wheelspin2,0,0); 
		wheelRL2.transform.Rotate(wheelspin2,0,0); 
		} 
		
		// Without throttle the wheels keep turning at the decaying rate until it reaches zero.
		if(!IntefacciaTouchMulti2.imAccelerating2) {
			if(wheelspin2>0){ 
				wheelspin2-= spinAccel2*Time.deltaTime;
				}
		wheelFR2.transform.Rotate(wheelspin2,0,0); 
		wheelFL2.transform.Rotate(wheelspin2,0,0); 
		wheelRR2.transform.Rotate(wheelspin2,0,0); 
		wheelRL2.transform.Rotate(wheelspin2,0,0);
		} 
		
		// Near the 0/360 wrap, going from under 5 to over 355 or back, the difference would read
		// about 355 either way. The yaw rate is zeroed instead of being taken as that huge jump.
		if((transform.localEulerAngles.y > 355 && lastRot2.y < 5) || (transform.localEulerAngles.y < 5 && lastRot2.y > 355)) {
			AngSpeed2= 0;}
		else { 
			AngSpeed2 = transform.localEulerAngles.y - lastRot2.y;
		} 
		lastRot2.y = transform.localEulerAngles.y; 
		
		// Example: turning 2 degrees per step with coefficient 1.5 skews car2 by 3 degrees in that
		// step.
		LateralTorque2 = AngSpeed2 * CoefficienteSbandata2; 
		
		// A negative yaw rate skews car2 only while accelerating; its yaw then counts down from
		// 360, so landing strictly between 45 and 315 means the skew passed 45 degrees on that
		// side.
		if(IntefacciaTouchMulti2.imAccelerating2 && AngSpeed2 <0) {		
			car2.transform.Rotate(new Vector3(0,LateralTorque2,0)); 
			
				if(car2.transform.localEulerAngles.y < 315) {
					
					if(car2.transform.localEulerAngles.y > 45) {
						// Off track: the coroutine schedules the respawn, the joint is cut and
						// freed on every axis, and an upward force scaled by speed plus a roll
						// torque throws the car.
						StartCoroutine(ResetPista()); 
						car2LastPosition2 = transform.position; 
						Lastcar2Rotation2 = transform.rotation.eulerAngles;
						fuoriPista2 = true; 
						giunto2.connectedBody = null; 
						giunto2.xMotion = ConfigurableJointMotion.Free; 
						giunto2.yMotion = ConfigurableJointMotion.Free; 
						giunto2.zMotion = ConfigurableJointMotion.Free; 				
						giunto2.angularXMotion = ConfigurableJointMotion.Free; 
						giunto2.angularYMotion = ConfigurableJointMotion.Free; 
						giunto2.angularZMotion = ConfigurableJointMotion.Free; 
						rigidbody.AddForceAtPosition(new Vector3(0f,10000f* rigidbody.velocity.magnitude,0f),new Vector3(10f,0,0));
						rigidbody.AddTorque(new Vector3(10000f,0f,0f)); 
						
					}
				} 
			}
	
		// A positive rate skews car2 with or without throttle, but only while car2 is on the 0 to
		// 45 side; a yaw of 330, for example, is skipped here.
		if(AngSpeed2 > 0) {  
				
			if(car2.transform.localEulerAngles.y <= 45 ){
			
			
			car2.transform.Rotate(new Vector3(0,LateralTorque2,0)); 
			if(car2.transform.localEulerAngles.y > 45) {
					StartCoroutine(ResetPista()); 
					car2LastPosition2 = transform.position; 
					Lastcar2Rotation2 = transform.rotation.eulerAngles; 
					fuoriPista2 = true; 
					giunto2.connectedBody = null; 
					giunto2.xMotion = ConfigurableJointMotion.Free; 
					giunto2.yMotion = ConfigurableJointMotion.Free; 
					giunto2.zMotion = ConfigurableJointMotion.Free;  				
					giunto2.angularXMotion = ConfigurableJointMotion.Free; 
					giunto2.angularYMotion = ConfigurableJointMotion.Free; 
					giunto2.angularZMotion = ConfigurableJointMotion.Free; 
					rigidbody.AddForceAtPosition(new Vector3(0f,10000f* rigidbody.velocity.magnitude,0f),new Vector3(10f,0,0));
					rigidbody.AddTorque(new Vector3(-10000f,0f,0f));
				}
			}
		}  
		
		// Without throttle the skew shrinks by 20% per step, because a Lerp to 0 at 0.8 leaves 0.2
		// of the angle, which is then turned back. Example: 30 becomes 24, and 340 becomes 344.
		if(!IntefacciaTouchMulti2.imAccelerating2) {
		if(car2.transform.localEulerAngles.y !=0) { 
		   currentAngle2 = car2.transform.localEulerAngles.y; 
		   if(car2.transform.localEulerAngles.y < 180) { 
		   currentAngle2 = Mathf.Lerp(currentAngle2,0,0.8f*1); 
		   car2.transform.Rotate(new Vector3(0,-currentAngle2,0));}
		  
		   if(car2.transform.localEulerAngles.y > 180) { 
		   currentAngle2 = Mathf.Lerp(360 - currentAngle2,0,0.8f*1); 
		   car2.transform.Rotate(new Vector3(0,currentAngle2,0));}}}

		 	// Turning back against the skew also shrinks it this way, even while accelerating: a
		 	// negative rate shrinks a 0 to 180 skew, and a positive rate shrinks a 180 to 360 one.
		 	if(AngSpeed2 < 0) { 
			if(car2.transform.localEulerAngles.y < 180) { 
			   currentAngle2 = car2.transform.localEulerAngles.y; 
			    currentAngle2 = Mathf.Lerp(currentAngle2,0,0.8f*1); 
			    car2.transform.Rotate(new Vector3(0,-currentAngle2,0));}} 
			 
			if(AngSpeed2>0) { 
			if(car2.transform.localEulerAngles.y > 180) { 
			   currentAngle2 = car2.transform.localEulerAngles.y; 
			   currentAngle2 = Mathf.Lerp(360 - currentAngle2,0,0.8f*1); 
			   car2.transform.Rotate(new Vector3(0,currentAngle2,0));}}
			}
			
		// During the two seconds before the reset, car2 straightens by 1 degree per step toward 0.
		if(fuoriPista2 && !imResetting2) {  

			
			if(car2.transform.localEulerAngles.y <180)	{
			car2.transform.Rotate(new Vector3(0,-1,0)); }	

			if(car2.transform.localEulerAngles.y >180) {
			car2.transform.Rotate(new Vector3(0,+1,0));} 


			}

		
		// Respawn: the body is made kinematic while the joint is locked again and the car is moved
		// 0.5 above Controller2, facing Character2's yaw plus 270. It is then made dynamic and
		// reconnected.
		if(fuoriPista2 && imResetting2) {
			imResetting2 = false; 
		    rigidbody.isKinematic = true; 
			giunto2.xMotion = ConfigurableJointMotion.Locked; 
			giunto2.yMotion = ConfigurableJointMotion.Free; 
			giunto2.zMotion = ConfigurableJointMotion.Locked; 
			giunto2.angularXMotion = ConfigurableJointMotion.Locked; 
			giunto2.angularYMotion = ConfigurableJointMotion.Locked; 	
			if (Application.loadedLevelName == "ARRace") {
			giunto2.angularZMotion = ConfigurableJointMotion.Locked;
			}
			else {
			giunto2.angularZMotion = ConfigurableJointMotion.Limited; 
			}
			transform.eulerAngles = new Vector3(0,RotazioneAssoluta2.transform.localRotation.eulerAngles.y+270,0); 
			transform.position = new Vector3(Posizionamento2.transform.position.x,Posizionamento2.transform.position.y+0.5f,Posizionamento2.transform.position.z); 
			rigidbody.isKinematic = false; 
			giunto2.connectedBody = ConnectBody2; 
			fuoriPista2 = false; 
			}
			
			
		speed_prec2 = Mathf.Abs(rigidbody.velocity.x); 
	
		 
			// Only this first band requires the throttle; the other bands score whenever car2's
			// yaw lies in them. Each step adds: 10-20 or 340-350 gives 5 (x1), 20-40 or 320-340
			// gives 10 (x2), 40-45 or 315-320 gives 50 (x5).
			if(IntefacciaTouchMulti2.imAccelerating2) {		
			if(car2.transform.localEulerAngles.y > 10) { 
			if(car2.transform.localEulerAngles.y < 20) {  
				if(!fuoriPista2) { 
			sliding2 = true; 
			currentscore2 += 5; 
			multiplier2 = 1;
				if(!audio.isPlaying) {
				audio.Play();}
				}
				// Off track, passing through a band throws away the unbanked score instead of
				// banking it.
				if(fuoriPista2) {
				sliding2 = false; 
				currentscore2 = 0;
				}
			}}}
			
			if(car2.transform.localEulerAngles.y >= 20) { 
			if(car2.transform.localEulerAngles.y < 40) {  
			if(!fuoriPista2) { 
			sliding2 = true; 
			currentscore2 += 10; 
			multiplier2 = 2;
				if(!audio.isPlaying) {
				audio.Play();}
			}
							if(fuoriPista2) {
				sliding2 = false; 
				currentscore2 = 0;
				}
			}}
			
			if(car2.transform.localEulerAngles.y >= 40) { 
			if(car2.transform.localEulerAngles.y < 45) {  
				if(!fuoriPista2) {
			sliding2 = true; 
			currentscore2 += 50; 
			multiplier2 = 5;
				if(!audio.isPlaying) {
				audio.Play();}
			}
							if(fuoriPista2) {
				sliding2 = false; 
				currentscore2 = 0;
				}
			}}  
			
			// Back within 10 degrees of straight, the running score is banked into the total.
			// Example: holding 30 degrees for 40 steps builds 400, which is added here.
			if(car2.transform.localEulerAngles.y <= 10) { 
			if(car2.transform.localEulerAngles.y >= 0) { 
			cumulatedScore2 = cumulatedScore2 + currentscore2; 
			sliding2 = false; 
			currentscore2 = 0; 
			audio.Pause(); 
			}}
			
			if(car2.transform.localEulerAngles.y < 350) { 
			if(car2.transform.localEulerAngles.y > 340) { 
				if(!fuoriPista2) {
			sliding2 = true; 
			currentscore2 += 5; 
			multiplier2 = 1; 
				if(!audio.isPlaying) {
				audio.Play();}
				}
								if(fuoriPista2) {
				sliding2 = false; 
				currentscore2 = 0;
				}
			}}
			
			
			if(car2.transform.localEulerAngles.y <= 340) { 
			if(car2.transform.localEulerAngles.y > 320) {
				if(!fuoriPista2) { 
			sliding2 = true; 
			currentscore2 += 10; 
			multiplier2 = 2;
				if(!audio.isPlaying) {
				audio.Play();}
				}
								if(fuoriPista2) {
				sliding2 = false; 
				currentscore2 = 0;
				}
			}}
			
			if(car2.transform.localEulerAngles.y <= 320) { 
			if(car2.transform.localEulerAngles.y > 315) {
				if(!fuoriPista2) { 
			sliding2 = true; 
			currentscore2 += 50; 
			multiplier2 = 5;
				if(!audio.isPlaying) {
				audio.Play();}
				}
								if(fuoriPista2) {
				sliding2 = false; 
				currentscore2 = 0;
				}
			}} 
			
			// The same banking on the other side, from 350 up to 360.
			if(car2.transform.localEulerAngles.y < 360) { 
			if(car2.transform.localEulerAngles.y >= 350) { 
			cumulatedScore2 = cumulatedScore2 + currentscore2; 
			sliding2 = false; 
			currentscore2 = 0; 
			audio.Pause(); 	
			}}
			
			// Adds only the points banked since the last step. At most one 1000 is traded per
			// step, so a 2500 bank yields two grants over two steps and leaves 500.
			incrementalKers2 += (cumulatedScore2 - currentscore2prec);
			if(incrementalKers2 >=1000) {
				aumentaKers2 = true; 
				incrementalKers2 -=1000; } 
			currentscore2prec = cumulatedScore2 ;
			// Each grant adds 20, capped at 200; a grant made at full charge has no effect.
			if(aumentaKers2 && Kersaccumulato2<=200) { 
				Kersaccumulato2 +=20; 
				aumentaKers2 = false; 
				if(Kersaccumulato2>200) { 
				Kersaccumulato2 =200;
				}
				} 
			// Boost lasts one step per charge point, so a full 200 charge gives 200 physics steps
			// of the higher limits.
			if(Kersaccumulato2 >0 && IntefacciaTouchMulti2.imOverboosting2) {
				Kersaccumulato2-=1; 
				ControllerAR2.MaxSpeed2 = VelocitaBoost; 
				ControllerAR2.Acceleration2 = AcceleraBoost; 
				fiammakers1.renderer.enabled= true; 
				fiammakers2.renderer.enabled= true;  
				}
			
			
			} 
			
	 	if(!resetfirstTime){ 
			imResetting2 = false; 
			resetfirstTime = true;  
			} 
			
}
	
	 void OnGUI() { 
		if (networkView.isMine) {
			GUI.skin = trackon; 
			GUI.skin = stile; 
			
			batteria2.pixelInset = new Rect(Screen.width*0.72f,Screen.height*0.83f,Screen.width*0.18f,Screen.height*0.08f); 
			// The bar grows by 0.0009 of the screen width per charge point, so a full 200 charge
			// gives 0.18, the frame's width.
			energia2.pixelInset = new Rect(Screen.width*0.72f,Screen.height*0.83f,Kersaccumulato2*0.0009f*Screen.width,Screen.height*0.08f); 
		
			slider.pixelInset = new Rect(0.03f*Screen.width,0.4f*Screen.height,0.05f*Screen.width,0.4f*Screen.height); 
			// The fill grows by 0.0089 of the screen height per degree of skew, so 45 degrees
			// gives about 0.40, the slider's height; at angles outside both branches the fill
			// keeps its last size.
			if(car2.transform.localEulerAngles.y <=45) { 
			if(car2.transform.localEulerAngles.y >0) {
			riempi_slider.pixelInset = new Rect(0.031f*Screen.width,0.410f*Screen.height,0.048f*Screen.width,0.0089f*(car2.transform.localEulerAngles.y)*Screen.height);
			}}
			
			// On the other side the skew is measured as 360 minus the yaw.
			if(car2.transform.localEulerAngles.y <=360) { 
			if(car2.transform.localEulerAngles.y >315) {
				riempi_slider.pixelInset = new Rect(0.031f*Screen.width,0.410f*Screen.height,0.048f*Screen.width,0.0089f*(360-car2.transform.localEulerAngles.y)*Screen.height); 
			} 
			} 

			// Score and multiplier are shown only while sliding; each text is drawn three times,
			// as two black copies offset by 2 pixels and then white on top.
			if(sliding2) { 
			stile.label.fontSize = Screen.height / 20;
			stile.label.normal.textColor= Color.black;    //Black dropshadow
			GUI.Label(new Rect((Screen.width / 2) + 2,Screen.height * 0.1f,Screen.width * 0.2f,Screen.height * 0.2f),currentscore2.ToString());
			GUI.Label(new Rect((Screen.width / 2),(-2) + Screen.height * 0.1f,Screen.width * 0.2f,Screen.height * 0.2f),currentscore2.ToString());
			stile.label.normal.textColor= Color.white;   //Now overlay white label
			GUI.Label(new Rect((Screen.width / 2),Screen.height * 0.1f,Screen.width * 0.2f,Screen.height * 0.2f),currentscore2.ToString()); 
			
			stile.label.fontSize = Screen.height / 16;
			stile.label.normal.textColor= Color.black;    //Black dropshadow
			GUI.Label(new Rect((Screen.width / 2) + 2,Screen.height * 0.02f,0.25f*Screen.width ,0.25f*Screen.height),"x"+multiplier2.ToString());
			GUI.Label(new Rect((Screen.width / 2),(-2) + Screen.height * 0.02f,0.25f*Screen.width ,0.25f*Screen.height),"x"+multiplier2.ToString());
			stile.label.normal.textColor= Color.white;   //Now overlay white label
			GUI.Label(new Rect((Screen.width / 2),Screen.height * 0.02f,0.25f*Screen.width ,0.25f*Screen.height),"x"+multiplier2.ToString());
		} 
		// The total is shown to the owner at all times, drawn with the same shadowing.
		stile.label.fontSize = Screen.height / 18;
		stile.label.normal.textColor= Color.black;    //Black dropshadow
		GUI.Label(new Rect(2 +Screen.width * 0.75f,Screen.height * 0.02f,Screen.width * 0.3f,Screen.height * 0.2f),"Total "+cumulatedScore2.ToString());
		GUI.Label(new Rect(Screen.width * 0.75f,(-2) +Screen.height * 0.02f,Screen.width * 0.3f,Screen.height * 0.2f),"Total "+cumulatedScore2.ToString());
		stile.label.normal.textColor= Color.white;   //Now overlay white label
		GUI.Label(new Rect(Screen.width * 0.75f,Screen.height * 0.02f,Screen.width * 0.3f,Screen.height * 0.2f),"Total "+cumulatedScore2.ToString());
	} 
}
}
