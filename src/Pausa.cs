/*
 * Runs the in-race pause menu, driven by the static flag IntefacciaTouch.imPausing that other code
 * sets. While it is true, Update stops time and mutes audio each frame and OnGUI draws four
 * buttons. Resume, main menu and restart each restore time scale, volume and cursor and clear the
 * flag. Start picks the button labels from the stored "Lingua" preference and undoes any pause
 * carried over from a previous scene, since Time.timeScale and AudioListener.volume are global and
 * survive level loads.
 */
using UnityEngine;

/*
Nei livelli di gioca, questo script riproduce il menù di pausa.
*/

public class Pausa : MonoBehaviour 
{
	public Font pauseMenuFont;
	string mainmenu,riprendi,riavvia,esci;

	void Start()
	{
		Time.timeScale=1;
		AudioListener.volume=1;
		Screen.showCursor=false;
		//faccio variare le scritte di quando si è in pausa a seconda della lingua impostata nel menù settings
		if(!PlayerPrefs.HasKey("Lingua")||PlayerPrefs.GetString("Lingua")=="Inglese")
		{
			// Used when the key is missing or holds "Inglese"; a stored value matching none of the
			// four names leaves the labels unassigned.
			mainmenu="Main menu";
			riprendi="Resume";
			riavvia="Restart";
			esci="Quit";
		}
		// With the key missing, GetString returns its default, which matches none of these names,
		// so the English labels stand.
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
		if(IntefacciaTouch.imPausing==true)
		{
			//fermiamo il gioco
			AudioListener.volume=0;
			// With timeScale at 0, time-scaled movement and physics stop, but Update and OnGUI
			// keep running, which is what lets the menu respond while paused.
			Time.timeScale=0;
			Screen.showCursor=true;
		}
	}

