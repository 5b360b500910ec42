using UnityEngine;
using System;








/*
 * Questo script gestisce le funzioni per i comandi touch per la partita multigiocatore!
 */

public class IntefacciaTouchMulti2 : MonoBehaviour {
	
	private Rect throttleArea = new Rect(Screen.width/2, 0, Screen.width, Screen.height/2);
	//parametro per anettere a 'imAccelerating' il fatto che il giocatore stia premendo sull'accelerazione
	
	private Rect kersButtonR =  new Rect(Screen.width * 0.03f, 
	                                    Screen.height * 0.1f,
	                                    Screen.width * 0.15f,
	                                    Screen.width * 0.15f);
	//parametro per attribuire a imOverBossting il fatto che il giocatore stia premendo sul boost
	
	private Rect pauseR = new Rect	(Screen.width * 0.92f,
	                                 Screen.height * 0.83f,
	                                 Screen.width * 0.06f,
	                                 Screen.height * 0.08f);
	//parametro per anettere a imPausing il fatto che il giocatore stia premendo su pausa
	
	public static bool imAccelerating2 = false;
	//parametro usato nello Player_Controller, quando  a vero significa il giocatore sta premendo sull'accelerazione
	
	public static bool imOverboosting2 ;
	//parametro usato nello Player_Controller, quando a vero significa il giocatore sta premendo sul boost
	
	public static bool imPausing2;
	//parametro usato nello Player_Controller, quando a vero significa il giocatore sta premendo su pausa

	// Use this for initialization
	void Start () {
		imAccelerating2 = false;
		imOverboosting2 = false;
		imPausing2 = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Unlike the server script, these calls have no try/catch around them, so an exception
			// here would skip the scene change.
			BluetoothMultiplayerAndroid.StopDiscovery();
			BluetoothMultiplayerAndroid.Disconnect();
			BluetoothMultiplayerAndroid.BluetoothDisable();
		
			Application.LoadLevel("MultiPlayerChose");
		}
		
		// The mode check is part of this condition, so only the client uses these flags.
		if (BluetoothMultiplayerAndroidDemoGui.TwoIsOn == 1 && !CheckpointMulti.Pl1End && !CheckpointMulti.Pl2End
				 && CheckpointMulti.go && BluetoothMultiplayerAndroid.CurrentMode() == BluetoothMultiplayerModes.Client)// se due telefoni sono connesi e se il client non ha finito e se il server non ha finito
				   // e se la partita è iniziata
				{
					
					
					// Same two-finger rules as the server script: a Began touch turns a control
					// on, an Ended touch turns it off.
					if(Input.touchCount == 2)//se sto toccando lo schermo con due dita
					{
						
						
						Vector2 point2 = Input.GetTouch(0).position;  // la prima posizione da cui tocco lo schermo
						Vector2 point3 = Input.GetTouch(1).position;	// la seconda posizione da cui tocco lo schermo
						
					    //se il destino di entrambe le posizioni da cui tocco non si trovano in 'throttleArea', 
					   //metti falso a imAccelerating 
						if(!throttleArea.Contains(point3)	&& !throttleArea.Contains(point2))
						{
							imAccelerating2 = false;
						}
						
						//se la fase del tocco che mi interessa è la prima
						if(Input.GetTouch(0).phase == TouchPhase.Began)// riguardando la prima posizione
						{
							//se il destino del tocco si trova dentro throttleArea, 
							//metti vero a imAccelerating : il giocatore accelera
							if (throttleArea.Contains(point2))
							{
								imAccelerating2 = true;
							}
							//se il destino del tocco si trova dentro KersButtonR, 
							//metti vero a imOverBossting : il giocatore usa il boost!
							if (kersButtonR.Contains(point2))
							{
								imOverboosting2 = true;
							}
						}
						
						//se la fase del tocco che mi interessa è la seconda
						if(Input.GetTouch(1).phase == TouchPhase.Began)//riguardando la seconda posizione
						{
							//se il desinato del tocco si trova dentro KersButtonR,	
							//metti vero a imOverBossting : il giocatore usa il boost!
							if (kersButtonR.Contains(point3))
							{
								imOverboosting2 = true;
							}
							//se il destino del tocco si trova dentro pauseR,
							//metti vero a imPausing : il giocatore ha premuto su pausa!
							if (pauseR.Contains(point3))
							{
								imPausing2 = true;
							}
							//se il destino del tocco si trova dentro throttleArea,
							//metti vero a imAccelerating
							if (throttleArea.Contains(point3))
							{
								imAccelerating2 = true;
							}
							
							//se il primo tocco è terminato
							if(Input.GetTouch(0).phase == TouchPhase.Ended)
							{
								imAccelerating2 = false;
							}
						
						}
						
						//se il secondo tocco è terminato
						if(Input.GetTouch(1).phase == TouchPhase.Ended
						   && !throttleArea.Contains(point2))
						{
							imAccelerating2 = false;
							imOverboosting2 = false;
						}
						
						if(Input.GetTouch(1).phase == TouchPhase.Ended
						   && throttleArea.Contains(point2))
						{
							imOverboosting2 = false;
						}
				} //chiude il blocco per cui si deve toccare lo schermo con due dita
				
				
				if(	Input.touchCount == 1)// se sto toccando lo schermo con una sola dita
				{
					
					if(Input.GetTouch(0).phase == TouchPhase.Stationary)// se il tocco non si sta muovendo
						{
							Vector2 point_one = Input.GetTouch(0).position;// prendo la posizione del tocco
							
							//se la posizione del tocco è dentro throttleArea
							//metti a vero imAccelerating
							if (throttleArea.Contains(point_one))
								{
									imAccelerating2 = true;
								}
							
							//se la posizione del tocco è dentro kersButtonR
							//metti a falso imOverBossting
							if (kersButtonR.Contains(point_one))
								{
									imOverboosting2 = false;
								}
							//se la posizione del tocco è dentro pauseR
							//metti a vero imPausing
							if (pauseR.Contains(point_one))
								{
									imPausing2 = true;
								}
							//se la posizione del tocco non è dentro throttleArea
							//metti a falso imAccelerating
							if (!throttleArea.Contains(point_one))
								{
									imAccelerating2 = false;
								}
						}
					
					if (Input.GetTouch(0).phase == TouchPhase.Ended)
							{
								imAccelerating2 = false;
								imOverboosting2 = false;
							}
					}
				
				// imPausing2 is never cleared in this file.
				if (Input.touchCount == 0)// se non stato premendo lo schermo con nesusnsa dita
					{
						imAccelerating2 = false;
						imOverboosting2 = false;
					}
	
				
			}
		
	}
	}
