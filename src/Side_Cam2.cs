using UnityEngine;

/// <summary>
/// Client camera only. On the server it destroys its own object during the first Update.
/// </summary>
public class Side_Cam2 : MonoBehaviour {
	
	public Transform target; // target della camera
	private float pos_y = 1.5f; // altezza 
	private float pos_z = -3f; // posizione si asse z
	private float rot_x = 20f; // rotazione di base sull'asse x
	public float rot_y; // rotazione sull'asse y dallo script principale
	public float rot_z; // rotazione sull'asse z dallo script principale
	
	private GameObject car2; // modello del giocatore 2
	private bool nontrovato=true;
	// Use this for initialization
	void Start () {
		
		//prendo il modello dei giocatori
		car2 = GameObject.Find("Car2(Clone)");
		// Find returns null if the car has not spawned yet, and then .transform throws here.
		target = car2.transform; //trovo il target
	}
	
	// Update is called once per frame
	void Update () {
		if (BluetoothMultiplayerAndroid.CurrentMode() == BluetoothMultiplayerModes.Server)
		{
			Destroy(this.gameObject);
		}
		if (BluetoothMultiplayerAndroid.CurrentMode() == BluetoothMultiplayerModes.Client)
		{
			this.gameObject.SetActive(true);
			
			
		// The car is looked up once only, so a car that respawns later would not be followed
		// again.
		if (nontrovato){
		car2 = GameObject.Find("Car2(Clone)");
		target = car2.transform; //trovo il target
		nontrovato = false;}
		
		//trovo la nuova posizione
		transform.position = new Vector3(target.transform.position.x,
											 target.transform.position.y + pos_y,
											 target.transform.position.z + pos_z);
		//trovo l'angolazione
		transform.eulerAngles = new Vector3(rot_x,0,0);//dopo aver trovato la posizione, otteniamo un angolazione
		}
			
	}
}
