using UnityEngine;

/*
Nei livelli di gioca, questo script riproduce il menù di pausa.
*/

public class PausaAR : MonoBehaviour
{
	/// <summary>
	/// Pause menu for AR and multiplayer scenes. It watches the pause flags of IntefacciaTouch,
	/// IntefacciaTouchMulti and IntefacciaTouchMulti2.
	/// </summary>
	public Font pauseMenuFont;
	public GUISkin stilePausa;
	string mainmenu,riprendi,riavvia,esci;
	
	void Start()
	{
		Time.timeScale=1;
		AudioListener.volume=1;
		Screen.showCursor=false;
		//faccio variare le scritte di quando si è in pausa a seconda della lingua impostata nel menù settings
		if(!PlayerPrefs.HasKey("Lingua")||PlayerPrefs.GetString("Lingua")=="Inglese")
		{
			mainmenu="Main menu";
			riprendi="Resume";
			riavvia="Restart";
			esci="Quit";
		}
		if(PlayerPrefs.GetString("Lingua")=="Italiano")
		{
			mainmenu="Vai ai menu";
			riprendi="Riprendi";
			riavvia="Riavvia";
			esci="Esci";
		}
		
		if(PlayerPrefs.GetString("Lingua")=="Spagnolo")
		{
			mainmenu="Al menu";
			riavvia="Reiniciar";
			riprendi="Continuar";
			esci="Salir";
		}
		
		if(PlayerPrefs.GetString("Lingua")=="Portoghese")
		{
			mainmenu="Para o menu";
			riavvia="Reiniciar";
			riprendi="Continuar";
			esci="Saída";
		}
	}
	
	void Update()
	{
		//se il giocatore ha premuto il tasto "p"...
		if(IntefacciaTouch.imPausing==true||IntefacciaTouchMulti.imPausing==true||IntefacciaTouchMulti2.imPausing2==true)
		{
			//fermiamo il gioco
			AudioListener.volume=0;
			Time.timeScale=0;
			Screen.showCursor=true;
		}
	}
	
	void OnGUI()
	{
		//imposto il font del menù
		GUI.skin.box.font=pauseMenuFont;
		GUI.skin.button.font=pauseMenuFont;
		
		if(IntefacciaTouch.imPausing==true||IntefacciaTouchMulti.imPausing==true||IntefacciaTouchMulti2.imPausing2==true)
		{
			//riprendi
			if(GUI.Button(new Rect(Screen.width*.35f,Screen.height*.35f,Screen.width*.3f,Screen.height*.15f),riprendi))
			{
				//gioco ripreso!
				Time.timeScale=1;
				AudioListener.volume=1;
				Screen.showCursor=false;
				IntefacciaTouch.imPausing=false;
				IntefacciaTouchMulti.imPausing=false;
				IntefacciaTouchMulti2.imPausing2=false;
			}
			//Main Menu
			if(GUI.Button(new Rect(Screen.width*.35f,Screen.height*.2f,Screen.width*.3f,Screen.height*.15f),mainmenu))
			{
				//Facciamo cose diverse a seconda della pista che giocavamo. Essendo che le più importanti sono le piste nella modalità Classic Race che sono in totale 18,facciamo la prima scelta
				//per il numero della pista, mettendo in alternativa perfino le piste dell'AR.
				if(Application.loadedLevelName=="Multiplayerscene2"||Application.loadedLevelName=="Multiplayerscene3"||Application.loadedLevelName=="Multiplayerscene4"||Application.loadedLevelName=="Multiplayerscene5")
				{
					// Close the Unity network session before leaving so the peer does not stay
					// connected.
					if(Network.peerType != NetworkPeerType.Disconnected)// was connected
					{
						Network.Disconnect();
					}
					Application.LoadLevel(Application.loadedLevelName);
					// The Bluetooth calls are wrapped so a failure, for example on a platform
					// without the plugin, does not stop the scene change.
					try
					{
						BluetoothMultiplayerAndroid.StopDiscovery();
						BluetoothMultiplayerAndroid.Disconnect();
						BluetoothMultiplayerAndroid.BluetoothDisable();
					}
					catch
					{
						
					}
				}
				// These same-scene loads are overridden by the main_menu load below, because the
				// last LoadLevel call in a frame wins.
				if(Application.loadedLevelName=="ARRace")
				{
					Application.LoadLevel("ARRace");
				}
				if(Application.loadedLevelName=="ARRace2")
				{
					Application.LoadLevel("ARRace2");
				}
				if(Application.loadedLevelName=="ARRace3")
				{
					Application.LoadLevel("ARRace3");
				}
				if(Application.loadedLevelName=="ARRace4")
				{
					Application.LoadLevel("ARRace4");
				}
				if(Application.loadedLevelName=="ARRace5")
				{
					Application.LoadLevel("ARRace5");
				}
				// Runs for every scene, so Main menu always ends up on main_menu.
				Application.LoadLevel("main_menu");
				Time.timeScale=1;
				AudioListener.volume=1;
				Screen.showCursor=false;
				IntefacciaTouch.imPausing=false;
				IntefacciaTouchMulti.imPausing=false;
				IntefacciaTouchMulti2.imPausing2=false;
			}
			//riavvia
			if(GUI.Button(new Rect(Screen.width*.35f,Screen.height*.5f,Screen.width*.3f,Screen.height*.15f),riavvia))
			{
				//ricarichiamo la pista che stavamo giocando...
				if(Application.loadedLevelName=="ARRace")
				{
					Application.LoadLevel("ARRace");
				}
				if(Application.loadedLevelName=="ARRace2")
				{Application.LoadLevel("ARRace2");}
				if(Application.loadedLevelName=="ARRace3")
				{
					Application.LoadLevel("ARRace3");
				}
				if(Application.loadedLevelName=="ARRace4")
				{
					Application.LoadLevel("ARRace4");
				}
				if(Application.loadedLevelName=="ARRace5")
				{
					Application.LoadLevel("ARRace5");
				}
				if(Application.loadedLevelName=="Multiplayerscene2"||Application.loadedLevelName=="Multiplayerscene3"||Application.loadedLevelName=="Multiplayerscene4"||Application.loadedLevelName=="Multiplayerscene5")
				{
					// Bluetooth is shut down before the multiplayer scene reloads, so the restarted
					// scene starts without a link.
					try
					{
						BluetoothMultiplayerAndroid.StopDiscovery();
						BluetoothMultiplayerAndroid.Disconnect();
						BluetoothMultiplayerAndroid.BluetoothDisable();
					}
					catch
					{
						
					}
					Application.LoadLevel(Application.loadedLevelName);
				}

				Time.timeScale=1;
				AudioListener.volume=1;
				Screen.showCursor=false;
				IntefacciaTouch.imPausing=false;
				IntefacciaTouchMulti.imPausing=false;
				IntefacciaTouchMulti2.imPausing2=false;
			}
			//esci dal gioco
			if(GUI.Button(new Rect(Screen.width*.35f,Screen.height*.65f,Screen.width*.3f,Screen.height*.15f),esci))
			{
				// Quitting only disconnects Bluetooth and does not disable it, unlike the main
				// menu and restart paths.
				if(Application.loadedLevelName=="Multiplayerscene2")
				{
					try
					{
						BluetoothMultiplayerAndroid.StopDiscovery();
						BluetoothMultiplayerAndroid.Disconnect();
					}
					catch
					{
						
					}
				}
				Application.Quit();
			}
		}
	}
}
