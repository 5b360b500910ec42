using UnityEngine;
using System;


/*
 * Questo script gestisce le funzioni per i comandi touch per la partita multigiocatore!
 */

public class IntefacciaTouchMulti : MonoBehaviour {
	
	/// <summary>
	/// Field initialisers use the screen size when the component is created. The rectangles do not
	/// follow a later change of resolution or orientation.
	/// </summary>
	private Rect throttleArea = new Rect(Screen.width/2, 0, Screen.width, Screen.height/2);
	//parametro per anettere a 'imAccelerating' il fatto che il giocatore stia premendo sull'accelerazione
	
	private Rect kersButtonR =  new Rect(Screen.width * 0.03f, 
	                                    Screen.height * 0.1f,
	                                    Screen.width * 0.15f,
	                                    Screen.width * 0.15f);
	//parametro per attribuire a imOverBossting il fatto che il giocatore stia premendo sul boost
	
	private Rect resetButtonR = new Rect(0.1f * Screen.width, Screen.height * 0.4f, Screen.width * 0.08f, Screen.width * 0.08f);
	// non diamo importanza a questo parametro
	
	private Rect pauseR = new Rect	(Screen.width * 0.92f,
	                                 Screen.height * 0.83f,
	                                 Screen.width * 0.06f,
	                                 Screen.height * 0.08f);
	//parametro per anettere a imPausing il fatto che il giocatore stia premendo su pausa
	
	public static bool imAccelerating = false;
	//parametro usato nello Player_Controller, quando a vero significa il giocatore sta premendo sull'accelerazione
	
	public static bool imAccelerating2 = false;
	//parametro usato nello Player_Controller, quando  a vero significa il giocatore sta premendo sull'accelerazione
	
	public static bool imOverboosting ;
	//parametro usato nello Player_Controller, quando a vero significa il giocatore sta premendo sul boost
	
	public static bool imPausing ;
	//parametro usato nello Player_Controller, quando a vero significa il giocatore sta premendo su pausa

	// Use this for initialization
	void Start () {
		// The statics reset here so that input left over from an earlier scene does not carry into
		// the new one.
		imAccelerating = false;
		imOverboosting = false;
		imPausing = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
					// Any exception from the plugin is ignored, so the back key always leads back
					// to the selection scene.
					try{
						BluetoothMultiplayerAndroid.StopDiscovery();
						BluetoothMultiplayerAndroid.Disconnect();
						BluetoothMultiplayerAndroid.BluetoothDisable();
					}catch{
						
					}
					Application.LoadLevel("MultiPlayerChose");
				}
		
		// The server reads input here, and IntefacciaTouchMulti2 reads it for the client.
		if (BluetoothMultiplayerAndroidDemoGui.TwoIsOn == 1 && !CheckpointMulti.Pl1End && !CheckpointMulti.Pl2End
				                                            && CheckpointMulti.go)// se due telefoni sono connesi e se il client non ha finito e se il server non ha finito
				   // e se la partita è iniziata
				{
					if (BluetoothMultiplayerAndroid.CurrentMode() == BluetoothMultiplayerModes.Server)// se sono il server
					{
					
					
					// With two fingers, only a touch in the Began phase turns a control on. Ending
					// a touch turns controls off, depending on where the other finger is.
					if(Input.touchCount == 2)//se sto toccando lo schermo con due dita
					{
						
						
						Vector2 point2 = Input.GetTouch(0).position;  // la prima posizione da cui tocco lo schermo
						Vector2 point3 = Input.GetTouch(1).position;	// la seconda posizione da cui tocco lo schermo
						
					    //se il destino di entrambe le posizioni da cui tocco non si trovano in 'throttleArea', 
					   //metti falso a imAccelerating 
						if(!throttleArea.Contains(point3)	&& !throttleArea.Contains(point2))
						{
							imAccelerating = false;
						}
						
						//se la fase del tocco che mi interessa è la prima
						if(Input.GetTouch(0).phase == TouchPhase.Began)// riguardando la prima posizione
						{
							//se il destino del tocco si trova dentro throttleArea, 
							//metti vero a imAccelerating : il giocatore accelera
							if (throttleArea.Contains(point2))
							{
								imAccelerating = true;
							}
							
							//se il destino del tocco si trova dentro KersButtonR, 
							//metti vero a imOverBossting : il giocatore usa il boost!
							if (kersButtonR.Contains(point2))
							{
								imOverboosting = true;
							}
						}
						
						//se la fase del tocco che mi interessa è la seconda
						if(Input.GetTouch(1).phase == TouchPhase.Began)//riguardando la seconda posizione
						{
							//se il desinato del tocco si trova dentro KersButtonR,	
							//metti vero a imOverBossting : il giocatore usa il boost!
							if (kersButtonR.Contains(point3))
							{
								imOverboosting = true;
							}
							
							//se il destino del tocco si trova dentro pauseR,
							//metti vero a imPausing : il giocatore ha premuto su pausa!
							if (pauseR.Contains(point3))
							{
								imPausing = true;
							}
							
							//se il destino del tocco si trova dentro throttleArea,
							//metti vero a imAccelerating
							if (throttleArea.Contains(point3))
							{
								imAccelerating = true;
							}
							
							
							//se il primo tocco è terminato
							if(Input.GetTouch(0).phase == TouchPhase.Ended)
							{
								imAccelerating = false;
							}
						
						}
						
						//se il secondo tocco è terminato
						if(Input.GetTouch(1).phase == TouchPhase.Ended
						   && !throttleArea.Contains(point2))
						{
							imAccelerating = false;
							imOverboosting = false;
						}
						
						if(Input.GetTouch(1).phase == TouchPhase.Ended
						   && throttleArea.Contains(point2))
						{
							imOverboosting = false;
						}
				} //chiude il blocco per cui si deve toccare lo schermo con due dita
				
				
				if(	Input.touchCount == 1)// se sto toccano lo schermo con una sola dita
				{
					
					
					// A single finger takes effect only while it is Stationary, so a sliding
					// finger leaves the flags unchanged.
					if(Input.GetTouch(0).phase == TouchPhase.Stationary)// se il tocco non si sta muovendo
						{
							Vector2 point_one = Input.GetTouch(0).position;// prendo la posizione del tocco
							
							//se la posizione del tocco è dentro throttleArea
							//metti a vero imAccelerating
							if (throttleArea.Contains(point_one))
								{
									imAccelerating = true;
								}
								
							//se la posizione del tocco è dentro kersButtonR
							//metti a falso imOverBossting
							if (kersButtonR.Contains(point_one))
								{
									imOverboosting = false;
								}
							//se la posizione del tocco è dentro pauseR
							//metti a vero imPausing
							if (pauseR.Contains(point_one))
								{
									imPausing = true;
								}
							//se la posizione del tocco non è dentro throttleArea
							//metti a falso imAccelerating
							if (!throttleArea.Contains(point_one))
								{
									imAccelerating = false;
								}
						}
					
					if (Input.GetTouch(0).phase == TouchPhase.Ended)
							{
								imAccelerating = false;
								imOverboosting = false;
							}
					}
				
				// With no touches, throttle and boost are released. imPausing is never cleared in
				// this file.
				if (Input.touchCount == 0)// se non stato premendo lo schermo con nesusnsa dita
					{
						imAccelerating = false;
						imOverboosting = false;
					}
	
				
			}
	}
	}
}
