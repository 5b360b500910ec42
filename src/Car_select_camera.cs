/*
 * Runs a car-selection screen where the camera slides sideways between seven fixed stops, one car
 * per stop. For the car in view it shows either that car's unlock requirement or a Current/Select
 * control. Start reads saved progress from PlayerPrefs once (star totals per track group, saved AR
 * best-lap keys) and picks the interface texts by the saved language. The arrow buttons in OnGUI
 * only set a move flag, Update carries out the move over ten frames, and OnGUI hides the arrows
 * until it ends. Picking a car stores its number, 1 to 7, under ChosenCar, which OnGUI reads back
 * each frame to mark the current car.
 */
using UnityEngine;

public class Car_select_camera : MonoBehaviour
{
	public GUISkin stile;
	private bool takePos=true;
	private Vector3 TargetCarPrev;
	private Vector3 TargetCarForw;
	private int uno = 1;
	private int due = 2;
	private int tre=3;
	public float speed;
	private float step;
	/// <summary>
	/// Set by the arrow buttons and cleared by Update once the camera has moved ten units. While
	/// either flag is true no arrow is drawn, so two slides never overlap.
	/// </summary>
	private bool moveback;
	private bool moveforth;
	private Vector3 actualPos;
	/// <summary>
	/// Frames moved in the current slide. It counts down to -10 going back or up to 10 going
	/// forward, then resets to 0 for the next slide.
	/// </summary>
	private int cont;
	/// <summary>
	/// Sums of the saved stars over tracks 1-6, 7-12 and 13-18. Missing keys read as 0. A group's
	/// car unlocks only when its total is exactly 18, so a partial total such as 17 keeps it
	/// locked.
	/// </summary>
	private int StelleLivello1;
	private int StelleLivello2;
	private int StelleLivello3;
	/// <summary>
	/// True only when all five AR best-lap minute keys exist; CheckpointAR writes the first of
	/// them, "Best min AR", after a finished lap.
	/// </summary>
	private bool sbloccaPorsche;
	public Texture back;
	public GUISkin backstl;
	/// <summary>
	/// Label texts for the car boxes and buttons, filled once by Start according to the Lingua
	/// setting.
	/// </summary>
	private string Current;
	private string Select;
	private string DescriptionPolo;
	private string DescriptionRally;
	private string DescriptionPorsche;
	private string DescriptionBmw;
	private string DescriptionFerrari;
	private string DescriptionCinque;