	void OnGUI()
	{
		//imposto il font del menù
		GUI.skin.box.font=pauseMenuFont;
		GUI.skin.button.font=pauseMenuFont;

		// Buttons stack top to bottom as main menu (0.2), resume (0.35), restart (0.5) and quit
		// (0.65) of screen height, each 0.15 tall, so they touch without gaps.
		if(IntefacciaTouch.imPausing==true)
		{
			//riprendi
			if(GUI.Button(new Rect(Screen.width*.35f,Screen.height*.35f,Screen.width*.3f,Screen.height*.15f),riprendi))
			{
				//gioco ripreso!
				Time.timeScale=1;
				AudioListener.volume=1;
				Screen.showCursor=false;
				// Clearing the shared flag is what stops Update from pausing again on the next
				// frame.
				IntefacciaTouch.imPausing=false;
			}
			//Main Menu
			if(GUI.Button(new Rect(Screen.width*.35f,Screen.height*.2f,Screen.width*.3f,Screen.height*.15f),mainmenu))
			{
				//Facciamo cose diverse a seconda della pista che giocavamo. Essendo che le più importanti sono le piste nella modalità Classic Race che sono in totale 18,facciamo la prima scelta
				//per il numero della pista.
				if(Application.loadedLevelName=="Scene3")
				{
					Application.LoadLevel("Scene3");
					if(PlayerPrefs.HasKey("Best min")==true)
					{
						Application.LoadLevel("Online_leaderboard");
					}
					if(!PlayerPrefs.HasKey("Best min")==true)
					{
						Application.LoadLevel("main_menu");
					}
				}
				if(Application.loadedLevelName=="Night_track")
				{
					Application.LoadLevel("Night_track");
					if(PlayerPrefs.HasKey("Best minN")==true)
					{
						Application.LoadLevel("Online_leaderboardN");
					}
					if(!PlayerPrefs.HasKey("Best minN")==true)
					{
						Application.LoadLevel("main_menu");
					}
				}
				// The 18 AI tracks fall into groups of six by number: 1 to 6 return to Philsroom,
				// 7 to 12 to Footballstadium, 13 to 18 to TheSpaceStation.
				if(Application.loadedLevelName=="Track1AI")
				{
					Application.LoadLevel("Philsroom");
				}
				if(Application.loadedLevelName=="Track2AI")
				{
					Application.LoadLevel("Philsroom");
				}
				if(Application.loadedLevelName=="Track3AI")
				{
					Application.LoadLevel("Philsroom");
				}
				if(Application.loadedLevelName=="Track4AI")
				{
					Application.LoadLevel("Philsroom");
				}
				if(Application.loadedLevelName=="Track5AI")
				{
					Application.LoadLevel("Philsroom");
				}
				if(Application.loadedLevelName=="Track6AI")
				{
					Application.LoadLevel("Philsroom");
				}
				if(Application.loadedLevelName=="Track7AI")
				{
					Application.LoadLevel("Footballstadium");
				}
				if(Application.loadedLevelName=="Track8AI")
				{
					Application.LoadLevel("Footballstadium");
				}
				if(Application.loadedLevelName=="Track9AI")
				{
					Application.LoadLevel("Footballstadium");
				}
				if(Application.loadedLevelName=="Track10AI")
				{
					Application.LoadLevel("Footballstadium");
				}
				if(Application.loadedLevelName=="Track11AI")
				{
					Application.LoadLevel("Footballstadium");
				}
				if(Application.loadedLevelName=="Track12AI")
				{
					Application.LoadLevel("Footballstadium");
				}
				if(Application.loadedLevelName=="Track13AI")
				{
					Application.LoadLevel("TheSpaceStation");
				}
				if(Application.loadedLevelName=="Track14AI")
				{
					Application.LoadLevel("TheSpaceStation");
				}
				if(Application.loadedLevelName=="Track15AI")
				{
					Application.LoadLevel("TheSpaceStation");
				}
				if(Application.loadedLevelName=="Track16AI")
				{
					Application.LoadLevel("TheSpaceStation");
				}
				if(Application.loadedLevelName=="Track17AI")
				{
					Application.LoadLevel("TheSpaceStation");
				}
				if(Application.loadedLevelName=="Track18AI")
				{Application.LoadLevel("TheSpaceStation");
				}
				if(Application.loadedLevelName=="Tutorial")
				{
					Application.LoadLevel("main_menu");
				}

				// Restores the global pause settings so the loaded scene does not start frozen,
				// muted or with the cursor showing.
				Time.timeScale=1;
				AudioListener.volume=1;
				Screen.showCursor=false;
				IntefacciaTouch.imPausing=false;
			}
			//riavvia
			if(GUI.Button(new Rect(Screen.width*.35f,Screen.height*.5f,Screen.width*.3f,Screen.height*.15f),riavvia))
			{
				//ricarichiamo la pista che stavamo giocando...
				if(Application.loadedLevelName=="Track1AI")
				{
					Application.LoadLevel("Track1AI");
				}
				if(Application.loadedLevelName=="Track2AI")
				{
					Application.LoadLevel("Track2AI");
				}
				if(Application.loadedLevelName=="Track3AI")
				{
					Application.LoadLevel("Track3AI");
				}
				if(Application.loadedLevelName=="Track4AI")
				{
					Application.LoadLevel("Track4AI");
				}
				if(Application.loadedLevelName=="Track5AI")
				{
					Application.LoadLevel("Track5AI");
				}
				if(Application.loadedLevelName=="Track6AI")
				{
					Application.LoadLevel("Track6AI");
				}
				if(Application.loadedLevelName=="Track7AI")
				{
					Application.LoadLevel("Track7AI");
				}
				if(Application.loadedLevelName=="Track8AI")
				{
					Application.LoadLevel("Track8AI");
				}
				if(Application.loadedLevelName=="Track9AI")
				{
					Application.LoadLevel("Track9AI");
				}
				if(Application.loadedLevelName=="Track10AI")
				{
					Application.LoadLevel("Track10AI");
				}
				if(Application.loadedLevelName=="Track11AI")
				{
					Application.LoadLevel("Track11AI");
				}
				if(Application.loadedLevelName=="Track12AI")
				{
					Application.LoadLevel("Track12AI");
				}
				if(Application.loadedLevelName=="Track13AI")
				{
					Application.LoadLevel("Track13AI");
				}
				if(Application.loadedLevelName=="Track14AI")
				{
					Application.LoadLevel("Track14AI");
				}
				if(Application.loadedLevelName=="Track15AI")
				{
					Application.LoadLevel("Track15AI");
				}
				if(Application.loadedLevelName=="Track16AI")
				{
					Application.LoadLevel("Track16AI");
				}
				if(Application.loadedLevelName=="Track17AI")
				{
					Application.LoadLevel("Track17AI");
				}
				if(Application.loadedLevelName=="Track18AI")
				{Application.LoadLevel("Track18AI");
				}
				if(Application.loadedLevelName=="Scene3")
				{
					Application.LoadLevel("Scene3");
				}
				if(Application.loadedLevelName=="Night_track")
				{
					Application.LoadLevel("Night_track");
				}
				if(Application.loadedLevelName=="Tutorial")
				{
					Application.LoadLevel("Tutorial");
				}

				Time.timeScale=1;
				AudioListener.volume=1;
				Screen.showCursor=false;
				IntefacciaTouch.imPausing=false;
			}
			//esci dal gioco
			if(GUI.Button(new Rect(Screen.width*.35f,Screen.height*.65f,Screen.width*.3f,Screen.height*.15f),esci))
			{
				// Application.Quit is ignored in the Unity editor, where the menu simply stays on
				// screen.
				Application.Quit();
			}
		}
	}
}
