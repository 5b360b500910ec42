/*
 * Runs an AI car whose body is held by a ConfigurableJoint, like the player car. Start clears the
 * race flags in CheckpointAiMode and marks the Track13AI–Track18AI scenes, whose wheels spin about
 * Y instead of X. Update spins the wheels once the race starts and stops them when the AI's race
 * ends. When RilevamentoContattoAI.SbloccoAI is raised, the joint is detached and the body pushed
 * up. Two seconds later the car is placed at Posizionamento and reconnected, and its colliders sit
 * on layer 12 for four seconds.
 */
using UnityEngine;
using System.Collections;

public class CarScriptAi : MonoBehaviour {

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
	private Rigidbody ConnectBody;
	private Vector3 currentVelocity;
	public static bool fuoriPista;
	private Vector3 CarLastPosition;
	private Vector3 LastCarRotation;
	public GameObject Posizionamento;
	private Vector3 diff;
	public GameObject RotazioneAssoluta;
	private float diff_angol;
	private int cumulatedScore;
	public GUISkin stile;
	private int currentscore;
	private bool sliding;
	private int multiplier;
	public GUITexture batteria;
	public GUITexture energia;
	private int incrementalKers;
	private int currentscoreprec;
	private bool aumentaKers;
	private int Kersaccumulato;
	public static bool grounded;
	private bool Resettiamola;
	//componenti per la formula1;
	private bool CpuOnFormula;

	//MENU DI FINE GARA
	private enum gameState {enterscore, leaderboard};

	/// <summary>
	/// Sets Resettiamola after two seconds; Update then performs the reset once and clears it.
	/// </summary>
	IEnumerator ResetInPista(){
		yield return new WaitForSeconds(2);
		Resettiamola = true;
	}

	/// <summary>
	/// Puts the colliders back on layer 0 four seconds after SetTargetInvisible started it.
	/// </summary>
	IEnumerator Waitvisible(){
		yield return new WaitForSeconds(4);

		BackToVisible(gameObject);
	}



	// Use this for initialization
	void Start () {
		if (CoefficienteSbandata == 0) {
			CoefficienteSbandata = 1;
		}
		// Static fields keep their values across scene loads, so each race start clears them.
		CheckpointAiMode.endrace = false;
		CheckpointAiMode.endraceAI = false;
		CheckpointAiMode.Plwon = false;
		CheckpointAiMode.startrace = false;
		/***FORM***/
		if(Application.loadedLevelName == "Track13AI" || Application.loadedLevelName == "Track14AI"
		   || Application.loadedLevelName == "Track15AI" || Application.loadedLevelName == "Track16AI"
		   || Application.loadedLevelName == "Track17AI" || Application.loadedLevelName == "Track18AI"){

			CpuOnFormula = true;
					}


		/***FORM***/

		ConnectBody = giunto.connectedBody;
		fuoriPista = false;
		rigidbody.centerOfMass = new Vector3(-0.3f, 0.3f, 0);
	}
	
	// Update is called once per frame
	void Update () {
	
			// Zeroing the shared ControllerAi.MaxSpeedAi and wheelspin when the AI's race ends
			// also stops the wheel rotation below.
			if(CheckpointAiMode.endraceAI){
			this.wheelspin = 0;
			ControllerAi.MaxSpeedAi = 0;}
		if(CheckpointAiMode.startrace){
		if(!CpuOnFormula){
			wheelFR.transform.Rotate(this.wheelspin, 0, 0);
			this.wheelFL.transform.Rotate(this.wheelspin, 0, 0);
			wheelRR.transform.Rotate(this.wheelspin, 0, 0);
			wheelRL.transform.Rotate(this.wheelspin, 0, 0);	
		}else{
			wheelFR.transform.Rotate(0, this.wheelspin, 0);
			this.wheelFL.transform.Rotate(0, this.wheelspin, 0);
			wheelRR.transform.Rotate(0, this.wheelspin, 0);
			wheelRL.transform.Rotate(0, this.wheelspin, 0);
		}

		}
		
		/* - - - - - - - - - - - INIZIO SEQUENZA RESET AUTO IN STANDARD - - - - - - - - - - - */
		if(RilevamentoContattoAI.SbloccoAI){
		// The fuoriPista guard makes the detach and ResetInPista start once per raised SbloccoAI;
		// the upward force acts 0.3 along the car's local x, so it also tips the body.
		if(!fuoriPista){
					CarLastPosition = transform.position;
					LastCarRotation = transform.rotation.eulerAngles;
					fuoriPista = true;
				rigidbody.AddForceAtPosition(new Vector3(0,50000, 0), transform.TransformPoint(0.3f, 0, 0));
				giunto.connectedBody = null;
				giunto.xMotion = ConfigurableJointMotion.Locked;
				giunto.yMotion = ConfigurableJointMotion.Locked;
				giunto.zMotion = ConfigurableJointMotion.Locked;
				giunto.angularXMotion = ConfigurableJointMotion.Locked;
				giunto.angularYMotion = ConfigurableJointMotion.Locked;
				giunto.angularZMotion =	ConfigurableJointMotion.Locked;
					StartCoroutine(ResetInPista());
					
			}
		
			/* - - - - - - - - - - - FINE SEQUENZA RESET AUTO IN STANDARD - - - - - - - - - - - */
			
			/* - - - - - - - - - - - INIZIO SEQUENZA RESET AUTO FUORI PISTA - - - - - - - - - - - */
			
			} 
			// Same repositioning as the player car, always with Limited angular Z; clearing
			// SbloccoAI here lets the next contact trigger again.
			if(Resettiamola){
				SetTargetInvisible(gameObject);
				rigidbody.isKinematic = true;
				giunto.xMotion = ConfigurableJointMotion.Locked;
				giunto.yMotion = ConfigurableJointMotion.Free;
				giunto.zMotion = ConfigurableJointMotion.Locked;
				giunto.angularXMotion = ConfigurableJointMotion.Locked;
				giunto.angularYMotion = ConfigurableJointMotion.Locked;
				giunto.angularZMotion =	ConfigurableJointMotion.Limited;
				transform.eulerAngles = new Vector3(0, RotazioneAssoluta.transform.localRotation.eulerAngles.y + 270, 0);
				transform.position = new Vector3(Posizionamento.transform.position.x, Posizionamento.transform.position.y + 0.5f, Posizionamento.transform.position.z) ;
				rigidbody.isKinematic = false;
				giunto.connectedBody = ConnectBody;
				fuoriPista = false;
				RilevamentoContattoAI.SbloccoAI = false;
				Resettiamola = false;
							}
		
	}

    /// <summary>
    /// A Waitvisible coroutine starts for each collider, so BackToVisible runs once per collider
    /// after four seconds; each run resets every collider to layer 0.
    /// </summary>
    void SetTargetInvisible(GameObject Target) {
		Component[] colliders = Target.GetComponentsInChildren(typeof(Collider));
		foreach (Collider childCollider in colliders){
				childCollider.gameObject.layer = 12;
				StartCoroutine(Waitvisible());
		}
	}
	void BackToVisible(GameObject Target) {
		Component[] colliders = Target.GetComponentsInChildren(typeof(Collider));
		foreach (Collider childCollider in colliders){
			childCollider.gameObject.layer = 0;
		}
	}
}
