using UnityEngine;

public class Side_cam : MonoBehaviour {
	
	public Transform target; //target della camera, posso lasciarlo vuoto e sarà impostato automaticamente
							// nel caso mio, mi trovo la macchina
	
	public float distance = 3f; // distanza della camera dall'oggetto
	public float height 	= 3f; // altezza della camera
	

		private Vector3 lastPosition; // ultima posizione di riferimento 
		private Vector3 lastRotation; // ultima rotazione di riferimento

		public GameObject car1 ; // modello del giocatore 1
		
		public float damping = 5; // angolazione del conducente, (piu e bassa più il giocatore sarà girato verso la camera)
		
		public bool smoothRotation  = true; // rotazione
		public bool followBehind = true; // da dietro
		
		public float rotationDamping = 10; // angolazione della camera

		private float precx;
		private float precy;
		private float precz;
		private bool precxSet;
		private bool nontrovato = true;
		private bool playerone = false;
		private bool playertwo = false;
		public GUISkin vuota;
	// Use this for initialization
	void Start () {
		// Pauses every audio listener while this camera exists, and nothing shown here unpauses
		// it.
		AudioListener.pause=true;
	}
	
	// Update is called once per frame
	void Update () {
		
		{
		// The target is chosen from this device's role: Car2 on the client and Car1 on the server.
		// It is resolved only once.
		if (BluetoothMultiplayerAndroid.CurrentMode() == BluetoothMultiplayerModes.Client && nontrovato){//trovo il target con il mio script
		car1 = GameObject.Find("Car2(Clone)");
		target = car1.transform; //trovo il target
		nontrovato = false;
		playertwo = true;} 
		if (BluetoothMultiplayerAndroid.CurrentMode() == BluetoothMultiplayerModes.Server && nontrovato){
		car1 = GameObject.Find("Car1(Clone)");
		target = car1.transform; //trovo il target
		nontrovato = false;
		playerone = true;}
		// The local offset: distance behind on the car's x axis and height above it.
		Vector3 wantedPosition = target.TransformPoint(-distance, height, 0);
		
		// With t = 1 the Lerp returns wantedPosition, so the camera snaps to it with no smoothing.
		transform.position = Vector3.Lerp(transform.position, wantedPosition, 1f);
		transform.LookAt(target, target.up);
		
		lastPosition = transform.position;
		
		
		
		
			// Tilts the camera 15 degrees up after LookAt, and clears the roll.
			transform.eulerAngles = new Vector3(transform.eulerAngles.x-15, transform.eulerAngles.y,0);
			precx = transform.eulerAngles.x-15;
		
		
				}}
}
