/*
 * Drives a drifting car in a race against an AI by turning a car body model relative to a jointed
 * rigidbody and scoring the drift. FixedUpdate reads the IntefacciaTouch flags and the
 * ControllerAiMode speed ratio. It then spins the wheel models, turns the body by the change in
 * yaw, scores by body-angle band and turns banked points into boost energy, which it hands back to
 * ControllerAiMode as MaxSpeed and Acceleration. A body turned past 45 degrees sets fuoriPista,
 * frees the joint and throws the car off. Two seconds later ResetPista sets imResetting, and the
 * car is put back at Posizionamento with a 5000 penalty. Once CheckpointAiMode.endrace moves the
 * state to Ending, OnGUI subtracts penalties once, reveals the results and, if the player won,
 * stores a star rating in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class CarScriptAiMode : MonoBehaviour 
{
	/// <summary>
	/// Racing runs the physics, scoring and boost logic; Ending only holds normal speed while OnGUI
	/// shows the results.
	/// </summary>
	enum gameState
	{
		Racing,
		Ending
	}
	
	private GameObject FollowCam;
	/// <summary>
	/// Only the y component is used: the body's local yaw from the previous fixed step, in degrees.
	/// </summary>
	private Quaternion lastRot;
	/// <summary>
	/// Signed yaw change between the previous and the current fixed step, in degrees; set to 0 on
	/// the step where yaw wraps across 0/360.
	/// </summary>
	private float AngSpeed;
	/// <summary>
	/// Norm_* values are written to ControllerAiMode every step unless boost is running with energy
	/// left, when the Boost_* pair replaces them.
	/// </summary>
	public float Norm_Speed = 0.1f;
	public float Norm_Accel = 0.05f;
	public float Boost_Speed = 0.12f;
	public float Boost_Accel = 0.6f;
	/// <summary>
	/// The joint holds the car to the track body; its connectedBody is kept in ConnectBody so the
	/// joint can be reattached after an off-track reset.
	/// </summary>
	public ConfigurableJoint giunto;
	private float currentAngle;
	private float speed_prec;
	public float inerziaLaterale;
	/// <summary>
	/// Scales AngSpeed into the degrees the body model turns per step; Start replaces 0 with 1 so
	/// the body still turns.
	/// </summary>
	public float CoefficienteSbandata;
	/// <summary>
	/// Its local yaw is the drift angle: (0, 45] on one side, (315, 360) on the other, and anything
	/// between 45 and 315 counts as off track.
	/// </summary>
	public GameObject car;
	public GameObject wheelFR;
	public GameObject wheelFL;
	public GameObject wheelRR;
	public GameObject wheelRL;
	private float LateralTorque;
	/// <summary>
	/// Degrees each wheel model turns per fixed step, ramped by spinAccel per second towards
	/// maxwheelspin.
	/// </summary>
	public float wheelspin;
	public float maxwheelspin;
	public float spinAccel;
	/// <summary>
	/// Final score up to forOneStar gives one star, up to forThreeStars gives two, and above
	/// forThreeStars gives three.
	/// </summary>
	public int forOneStar;
	public int forThreeStars = 2000;
	/// <summary>
	/// Grows by 5000 on each return to the track and is subtracted once at the end.
	/// </summary>
	private int penalty;
	private Rigidbody ConnectBody;
	private Vector3 currentVelocity;
	private Vector3 CarLastPosition;
	private Vector3 LastCarRotation;
	public GameObject Posizionamento;
	private Vector3 diff;
	public GameObject RotazioneAssoluta;
	private  float diff_angol;
	public static bool fuoriPista = false;
	/// <summary>
	/// Banked drift points: currentscore is added here only when the body comes back within 10
	/// degrees of straight.
	/// </summary>
	private int cumulatedScore;
	public GUISkin stile;
	private int RisultatoParziale;
	/// <summary>
	/// Points of the drift in progress, added to each fixed step at a rate set by the angle band;
	/// lost if the car goes off track.
	/// </summary>
	private int currentscore;
	private bool sliding;
	/// <summary>
	/// Only shown as "xN"; the per-step increments already differ by band.
	/// </summary>
	private int multiplier;
	public GameObject asph_skidR;
	public GameObject asph_skidL;
	public UIProgressBar energia;
	public UIProgressBar uislider;
	/// <summary>
	/// Newly banked points not yet turned into energy; each full 1000 adds 20 to Kersaccumulato.
	/// </summary>
	private int incrementalKers;
	/// <summary>
	/// cumulatedScore as of the previous step, so the difference gives the points banked in this
	/// step.
	/// </summary>
	private int currentscoreprec;
	private bool aumentaKers;
	public static bool grounded;
	private gameState gs;
	/// <summary>
	/// Boost energy kept in 0..200, shown as energia's fraction and drained by 1 per fixed step
	/// while overboosting.
	/// </summary>
	private int Kersaccumulato;
	public GameObject fiammakers1;
	public GameObject fiammakers2;
	private Vector3 lastSpeed;
	
	private bool showstars;
	/// <summary>
	/// Makes sure the penalty subtraction in OnGUI happens on one call only.
	/// </summary>
	private bool Conteggio;
	/// <summary>
	/// Set by ResetPista two seconds after leaving the track; the return block in FixedUpdate
	/// consumes it.
	/// </summary>
	public static bool imResetting;
	
	//ui-label
	public UILabel uimultiplier;
	public UILabel uiscore;
	public UILabel uitotal;
	public UISprite stellavuotauno;
	public UISprite stellavuotadue;
	public UISprite stellavuotatre;
	public UISprite stellapienauno;
	public UISprite stellapienadue;
	public UISprite stellapienatre;
	public UILabel punteggiodrift;
	public UILabel totalefinale;
	public UILabel penalitafinale;
	
	
	/// <summary>
	/// Shows the three empty stars, then fills the first one after 0.4 seconds.
	/// </summary>
	IEnumerator showOneStar()
	{
		stellavuotauno.gameObject.SetActive(true);
		stellavuotadue.gameObject.SetActive(true);
		stellavuotatre.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.4f);
		stellapienauno.gameObject.SetActive(true);
	}
	
	IEnumerator showTwoStar()
	{
		stellavuotauno.gameObject.SetActive(true);
		stellavuotadue.gameObject.SetActive(true);
		stellavuotatre.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.4f);
		stellapienauno.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.4f);
		stellapienadue.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Same reveal as the shorter variants, but with one-second gaps between the stars.
	/// </summary>
	IEnumerator showThreeStar()
	{
		stellavuotauno.gameObject.SetActive(true);
		stellavuotadue.gameObject.SetActive(true);
		stellavuotatre.gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);
		stellapienauno.gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);
		stellapienadue.gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);
		stellapienatre.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Reveals the points, penalty and total labels one second apart.
	/// </summary>
	IEnumerator MostraPunteggio()
	{
		yield return new WaitForSeconds(1f);
		punteggiodrift.gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);
		penalitafinale.gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);
		totalefinale.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Lets the results labels appear before the star rating is decided in OnGUI.
	/// </summary>
	IEnumerator waitstars()
	{
		yield return new WaitForSeconds(3f);
		showstars = true;
	}
	
	
	/// <summary>
	/// The two-second delay is how long the thrown car tumbles before FixedUpdate puts it back on
	/// the track.
	/// </summary>
	IEnumerator ResetPista()
    {
        yield return new WaitForSeconds(2f);
        imResetting = true;
    }
	
	//Setto la posizione del centro di massa dell'auto, l'audio a un volume basso e inizializzo la fuoriPista a falso.
	void Start () 
	{
		// Static flags keep their values across scene loads, so each one is reset here before the
		// race starts.
		audio.volume = 0.05f;
		imResetting = false;
		gs = gameState.Racing;
		CheckpointAiMode.endrace = false;
		CheckpointAiMode.endraceAI = false;
		CheckpointAiMode.Plwon = false;
		CheckpointAiMode.startrace = false;
		IntefacciaTouch.imOverboosting = false;
		Kersaccumulato = 0;
		asph_skidL.renderer.enabled = false;
		asph_skidR.renderer.enabled = false;
		// Kept before the joint is ever detached, because going off track sets connectedBody to
		// null.
		ConnectBody = giunto.connectedBody;
		fuoriPista = false;
		if (CoefficienteSbandata == 0)
			CoefficienteSbandata = 1;
		// Sets a fixed centre of mass in the rigidbody's local space.
		rigidbody.centerOfMass = new Vector3(-0.3f,0.3f,0f);	
	}
	
	//Fisica dell'auto
	void FixedUpdate () 
	{
		// imResetting only matters while fuoriPista is set, so it is cleared on every step the car
		// is on the track.
		if (!fuoriPista)
			imResetting = false;
		
		//raggio per il controllo grounded
		Debug.DrawRay(new Vector3(rigidbody.position.x,rigidbody.position.y,rigidbody.position.z-0.2f), new Vector3(0f, 1f, 0f));
		
		// After the finish, speed stays at normal values, so any running boost ends.
		if (gs == gameState.Ending)
		{
			//gestione velocità ai
			ControllerAiMode.MaxSpeed = Norm_Speed;
        	ControllerAiMode.Acceleration = Norm_Accel;
		}
		
		//istruzioni da eseguire quando la gara è in movimento
		if (gs == gameState.Racing && CheckpointAiMode.startrace)
		{
			
			if (CheckpointAiMode.endrace)
			{
				gs = gameState.Ending;	
			}
		    
			//controllo se è a terra con un raggio lanciato verso il basso.
			if (Physics.Raycast(new Vector3(transform.position.x,transform.position.y+0.35f,transform.position.z), -Vector3.up, 0.18f))
		    {
				grounded = true;
		    }
			else
			{
				grounded = false;
			}
			
			
			// Normal speed is set first; if boost is active with energy, the block near the end of
			// this method overrides it within the same step.
			if (!IntefacciaTouch.imOverboosting || Kersaccumulato == 0)
	        {
				//velocità normale
	            ControllerAiMode.MaxSpeed = Norm_Speed;
				ControllerAiMode.Acceleration = Norm_Accel;
				fiammakers1.renderer.enabled = false;
				fiammakers2.renderer.enabled = false;
	        }
			
			// Skid marks are hidden while airborne; the angle bands below run only when grounded.
			if (!grounded)
			{
				asph_skidL.renderer.enabled = false;
				asph_skidR.renderer.enabled = false;
			}
			
			
			//se l'auto non è fuori pista
			if (!fuoriPista)
			{
				// The decay below can undershoot zero by one step's amount, so the value is
				// clamped back to zero here.
				if (wheelspin < 0)
				{
					wheelspin = 0;
				}
				
				if(IntefacciaTouch.imAccelerating)
		    	{
					// The ramp stops once it reaches maxwheelspin, but the last step can push it
					// past the limit by up to spinAccel*deltaTime.
					if (wheelspin < maxwheelspin)
					{
						wheelspin += spinAccel*Time.deltaTime;
					}
					
					// Car 6's wheel models turn about Y, front and rear in opposite signs; every
					// other car's wheels turn about X.
					if (PlayerPrefs.GetInt("ChosenCar") == 6)
					{
						wheelFR.transform.Rotate(0,-wheelspin,0);
						wheelFL.transform.Rotate(0,-wheelspin,0);
						wheelRR.transform.Rotate(0,wheelspin,0);
						wheelRL.transform.Rotate(0,wheelspin,0);
					}
					else
					{
						wheelFR.transform.Rotate(wheelspin,0,0);
						wheelFL.transform.Rotate(wheelspin,0,0);
						wheelRR.transform.Rotate(wheelspin,0,0);
						wheelRL.transform.Rotate(wheelspin,0,0);
					}
					
		    	}
		    	// When the accelerator is released, the spin decays at the same rate it built up,
		    	// and the wheels keep turning at the lower rate.
		    	if (!IntefacciaTouch.imAccelerating)
		   		{
			    	if (wheelspin > 0)
					{
						wheelspin -= spinAccel*Time.deltaTime;
					}
			    	if (PlayerPrefs.GetInt("ChosenCar") == 6)
					{
						wheelFR.transform.Rotate(0,-wheelspin,0);
						wheelFL.transform.Rotate(0,-wheelspin,0);
						wheelRR.transform.Rotate(0,wheelspin,0);
						wheelRL.transform.Rotate(0,wheelspin,0);
					}
					else
					{
						wheelFR.transform.Rotate(wheelspin,0,0);
						wheelFL.transform.Rotate(wheelspin,0,0);
						wheelRR.transform.Rotate(wheelspin,0,0);
						wheelRL.transform.Rotate(wheelspin,0,0);
					}
				}
				
				//gestione spin modello auto
				if ((transform.localEulerAngles.y > 355 && lastRot.y < 5) || (transform.localEulerAngles.y < 5 && lastRot.y > 355))
					AngSpeed = 0;
				else
				AngSpeed = transform.localEulerAngles.y - lastRot.y;
				lastRot.y = transform.localEulerAngles.y;
				
				// The degrees the body turns this step. For example, AngSpeed -2 with a
				// coefficient of 1.5 turns the body -3 degrees.
				LateralTorque = (AngSpeed * CoefficienteSbandata);
				
		        // A negative yaw change turns the body towards the 315..360 side, but only while
		        // accelerating and above 80% speed ratio.
		        if (IntefacciaTouch.imAccelerating == true && AngSpeed < 0 && ControllerAiMode.SpeedRatio > 0.8f)
				{
					lastSpeed = rigidbody.velocity;
					car.transform.Rotate(new Vector3(0,LateralTorque,0));
		            // A yaw between 45 and 315 means the body has turned past either drift limit,
		            // so the car leaves the track.
		            if (car.transform.localEulerAngles.y < 315)
		            {
		                if (car.transform.localEulerAngles.y > 45)
		                {
							StartCoroutine(ResetPista()); 
						
		                    CarLastPosition = transform.position;        //Posizione dell'auto
		                    LastCarRotation = transform.rotation.eulerAngles; //Rotazione dell'auto
		                    fuoriPista = true;
		                    // With the joint detached and every axis free, the rigidbody moves on
		                    // its own. The forces throw it along its last velocity, spin it and
		                    // lift it in proportion to the speed ratio.
		                    giunto.connectedBody = null;
		                    giunto.xMotion = ConfigurableJointMotion.Free;
							giunto.yMotion = ConfigurableJointMotion.Free;
							giunto.zMotion = ConfigurableJointMotion.Free;
							giunto.angularXMotion = ConfigurableJointMotion.Free;
							giunto.angularYMotion = ConfigurableJointMotion.Free;
							giunto.angularZMotion = ConfigurableJointMotion.Free;

							rigidbody.AddForce(new Vector3(lastSpeed.x * 5000, lastSpeed.y * 5000, lastSpeed.z * 5000));
		                    rigidbody.AddTorque((Vector3.up * -3000)*ControllerAiMode.SpeedRatio);
		                    rigidbody.AddForceAtPosition(new Vector3(0, 4000*ControllerAiMode.SpeedRatio, 0), transform.position);
							
							asph_skidR.renderer.enabled = false;
							asph_skidL.renderer.enabled = false;
						}
					}
				}
		    	// A positive yaw change turns the body only up to 45 degrees and above 80% speed
		    	// ratio; unlike the negative side, this branch does not check the accelerator.
		    	if (AngSpeed > 0)
				{
		            if (car.transform.localEulerAngles.y <= 45 && ControllerAiMode.SpeedRatio > 0.8f)
		            {
		                car.transform.Rotate(new Vector3(0,LateralTorque,0));
						lastSpeed = rigidbody.velocity;
		                // Crossing 45 in this step triggers the same off-track throw, with the
		                // torque in the opposite direction.
		                if (car.transform.localEulerAngles.y > 45)
		                {
							StartCoroutine(ResetPista());
						
		                    CarLastPosition = transform.position;        //Posizione dell'auto
		                    LastCarRotation = transform.rotation.eulerAngles; //Rotazione dell'auto
		                    fuoriPista = true;
		                    giunto.connectedBody = null;
		                    giunto.xMotion = ConfigurableJointMotion.Free;
							giunto.yMotion = ConfigurableJointMotion.Free;
							giunto.zMotion = ConfigurableJointMotion.Free;
							giunto.angularXMotion = ConfigurableJointMotion.Free;
							giunto.angularYMotion = ConfigurableJointMotion.Free;
							giunto.angularZMotion = ConfigurableJointMotion.Free;
							rigidbody.AddForce(new Vector3(lastSpeed.x * 5000, lastSpeed.y * 5000, lastSpeed.z * 5000));
		                    rigidbody.AddTorque((Vector3.up * 3000)*ControllerAiMode.SpeedRatio);
		                    rigidbody.AddForceAtPosition(new Vector3(0, 4000*ControllerAiMode.SpeedRatio, 0), transform.position);
							
							asph_skidL.renderer.enabled = false;
							asph_skidR.renderer.enabled = false;
						}
					}
				}
		        if (IntefacciaTouch.imAccelerating == false)
				{
		        	// Lerp(a, 0, 0.8) is 0.2a, so each step turns the body back by a fifth of its
		        	// angle. For example, 30 degrees becomes 24.
		        	if (car.transform.localEulerAngles.y != 0)
		            {
						//asphalt
						asph_skidR.renderer.enabled = false;
						asph_skidL.renderer.enabled = false;
		            	currentAngle = car.transform.localEulerAngles.y;
		                if (car.transform.localEulerAngles.y < 180)
		                {
		                    currentAngle = Mathf.Lerp(currentAngle, 0, 0.8f);
		                    car.transform.Rotate(new Vector3(0, -currentAngle, 0));
		                }
		                if (car.transform.localEulerAngles.y > 180)
		                {
		                    // The mirror of the other side: 20% of the way back to 360, so a
		                    // body at 330 degrees is turned forward by 6 degrees this step.
		                    currentAngle = Mathf.Lerp(360 - currentAngle, 0, 0.8f);
		                    car.transform.Rotate(new Vector3(0, currentAngle, 0));
		                }
					}
				}
				// While yaw is falling and the body is on the low side, it straightens by the same
				// 20% per step even if the player is accelerating.
				if (AngSpeed < 0)
				{
					if (car.transform.localEulerAngles.y < 180)
		            {
		            	currentAngle = car.transform.localEulerAngles.y; 
		                currentAngle = Mathf.Lerp(currentAngle, 0, 0.8f);
		                car.transform.Rotate(new Vector3(0, -currentAngle, 0));
					}
				}
				// Mirror case: while yaw is rising and the body is on the high side, it is turned
				// a fifth of the way back towards 360.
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
			
			//gestione rotazione quando l'auto è fuoriPista e non è in fase di reset
			if (fuoriPista && !imResetting)
			{
				if (car.transform.localEulerAngles.y < 180)
	            {
	                car.transform.Rotate(new Vector3(0, -1, 0));
	            }
	            if (car.transform.localEulerAngles.y > 180)
	            {
	                car.transform.Rotate(new Vector3(0, 1, 0));
	            }
			}
			
			//gestione del ritorno in pista quando l'auto è fuoripista
	        if (fuoriPista && imResetting == true)
	        {
				imResetting = false;
				
				//aggiungo la penalità
				penalty += 5000;
				
				//rendo cinematico il rigidbody
	            rigidbody.isKinematic = true;
				
				//imposto il joint come se fossi sulla pista
	            giunto.xMotion = ConfigurableJointMotion.Locked;
	            giunto.yMotion = ConfigurableJointMotion.Free;
	            giunto.zMotion = ConfigurableJointMotion.Locked;
	            giunto.angularXMotion = ConfigurableJointMotion.Locked;
	            giunto.angularYMotion = ConfigurableJointMotion.Locked;
	            giunto.angularZMotion = ConfigurableJointMotion.Limited;
	            
				//setto le posizioni
				transform.eulerAngles = new Vector3(0, RotazioneAssoluta.transform.localRotation.eulerAngles.y + 270, 0);
	            transform.position = new Vector3(Posizionamento.transform.position.x, Posizionamento.transform.position.y + 0.5f, Posizionamento.transform.position.z);
	            rigidbody.isKinematic = false;
	            // Restores the body kept in Start, so from here the car is held by the joint
	            // again.
	            giunto.connectedBody = ConnectBody;
	            fuoriPista = false;
	        }
	        speed_prec = Mathf.Abs(rigidbody.velocity.x);
	        
			// All drift scoring and boost handling happen only when the ray found ground this
			// step.
			if (grounded)
			{
		        if (IntefacciaTouch.imAccelerating)
		        {
					// The 10–20 band scores only while accelerating. In every band, being off
					// track wipes currentscore without banking it.
					if (car.transform.localEulerAngles.y > 10 && car.transform.localEulerAngles.y < 20)
					{
						if (!fuoriPista)
						{
					        //asphalt
							asph_skidR.renderer.enabled = false;
							asph_skidL.renderer.enabled = false;
						    sliding = true;
					        currentscore = currentscore + 5;
					        multiplier = 1;
							if (!audio.isPlaying)
								audio.Play();
						}
						if (fuoriPista)
						{
							sliding = false;
							currentscore = 0;
						}
					}
				}
				// 20–40 degrees: +10 per step, skid marks shown, x2 on the label.
				if (car.transform.localEulerAngles.y >= 20 && car.transform.localEulerAngles.y < 40)
				{
					if (!fuoriPista)
					{
						//asphalt
						asph_skidR.renderer.enabled = true;
						asph_skidL.renderer.enabled = true;
						sliding = true;
						currentscore = currentscore + 10;
						multiplier = 2;
						if (!audio.isPlaying)
							audio.Play();
					}
					if (fuoriPista)
					{
						sliding = false;
						currentscore = 0;
					}
				}
				// 40–45 degrees: +50 per step, x5 on the label, just short of the off-track limit.
				if (car.transform.localEulerAngles.y >= 40 && car.transform.localEulerAngles.y < 45)
				{
					if (!fuoriPista)
					{
						sliding = true;
						currentscore = currentscore + 50;
						multiplier = 5;
						if (!audio.isPlaying)
							audio.Play();
					}
					if (fuoriPista)
					{
						sliding = false;
						currentscore = 0;
					}
				}
				// Within 10 degrees of straight the drift is banked. For example, 50 steps in the
				// 20–40 band bank 500 points.
				if (car.transform.localEulerAngles.y <= 10 && car.transform.localEulerAngles.y >= 0)
				{
					cumulatedScore = cumulatedScore + currentscore;
					sliding = false;
					currentscore = 0;
					audio.Pause();
				}	
				// Mirror bands on the other side: 340–350 matches 10–20, though here without the
				// accelerator check.
				if (car.transform.localEulerAngles.y < 350 && car.transform.localEulerAngles.y > 340)
				{
					if (!fuoriPista)
					{
						//asphalt
						asph_skidR.renderer.enabled = false;
						asph_skidL.renderer.enabled = false;
						sliding = true;
						currentscore = currentscore + 5;
						multiplier = 1;
						if (!audio.isPlaying)
							audio.Play();
					}
					if (fuoriPista)
					{
						sliding = false;
						currentscore = 0;
					}
				}
				// 320–340 matches the 20–40 band: +10 per step with skid marks.
				if (car.transform.localEulerAngles.y <= 340 && car.transform.localEulerAngles.y > 320)
				{
					if (!fuoriPista)
					{
						//asphalt
						asph_skidR.renderer.enabled = true;
						asph_skidL.renderer.enabled = true;
						sliding = true;
						currentscore = currentscore + 10;
						multiplier = 2;
						if (!audio.isPlaying)
							audio.Play();
					}
					if (fuoriPista)
					{
						sliding = false;
						currentscore = 0;
					}
				}
				// 315–320 matches the 40–45 band: +50 per step.
				if (car.transform.localEulerAngles.y <= 320 && car.transform.localEulerAngles.y > 315)
				{
					if (!fuoriPista)
					{
						sliding = true;
						currentscore = currentscore + 50;
						multiplier = 5;
						if (!audio.isPlaying)
							audio.Play();
					}
					if (fuoriPista)
					{
						sliding = false;
						currentscore = 0;
					}
				}
		        // 350–360 is the mirror of the 0–10 banking band.
		        if (car.transform.localEulerAngles.y < 360 && car.transform.localEulerAngles.y >= 350)
		        {
		            cumulatedScore = cumulatedScore + currentscore;
					sliding = false;
					currentscore = 0;
					audio.Pause();
				}
				
		        // Only one 1000-point step is taken per fixed step. For example, banking 2300 at
		        // once gives +20 now (1300 left) and +20 on the next step (300 left).
		        incrementalKers += (cumulatedScore - currentscoreprec);
		        if (incrementalKers >= 1000)
		        {
		            aumentaKers = true;
		            incrementalKers = incrementalKers - 1000;
		        }
		        currentscoreprec = cumulatedScore;
		        // At exactly 200 the check still passes, so 20 is added and then clamped back down
		        // to 200.
		        if (aumentaKers == true && Kersaccumulato <= 200)
		        {
		            Kersaccumulato += 20;
		            aumentaKers = false;
		            if (Kersaccumulato > 200)
		            {
		                Kersaccumulato = 200;
		            }
		        }
		        // Boost drains 1 energy per fixed step, so a full meter lasts 200 fixed steps, and
		        // only while grounded.
		        if (Kersaccumulato > 0 && IntefacciaTouch.imOverboosting == true)
		        {
		            Kersaccumulato = Kersaccumulato - 1;
					
					//velocità quando l'overboost è attivo
		            ControllerAiMode.MaxSpeed = Boost_Speed;
					ControllerAiMode.Acceleration = Boost_Accel;
					fiammakers1.renderer.enabled = true;
					fiammakers2.renderer.enabled = true;
		        }
			}
		}
	}
	
	
	void OnGUI()
	{
		GUI.skin = stile;
		
		//output variabili dello score
		if (gs == gameState.Racing)
		{
			// Energy as a fraction of the 200 maximum, from 0 to 1.
			energia.value = (((float)Kersaccumulato)/200);
			if (car.transform.localEulerAngles.y <= 45 && car.transform.localEulerAngles.y > 0)
		    {
		    	// The drift angle on either side fills the slider from 0 to 1. For example, 30
		    	// degrees gives 0.67.
		    	uislider.value = car.transform.localEulerAngles.y / 45;
		    }
		
		 	if (car.transform.localEulerAngles.y <= 360 && car.transform.localEulerAngles.y > 315)
		    {
		     	// 0.0222 is about 1/45, so the mirror side maps the same way. For example, 330
		     	// degrees gives 30 × 0.0222 = 0.67.
		     	uislider.value = (0.0222f * (360 - car.transform.localEulerAngles.y));
		    }
		}
		
		if (gs == gameState.Ending)
		{
			// The racing HUD is hidden once the race has ended.
			uitotal.gameObject.SetActive(false);
			energia.gameObject.SetActive(false);
			uislider.gameObject.SetActive(false);
			// The drift points before penalties, taken on the first call, before the subtraction
			// below.
			if (Conteggio == false)
				RisultatoParziale = cumulatedScore;
			punteggiodrift.text = "points " + RisultatoParziale.ToString();
			penalitafinale.text = "penalties " +penalty.ToString();
			// On the first call this is still the score before penalties; from the next call on it
			// is the net value.
			totalefinale.text = "total " + cumulatedScore.ToString();
			StartCoroutine(MostraPunteggio());
			StartCoroutine(waitstars());
			if (Conteggio == false)
			{
				// A net below zero is shown as 1. For example, 3000 points minus two resets
				// (10000) gives 1; exactly zero stays 0.
				cumulatedScore = cumulatedScore - penalty;
				if (cumulatedScore <0)
					cumulatedScore = 1;
				Conteggio = true;
			}
			// Stars are rated only when the player won, and only after waitstars has set showstars
			// three seconds into Ending.
			if (showstars == true && CheckpointAiMode.Plwon == true)
			{
				// With forOneStar 500 and forThreeStars 2000, a net of 1 gives one star, 1500
				// gives two and 2500 gives three.
				if (cumulatedScore <= forOneStar)
				{
					SaveOneStar();
					StartCoroutine(showOneStar());
				}
				if (cumulatedScore <= forThreeStars && cumulatedScore > forOneStar)
				{
					SaveTwoStar();
					StartCoroutine(showTwoStar());
				}
				if (cumulatedScore > forThreeStars)
				{
					SaveThreeStar();
					StartCoroutine(showThreeStar());
				}
			}
		}
		// The running drift score and label multiplier are shown only while a drift is in
		// progress.
		if (sliding == true)
	    {
			stile.label.fontSize = Screen.height/20;
			uiscore.gameObject.SetActive(true);
			uiscore.text = currentscore.ToString();
			uimultiplier.gameObject.SetActive(true);
			uimultiplier.text = "x"+ multiplier.ToString();
		}
		else
		{
			uimultiplier.gameObject.SetActive(false);
			uiscore.gameObject.SetActive(false);
		}
		
		// The font size and colour are set on the shared skin on every call.
		stile.label.fontSize = Screen.height/18;
		stile.label.normal.textColor = Color.black;
		uitotal.text = "Total "+cumulatedScore.ToString();
			
	}
	
	
	
	
	/// <summary>
	/// Maps the scene names Track1AI..Track18AI to the keys Track1Stars..Track18Stars and writes 1
	/// only when no rating exists, so it never lowers a better result.
	/// </summary>
	private void SaveOneStar()
	{
		if (Application.loadedLevelName == "Track1AI")
		{
			if(!PlayerPrefs.HasKey("Track1Stars"))
			{
				PlayerPrefs.SetInt("Track1Stars", 1);
			}
		}
		
		if (Application.loadedLevelName == "Track2AI")
		{
			if(!PlayerPrefs.HasKey("Track2Stars"))
			{
				PlayerPrefs.SetInt("Track2Stars", 1);
			}
		}
		
		if (Application.loadedLevelName == "Track3AI")
		{
			if(!PlayerPrefs.HasKey("Track3Stars"))
			{
				PlayerPrefs.SetInt("Track3Stars", 1);
				// Track 3 also makes the missionComplete binding call, but only when its first
				// rating is stored.
				GiftizBinding.missionComplete();
			}
		}
		
		if (Application.loadedLevelName == "Track4AI")
		{
			if(!PlayerPrefs.HasKey("Track4Stars"))
			{
				PlayerPrefs.SetInt("Track4Stars", 1);
			}
		}
		
		if (Application.loadedLevelName == "Track5AI")
		{
			if(!PlayerPrefs.HasKey("Track5Stars"))
			{
				PlayerPrefs.SetInt("Track5Stars", 1);
			}
		}
		
		if (Application.loadedLevelName == "Track6AI")
		{
			if(!PlayerPrefs.HasKey("Track6Stars"))
			{
				PlayerPrefs.SetInt("Track6Stars", 1);
			}
		}
		
		if (Application.loadedLevelName == "Track7AI")
		{
			if(!PlayerPrefs.HasKey("Track7Stars"))
			{
				PlayerPrefs.SetInt("Track7Stars", 1);
			}
		}
		
		if (Application.loadedLevelName == "Track8AI")
		{
			if(!PlayerPrefs.HasKey("Track8Stars"))
			{
				PlayerPrefs.SetInt("Track8Stars", 1);
			}
		}
		
		if (Application.loadedLevelName == "Track9AI")
		{
			if(!PlayerPrefs.HasKey("Track9Stars"))
			{
				PlayerPrefs.SetInt("Track9Stars", 1);
			}
		}
		
		if (Application.loadedLevelName == "Track10AI")
		{
			if(!PlayerPrefs.HasKey("Track10Stars"))
			{
				PlayerPrefs.SetInt("Track10Stars", 1);
			}
		}
		
		
		if (Application.loadedLevelName == "Track11AI")
		{
			if(!PlayerPrefs.HasKey("Track11Stars"))
			{
				PlayerPrefs.SetInt("Track11Stars", 1);
			}
		}
		
		if (Application.loadedLevelName == "Track12AI")
		{
			if(!PlayerPrefs.HasKey("Track12Stars"))
			{
				PlayerPrefs.SetInt("Track12Stars", 1);
			}
		}
		
		if (Application.loadedLevelName == "Track13AI")
		{
			if(!PlayerPrefs.HasKey("Track13Stars"))
			{
				PlayerPrefs.SetInt("Track13Stars", 1);
			}
		}
		
		if (Application.loadedLevelName == "Track14AI")
		{
			if(!PlayerPrefs.HasKey("Track14Stars"))
			{
				PlayerPrefs.SetInt("Track14Stars", 1);
			}
		}
		
		if (Application.loadedLevelName == "Track15AI")
		{
			if(!PlayerPrefs.HasKey("Track15Stars"))
			{
				PlayerPrefs.SetInt("Track15Stars", 1);
			}
		}
		
		if (Application.loadedLevelName == "Track16AI")
		{
			if(!PlayerPrefs.HasKey("Track16Stars"))
			{
				PlayerPrefs.SetInt("Track16Stars", 1);
			}
		}
		
		if (Application.loadedLevelName == "Track17AI")
		{
			if(!PlayerPrefs.HasKey("Track17Stars"))
			{
				PlayerPrefs.SetInt("Track17Stars", 1);
			}
		}
		
		if (Application.loadedLevelName == "Track18AI")
		{
			if(!PlayerPrefs.HasKey("Track18Stars"))
			{
				PlayerPrefs.SetInt("Track18Stars", 1);
			}
		}
	}
	
	/// <summary>
	/// Raises the track's rating to 2 when the stored value is lower or the key is absent; a rating
	/// of 3 is left as it is.
	/// </summary>
	private void SaveTwoStar()
	{
		if (Application.loadedLevelName == "Track1AI")
		{
			if(PlayerPrefs.GetInt("Track1Stars") < 2 || !PlayerPrefs.HasKey("Track1Stars"))
			{
				PlayerPrefs.SetInt("Track1Stars", 2);
			}
		}
		
		if (Application.loadedLevelName == "Track2AI")
		{
			if(PlayerPrefs.GetInt("Track2Stars") < 2 || !PlayerPrefs.HasKey("Track2Stars"))
			{
				PlayerPrefs.SetInt("Track2Stars", 2);
			}
		}
		
		if (Application.loadedLevelName == "Track3AI")
		{
			if(PlayerPrefs.GetInt("Track3Stars") < 2 || !PlayerPrefs.HasKey("Track3Stars"))
			{
				PlayerPrefs.SetInt("Track3Stars", 2);
				// As with one star, reaching two stars on track 3 also makes the missionComplete
				// call.
				GiftizBinding.missionComplete();
			}
		}
		
		if (Application.loadedLevelName == "Track4AI")
		{
			if(PlayerPrefs.GetInt("Track4Stars") < 2 || !PlayerPrefs.HasKey("Track4Stars"))
			{
				PlayerPrefs.SetInt("Track4Stars", 2);
			}
		}
		
		if (Application.loadedLevelName == "Track5AI")
		{
			if(PlayerPrefs.GetInt("Track5Stars") < 2 || !PlayerPrefs.HasKey("Track5Stars"))
			{
				PlayerPrefs.SetInt("Track5Stars", 2);
			}
		}
		
		if (Application.loadedLevelName == "Track6AI")
		{
			if(PlayerPrefs.GetInt("Track6Stars") < 2 || !PlayerPrefs.HasKey("Track6Stars"))
			{
				PlayerPrefs.SetInt("Track6Stars", 2);
			}
		}
		
		if (Application.loadedLevelName == "Track7AI")
		{
			if(PlayerPrefs.GetInt("Track7Stars") < 2 || !PlayerPrefs.HasKey("Track7Stars"))
			{
				PlayerPrefs.SetInt("Track7Stars", 2);
			}
		}
		
		if (Application.loadedLevelName == "Track8AI")
		{
			if(PlayerPrefs.GetInt("Track8Stars") < 2 || !PlayerPrefs.HasKey("Track8Stars"))
			{
				PlayerPrefs.SetInt("Track8Stars", 2);
			}
		}
		
		if (Application.loadedLevelName == "Track9AI")
		{
			if(PlayerPrefs.GetInt("Track9Stars") < 2 || !PlayerPrefs.HasKey("Track9Stars"))
			{
				PlayerPrefs.SetInt("Track9Stars", 2);
			}
		}
		
		if (Application.loadedLevelName == "Track10AI")
		{
			if(PlayerPrefs.GetInt("Track10Stars") < 2 || !PlayerPrefs.HasKey("Track10Stars"))
			{
				PlayerPrefs.SetInt("Track10Stars", 2);
			}
		}
		
		
		if (Application.loadedLevelName == "Track11AI")
		{
			if(PlayerPrefs.GetInt("Track11Stars") < 2 || !PlayerPrefs.HasKey("Track11Stars"))
			{
				PlayerPrefs.SetInt("Track11Stars", 2);
			}
		}
		
		if (Application.loadedLevelName == "Track12AI")
		{
			if(PlayerPrefs.GetInt("Track12Stars") < 2 || !PlayerPrefs.HasKey("Track12Stars"))
			{
				PlayerPrefs.SetInt("Track12Stars", 2);
			}
		}
		
		if (Application.loadedLevelName == "Track13AI")
		{
			if(PlayerPrefs.GetInt("Track13Stars") < 2 || !PlayerPrefs.HasKey("Track13Stars"))
			{
				PlayerPrefs.SetInt("Track13Stars", 2);
			}
		}
		
		if (Application.loadedLevelName == "Track14AI")
		{
			if(PlayerPrefs.GetInt("Track14Stars") < 2 || !PlayerPrefs.HasKey("Track14Stars"))
			{
				PlayerPrefs.SetInt("Track14Stars", 2);
			}
		}
		
		if (Application.loadedLevelName == "Track15AI")
		{
			if(PlayerPrefs.GetInt("Track15Stars") < 2 || !PlayerPrefs.HasKey("Track15Stars"))
			{
				PlayerPrefs.SetInt("Track15Stars", 2);
			}
		}
		
		if (Application.loadedLevelName == "Track16AI")
		{
			if(PlayerPrefs.GetInt("Track16Stars") < 2 || !PlayerPrefs.HasKey("Track16Stars"))
			{
				PlayerPrefs.SetInt("Track16Stars", 2);
			}
		}
		
		if (Application.loadedLevelName == "Track17AI")
		{
			if(PlayerPrefs.GetInt("Track17Stars") < 2 || !PlayerPrefs.HasKey("Track17Stars"))
			{
				PlayerPrefs.SetInt("Track17Stars", 2);
			}
		}
		
		if (Application.loadedLevelName == "Track18AI")
		{
			if(PlayerPrefs.GetInt("Track18Stars") < 2 || !PlayerPrefs.HasKey("Track18Stars"))
			{
				PlayerPrefs.SetInt("Track18Stars", 2);
			}
		}
	}
	
	/// <summary>
	/// Raises the track's rating to 3 when the stored value is lower or the key is absent.
	/// </summary>
	private void SaveThreeStar()
	{
		if (Application.loadedLevelName == "Track1AI")
		{
			if(PlayerPrefs.GetInt("Track1Stars") < 3 || !PlayerPrefs.HasKey("Track1Stars"))
			{
				PlayerPrefs.SetInt("Track1Stars", 3);
			}
		}
		
		if (Application.loadedLevelName == "Track2AI")
		{
			if(PlayerPrefs.GetInt("Track2Stars") < 3 || !PlayerPrefs.HasKey("Track2Stars"))
			{
				PlayerPrefs.SetInt("Track2Stars", 3);
			}
		}
		
		if (Application.loadedLevelName == "Track3AI")
		{
			if(PlayerPrefs.GetInt("Track3Stars") < 3 || !PlayerPrefs.HasKey("Track3Stars"))
			{
				PlayerPrefs.SetInt("Track3Stars", 3);
				// Track 3 makes the missionComplete call here as well when its rating rises to 3.
				GiftizBinding.missionComplete();
			}
		}
		
		if (Application.loadedLevelName == "Track4AI")
		{
			if(PlayerPrefs.GetInt("Track4Stars") < 3 || !PlayerPrefs.HasKey("Track4Stars"))
			{
				PlayerPrefs.SetInt("Track4Stars", 3);
			}
		}
		
		if (Application.loadedLevelName == "Track5AI")
		{
			if(PlayerPrefs.GetInt("Track5Stars") < 3 || !PlayerPrefs.HasKey("Track5Stars"))
			{
				PlayerPrefs.SetInt("Track5Stars", 3);
			}
		}
		
		if (Application.loadedLevelName== "Track6AI")
		{
			if(PlayerPrefs.GetInt("Track6Stars") < 3 || !PlayerPrefs.HasKey("Track6Stars"))
			{
				PlayerPrefs.SetInt("Track6Stars", 3);
			}
		}
		
		if (Application.loadedLevelName == "Track7AI")
		{
			if(PlayerPrefs.GetInt("Track7Stars") < 3 || !PlayerPrefs.HasKey("Track7Stars"))
			{
				PlayerPrefs.SetInt("Track7Stars", 3);
			}
		}
		
		if (Application.loadedLevelName == "Track8AI")
		{
			if(PlayerPrefs.GetInt("Track8Stars") < 3 || !PlayerPrefs.HasKey("Track8Stars"))
			{
				PlayerPrefs.SetInt("Track8Stars", 3);
			}
		}
		
		if (Application.loadedLevelName == "Track9AI")
		{
			if(PlayerPrefs.GetInt("Track9Stars") < 3 || !PlayerPrefs.HasKey("Track9Stars"))
			{
				PlayerPrefs.SetInt("Track9Stars", 3);
			}
		}
		
		if (Application.loadedLevelName == "Track10AI")
		{
			if(PlayerPrefs.GetInt("Track10Stars") < 3 || !PlayerPrefs.HasKey("Track10Stars"))
			{
				PlayerPrefs.SetInt("Track10Stars", 3);
			}
		}
		
		if (Application.loadedLevelName == "Track11AI")
		{
			if(PlayerPrefs.GetInt("Track11Stars") < 3 || !PlayerPrefs.HasKey("Track11Stars"))
			{
				PlayerPrefs.SetInt("Track11Stars", 3);
			}
		}
		
		if (Application.loadedLevelName == "Track12AI")
		{
			if(PlayerPrefs.GetInt("Track12Stars") < 3 || !PlayerPrefs.HasKey("Track12Stars"))
			{
				PlayerPrefs.SetInt("Track12Stars", 3);
			}
		}
		
		if (Application.loadedLevelName == "Track13AI")
		{
			if(PlayerPrefs.GetInt("Track13Stars") < 3 || !PlayerPrefs.HasKey("Track13Stars"))
			{
				PlayerPrefs.SetInt("Track13Stars", 3);
			}
		}
		
		if (Application.loadedLevelName == "Track14AI")
		{
			if(PlayerPrefs.GetInt("Track14Stars") < 3 || !PlayerPrefs.HasKey("Track14Stars"))
			{
				PlayerPrefs.SetInt("Track14Stars", 3);
			}
		}
		
		if (Application.loadedLevelName == "Track15AI")
		{
			if(PlayerPrefs.GetInt("Track15Stars") < 3 || !PlayerPrefs.HasKey("Track15Stars"))
			{
				PlayerPrefs.SetInt("Track15Stars", 3);
			}
		}
		
		if (Application.loadedLevelName == "Track16AI")
		{
			if(PlayerPrefs.GetInt("Track16Stars") < 3 || !PlayerPrefs.HasKey("Track16Stars"))
			{
				PlayerPrefs.SetInt("Track16Stars", 3);
			}
		}
		
		if (Application.loadedLevelName == "Track17AI")
		{
			if(PlayerPrefs.GetInt("Track17Stars") < 3 || !PlayerPrefs.HasKey("Track17Stars"))
			{
				PlayerPrefs.SetInt("Track17Stars", 3);
			}
		}
		
		// Scenes other than Track1AI..Track18AI match none of these checks, so nothing is saved
		// for them.
		if (Application.loadedLevelName == "Track18AI")
		{
			if(PlayerPrefs.GetInt("Track18Stars") < 3 || !PlayerPrefs.HasKey("Track18Stars"))
			{
				PlayerPrefs.SetInt("Track18Stars", 3);
			}
		}
	}
	
}