	// Use this for initialization
	void Start ()
	{
		StelleLivello1= PlayerPrefs.GetInt("Track1Stars")+
									PlayerPrefs.GetInt("Track2Stars")+
									PlayerPrefs.GetInt("Track3Stars")+
									PlayerPrefs.GetInt("Track4Stars")+
									PlayerPrefs.GetInt("Track5Stars")+
									PlayerPrefs.GetInt("Track6Stars");

		StelleLivello2= PlayerPrefs.GetInt("Track7Stars")+
									PlayerPrefs.GetInt("Track8Stars")+
									PlayerPrefs.GetInt("Track9Stars")+
									PlayerPrefs.GetInt("Track10Stars")+
									PlayerPrefs.GetInt("Track11Stars")+
									PlayerPrefs.GetInt("Track12Stars");
		// Only the presence of the keys counts here; the saved times themselves are not compared.
		if (PlayerPrefs.HasKey ("Best min AR") &&
		    PlayerPrefs.HasKey ("Best min AR2") &&
		    PlayerPrefs.HasKey ("Best min AR3") &&
		    PlayerPrefs.HasKey ("Best min AR4") &&
		    PlayerPrefs.HasKey ("Best min AR5")
		    	) {
			sbloccaPorsche=true;
				}

		StelleLivello3= PlayerPrefs.GetInt("Track13Stars")+
									PlayerPrefs.GetInt("Track14Stars")+
									PlayerPrefs.GetInt("Track15Stars")+
									PlayerPrefs.GetInt("Track16Stars")+
									PlayerPrefs.GetInt("Track17Stars")+
									PlayerPrefs.GetInt("Track18Stars");
		// English applies when no language is saved or when it is Inglese. Each later block
		// replaces all eight texts, so at most one language block takes effect.
		if (!PlayerPrefs.HasKey ("Lingua") || PlayerPrefs.GetString ("Lingua") == "Inglese") {
			Current = "Current";
			Select = "Select";
			DescriptionPolo = "Conquer 18 stars in Phil's bedroom to unlock";
			DescriptionPorsche = "Complete at least 1 lap in all AR Tracks";
			DescriptionBmw = "Complete a lap in Beach Cross in less than 00.53.00 to unlock!";
			DescriptionRally = "Conquer 18 stars in Football Stadium to unlock";
			DescriptionFerrari = "Conquer 18 stars in Space Station to unlock";
			DescriptionCinque= "Complete a lap in Midnight Race in less than 00.53.00 to unlock!";
		}
		if (PlayerPrefs.GetString ("Lingua") == "Italiano") {
			Current = "Attuale";
			Select = "Seleziona";
			DescriptionPolo = "Conquista 18 stelle nella stanza di Phil per sbloccarla!";
			DescriptionPorsche = "Completa almeno un giro in tutte le piste AR";
			DescriptionBmw = "Completa un giro in Beach Cross in meno di 00.53.00 per sbloccarla!";
			DescriptionRally = "Conquista 18 stelle in Football Stadium per sbloccarla!";
			DescriptionFerrari = "Conquista 18 stelle in Space Station per sbloccarla!";
			DescriptionCinque= "Completa un giro in Midnight Race in meno di 00.53.00 per sbloccarla!";
		}
		if (PlayerPrefs.GetString ("Lingua") == "Spagnolo") {
			Current = "Actual";
			Select = "Elija";
			DescriptionPolo = "Conquista 18 estrellas en Phil's bedroom para desbloquear!";
			DescriptionPorsche = "Completar al menos una vuelta en todas las pistas de AR";
			DescriptionBmw = "Completar una vuelta en BeachCross en menos de 0:53:00 para desbloquear !";
			DescriptionRally = "Conquista 18 estrellas en Football Stadium para desbloquear !";
			DescriptionFerrari = "Conquista 18 estrellas en Space Station para desbloquear !";
			DescriptionCinque= "Completar una vuelta en Midnight Race en menos de 0:53:00 para desbloquear!";
		}
		if (PlayerPrefs.GetString ("Lingua") == "Portoghese") {
			Current = "Atual";
			Select = "Escolher";
			DescriptionPolo = "Conquest 18 estrelas em Phil's bedroom para desbloquear !!";
			DescriptionPorsche = "Complete pelo menos uma volta em todas as pistas de AR";
			DescriptionBmw = "Completar uma volta em Beach Cross em menos de 00:53:00 para desbloquear !";
			DescriptionRally = "Conquest 18 estrellas em Football Stadium para desbloquear !";
			DescriptionFerrari = "Conquest 18 estrellas em Space Station para desbloquear !";
			DescriptionCinque= "Completar uma volta em Midnight Race em menos de 0:53:00 para desbloquear!";
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		TargetCarPrev = new Vector3 (this.transform.localPosition.x - 10, 1, -10);
		TargetCarForw = new Vector3 (this.transform.localPosition.x + 10, 1, -10);
		// The camera slides one unit per frame, so a slide covers exactly 10 units, one stop. From
		// x=0, ten frames of moveback reach x=-10, and the eleventh frame moves nothing but clears
		// the flag and resets cont.
		if (moveback) {
			if (cont > -10) {
				this.transform.localPosition = new Vector3 (this.transform.localPosition.x - 1, this.transform.localPosition.y, this.transform.localPosition.z); 
				cont--;
		} else {
				moveback=false;
			cont=0;
		}
		}
		if (moveforth) {
			if (cont < 10) {
				this.transform.localPosition = new Vector3 (this.transform.localPosition.x + 1, this.transform.localPosition.y, this.transform.localPosition.z); 
				cont++;
			} else {
				moveforth=false;
				cont=0;
			}
		}
	}
	void OnGUI(){
		GUI.skin = backstl;
		// Back button height is a fraction of screen width, so it keeps its proportions on any
		// aspect ratio; pressing it loads the main_menu scene.
		if(GUI.Button(new Rect(0.83f * Screen.width,0.05f * Screen.height,0.12f * Screen.width, 0.06f * Screen.width),back)){
			Application.LoadLevel("main_menu");
		}
		GUI.skin = stile;

			// Left arrow, hidden at the leftmost stop x=-10 and while a slide is running.
			if (!moveback && !moveforth) {
			if (this.transform.position.x != -10) {
				if (GUI.Button (new Rect (0.05f * Screen.width, 0.4f * Screen.height, 0.1f * Screen.width, 0.2f * Screen.height), "<")) {
					moveback = true;
				}
			}
	}
	
	// Right arrow, hidden at the rightmost stop x=50 and while a slide is running.
	if (!moveback && !moveforth) {
			if (this.transform.position.x != 50) {
					if (GUI.Button (new Rect (0.85f * Screen.width, 0.4f * Screen.height, 0.1f * Screen.width, 0.2f * Screen.height), ">")) {
						moveforth = true;
					}
				}
		}
		// Box text scales with screen height and is reset every frame: 720 px high gives a font
		// size of 40.
		stile.box.fontSize = Screen.height / 18;
	//Polo
	if (this.transform.position.x == -10) {
		// The first car has no unlock condition; with no ChosenCar saved yet, it is the one shown
		// as current.
		if (!PlayerPrefs.HasKey ("ChosenCar") || PlayerPrefs.GetInt ("ChosenCar") == 1) {
			GUI.Box (new Rect (0.4f * Screen.width, 0.2f * Screen.height, 0.2f * Screen.width, 0.2f * Screen.height), Current);
		} else {
			if (PlayerPrefs.GetInt ("ChosenCar") == 1) {
				GUI.Box (new Rect (0.4f * Screen.width, 0.2f * Screen.height, 0.2f * Screen.width, 0.2f * Screen.height), Current);
						
			} 
			if (PlayerPrefs.GetInt ("ChosenCar") != 1) {
				if (GUI.Button (new Rect (0.4f * Screen.width, 0.2f * Screen.height, 0.2f * Screen.width, 0.2f * Screen.height), Select)) {
					PlayerPrefs.SetInt ("ChosenCar", 1);
				}
			}
		}
	}
	//RX4
	if (this.transform.position.x == 0) {
		// Each car panel appears only when world x equals its stop exactly, so none is drawn
		// mid-slide. A locked car gets a wide box with its requirement. An unlocked car gets a
		// Current box if it is chosen, otherwise a Select button that saves its number.
		if (StelleLivello1 != 18) {
			GUI.Box (new Rect (0.2f * Screen.width, 0.2f * Screen.height, 0.6f * Screen.width, 0.2f * Screen.height), DescriptionPolo);
	
		}else{
			if (PlayerPrefs.GetInt ("ChosenCar") == 2) {
					GUI.Box (new Rect (0.4f * Screen.width, 0.2f * Screen.height, 0.2f * Screen.width, 0.2f * Screen.height), Current);
			
					}
			if (PlayerPrefs.GetInt ("ChosenCar") != 2) {
					if (GUI.Button (new Rect (0.4f * Screen.width, 0.2f * Screen.height, 0.2f * Screen.width, 0.2f * Screen.height), Select)) {
						PlayerPrefs.SetInt ("ChosenCar", 2);
				}
			}
		}
	}
	//Rally3
	if (this.transform.position.x == 10) {
		if (StelleLivello2 != 18) {
			GUI.Box (new Rect (0.2f * Screen.width, 0.2f * Screen.height, 0.6f * Screen.width, 0.2f * Screen.height), DescriptionRally);
			}else{
				if (PlayerPrefs.GetInt ("ChosenCar") == 3) {
					GUI.Box (new Rect (0.4f * Screen.width, 0.2f * Screen.height, 0.2f * Screen.width, 0.2f * Screen.height), Current);
						
				}
				if (PlayerPrefs.GetInt ("ChosenCar") != 3) {
					if (GUI.Button (new Rect (0.4f * Screen.width, 0.2f * Screen.height, 0.2f * Screen.width, 0.2f * Screen.height), Select)) {
						PlayerPrefs.SetInt ("ChosenCar", 3);
					}
				}
		}
	}
		//Porsche 
		if (this.transform.position.x == 20) {
			// Uses the flag computed once in Start, so an AR best saved elsewhere shows here only
			// after this screen is loaded again.
			if (!sbloccaPorsche) {
				GUI.Box (new Rect (0.2f * Screen.width, 0.2f * Screen.height, 0.6f * Screen.width, 0.2f * Screen.height), DescriptionPorsche);
				}else{
					if (PlayerPrefs.GetInt ("ChosenCar") == 4) {
						GUI.Box (new Rect (0.4f * Screen.width, 0.2f * Screen.height, 0.2f * Screen.width, 0.2f * Screen.height), Current);
							
					}
					if (PlayerPrefs.GetInt ("ChosenCar") != 4) {
						if (GUI.Button (new Rect (0.4f * Screen.width, 0.2f * Screen.height, 0.2f * Screen.width, 0.2f * Screen.height), Select)) {
							PlayerPrefs.SetInt ("ChosenCar", 4);
						}
					}
			}
		}
		//Bmw
		if (this.transform.position.x == 30) {
			// A saved Fastest of 0 counts as no recorded lap, and any value of 53000 or more also
			// keeps the car locked: 52999 unlocks, 53000 does not.
			if (PlayerPrefs.GetInt("Fastest")==0 || PlayerPrefs.GetInt("Fastest") >=53000) {
				GUI.Box (new Rect (0.2f * Screen.width, 0.2f * Screen.height, 0.6f * Screen.width, 0.2f * Screen.height), DescriptionBmw);
					}else if(PlayerPrefs.GetInt("Fastest") !=0 && PlayerPrefs.GetInt("Fastest") <53000){
						if (PlayerPrefs.GetInt ("ChosenCar") == 5) {
							GUI.Box (new Rect (0.4f * Screen.width, 0.2f * Screen.height, 0.2f * Screen.width, 0.2f * Screen.height), Current);
								
						}
						if (PlayerPrefs.GetInt ("ChosenCar") != 5) {
							if (GUI.Button (new Rect (0.4f * Screen.width, 0.2f * Screen.height, 0.2f * Screen.width, 0.2f * Screen.height), Select)) {
								PlayerPrefs.SetInt ("ChosenCar", 5);
							}
						}

			}
		}
		//Ferrari
		if (this.transform.position.x == 40) {
			if (StelleLivello3 != 18) {
				
				GUI.Box (new Rect (0.2f * Screen.width, 0.2f * Screen.height, 0.6f * Screen.width, 0.2f * Screen.height), DescriptionFerrari);
			} else {
				if (PlayerPrefs.GetInt ("ChosenCar") == 6) {
					GUI.Box (new Rect (0.4f * Screen.width, 0.2f * Screen.height, 0.2f * Screen.width, 0.2f * Screen.height), Current);
						
				}
				if (PlayerPrefs.GetInt ("ChosenCar") != 6) {
					if (GUI.Button (new Rect (0.4f * Screen.width, 0.2f * Screen.height, 0.2f * Screen.width, 0.2f * Screen.height), Select)) {
						PlayerPrefs.SetInt ("ChosenCar", 6);
				}
			}
		}
	}
		//Quinta
		if (this.transform.position.x == 50) {
			// Same unlock rule as the car at x=30, applied to the FastestN key.
			if (PlayerPrefs.GetInt("FastestN")==0 || PlayerPrefs.GetInt("FastestN") >=53000) {
				GUI.Box (new Rect (0.2f * Screen.width, 0.2f * Screen.height, 0.6f * Screen.width, 0.2f * Screen.height), DescriptionCinque);
				}else{
					if (PlayerPrefs.GetInt ("ChosenCar") == 7) {
						GUI.Box (new Rect (0.4f * Screen.width, 0.2f * Screen.height, 0.2f * Screen.width, 0.2f * Screen.height), Current);
							
					}
					if (PlayerPrefs.GetInt ("ChosenCar") != 7) {
						if (GUI.Button (new Rect (0.4f * Screen.width, 0.2f * Screen.height, 0.2f * Screen.width, 0.2f * Screen.height), Select)) {
							PlayerPrefs.SetInt ("ChosenCar", 7);
						}
					}

		}
		}
	}
}
