using System.Collections;
using UnityEngine;

/* Questo script fa da multi checkpoint, da il conteggio dei giri e il suo utilizzo è opzionale (non obbligatorio).
 *  Fa anche da scritta del conteggio giri e del countdown all'inizio della partita.
 */

public class CheckpointMulti : MonoBehaviour {
	
	/// <summary>
	/// Static so the touch scripts can read it; Start resets it because statics outlive a scene
	/// reload.
	/// </summary>
	public static bool Pl1End = false; // veritiero quando il giocatore numero 1(pl1) ha finito la partita (vittoria o sconfitta non importa)
	
	private float timer; // conta il tempo trascorso dall'inizio della partita
	
	/// <summary>
	/// Counted locally only on the server (first finish-line crossing gives 1), then pushed to the
	/// client every frame by Aggiornagiriprimo.
	/// </summary>
	private int lap1; // giri del giocatore uno (server)
	/// <summary>
	/// Counted locally only on the client, then pushed to the server every frame by
	/// Aggiornagirisecondo.
	/// </summary>
	private int lap2; // giri del giocatore due (client)
	
	public static bool Pl2End; // veritiero quando il giocatore numero 2(pl2) ha finito la partita (vittoria o sconfitta non importa)
	/// <summary>
	/// The first flag set wins. Update checks Pl1 before Pl2, so if both pass 5 in the same frame,
	/// player one is the winner.
	/// </summary>
	private bool Pl1won;// veritiero quando il giocatore numero 1(pl1) ha vinto la partita
	private bool Pl2Won;// veritiero quando il giocatore numero 2(pl2) ha vinto la partita
	//solo in multiplayer!
	
	private bool AIwon;// veritiero quando il giocatore numero computer(AI) ha vinto la partita
	//solo in single player!
	
	public static bool carTwoReady; // veritiero quando il gicoatore 2 è pronto a partire
	/// <summary>
	/// Never read in the shown code. The start of the race is signalled by the static go.
	/// </summary>
	private bool startRace;//veritiero se la partita è iniziata
	
	public GUISkin stile ;// le caratteristiche del testo delle informazioni delle partita durante il gioco
	
	public GUITexture kersButton; // pulsante 'boost'
	public GUITexture pauseButton; // pulsante 'pausa'
	
	public Texture lose; //se il giocatore ha perso
	public Texture win; //se il giocatore ha vinto
	
	public GUITexture throttleButton; // dove premere con il dito per accelerare
	
	public GameObject AudioObject;
	
	/// <summary>
	/// These keep each countdown sound to a single play, because OnGUI runs several times per frame
	/// while a step is showing.
	/// </summary>
	private bool threeHasRinged; // veritiero se il numero 3 del countdown è stato gia pronunciato
	private bool twoHasRinged; // veritiero se il numero 2 del countdown è stato gia pronunciato
	private bool oneHasRinged ; // veritiero se il numero 1 del countdown è stato gia pronunciato
	private bool goHasRinged ; // veritiero se la parola 'go' del countdown è stata gia pronunciata
	
	private bool stopanim;
	
	private bool showbuttons;
	
	public Texture toMenu;
	public Texture restartSymbol;
	//creo tre bool che cambio con coroutine per scrivere le informazioni del countdown
	private bool one ;
	private bool two;
	private bool three ;
	/// <summary>
	/// Static and read by both touch scripts. Input is ignored until this is true, which happens
	/// when "1" ends, before "GO" is shown.
	/// </summary>
	public static bool go;// creo un boleano per sapere se il giocatore e partito
	public GUISkin countdownstile;	//il tipo di scritta usata per il countdown
	/*
	 * AUDIO
	 */
	public AudioClip Red; //Il suono da riprodurre durante il countdown rosso
	public AudioClip Green; //Il suono da riprodurre durante il countdown verde
	private AudioSource GreenAudio ;
	private AudioSource RedAudio ;
	private bool waiting;
	/*
	 * VOLUME
	 */
	public float RedVolume = 1.0f;
	public float GreenVolume = 1.0f;
	
			/// <summary>
			/// Started again on every OnGUI call while a result is showing, so several timers
			/// overlap. The first one to finish sets showbuttons about 2 s after the result
			/// appears.
			/// </summary>
			IEnumerator waitbuttons(){
			yield return new WaitForSeconds(2);
			showbuttons=true;
		}
		
	/// <summary>
	/// OnGUI starts this on every pass while "3" is showing. The first copy to finish ends the step
	/// about 1 s later; the later copies only set the flag again.
	/// </summary>
	IEnumerator waitone(){// coroutine che fa da timer per i numeri del conteggio
			yield return new WaitForSeconds(1);
			one=true;// metto a vero la bool del numero 1
		}
		
		IEnumerator waittwo(){// coroutine che fa da timer per i numeri del conteggio
			yield return new WaitForSeconds(1);
			two=true;// metto a vero la bool del numero 2
		}
		
		IEnumerator waitthree(){// coroutine che fa da timer per i numeri del conteggio
			yield return new WaitForSeconds(1);
			three=true;// metto a vero la bool del numero 3
			go=true;
		}
		
		/// <summary>
		/// Ends the whole countdown about 1 s after "GO" first shows, which hides the countdown
		/// labels.
		/// </summary>
		IEnumerator waitgo(){
			yield return new WaitForSeconds(1);
			stopanim=true;
		}
		
		/// <summary>
		/// Keeps "Ready?" on screen for about 2 s. OnGUI starts it on every pass until waiting
		/// becomes true.
		/// </summary>
		IEnumerator waitingtime(){// coroutine che fa da timer tra la comparsa della scritta 'ready?'
		  yield return new WaitForSeconds(2);
		  waiting=true;
		}
		
	// Use this for initialization
	void Start () {
		// Two separate sources so the red and green clips each keep their own volume set in the
		// Inspector.
		GreenAudio=gameObject.AddComponent<AudioSource>();
		RedAudio=gameObject.AddComponent<AudioSource>();
		
		RedAudio.loop=false;
		RedAudio.clip=Red;
		RedAudio.volume = RedVolume;
		
		GreenAudio.loop=false;
		GreenAudio.clip=Green;
		GreenAudio.volume = GreenVolume;
		
		// The statics have to be reset here, otherwise a replay after a scene reload would start
		// already finished.
		Pl1End = false;// di inizio partita metto a falso la fine partita del pl1 ed anche di player two (pl2)!
		Pl2End = false;
		
		// Removes the menu music object named "Musica" when the race starts. Destroy takes no
		// action if Find returns null.
		AudioObject=GameObject.Find("Musica");
		Destroy(AudioObject);
		carTwoReady = false; //player 2 inizialmente non è pronto a partire!
		go = false;//la partita non e iniziata
		}
	
	void Awake(){
	}
	
	// Update is called once per frame
	void Update () {
		
		// A lap is counted each time the car crosses the line, so the first crossing counts too.
		// More than 5 means the sixth crossing, while the label shows "/5".
		if (lap1 > 5)//se il contatore giri del player one è maggiore di 5, lui ha finito
		{
			Pl1End = true;
			if (!Pl2Won) // se contemporaneamente player two non ha finito
			{
				Pl1won = true; // player one è vincitore
			}
		}
		
		if (lap2 > 5)//se il contatore giri del player two (pl2) è maggiore di 5, lui ha finito
		{
			Pl2End = true;
			if (!Pl1won)// se contemporaneamente player one (pl1) non ha finito
			{
				Pl2Won = true;// player two è vincitore
			}
		}
		
		// Each peer sends its own counter to every peer every frame. With RPCMode.All the sender
		// also runs the call, which writes its own value back.
		if (BluetoothMultiplayerAndroid.CurrentMode() == BluetoothMultiplayerModes.Client){
				networkView.RPC("Aggiornagirisecondo",RPCMode.All, lap2);
		}
		// The RPC path may not reach the server's own copy, so the server applies the client's
		// counter directly. This can overwrite the value from the RPC with the server's local
		// lap2.
		if (Network.isServer){
			Aggiornagirisecondo(lap2);
		}
		if (BluetoothMultiplayerAndroid.CurrentMode() == BluetoothMultiplayerModes.Server){
				networkView.RPC("Aggiornagiriprimo",RPCMode.All, lap1);
		}
		if (Network.isClient){
			Aggiornagiriprimo(lap1);
		}
		
	}
	
	void OnGUI(){// GUI dello script, utilizzati per la posizione dei vari elementi dello schermo e gli elementi stessi
		// The button rectangles are recalculated every frame from the screen size. They must match
		// the hit areas in IntefacciaTouchMulti and IntefacciaTouchMulti2.
		if (!Pl1End && !Pl2End)// se nessuno dei due giocatori ha finiti
		{
			//controllo
			kersButton.pixelInset	 = new Rect(  Screen.width * 0.03f,
			                                  Screen.height * 0.1f,
			                                  Screen.width * 0.15f, 
			                                  Screen.width * 0.15f);
			
			throttleButton.pixelInset = new Rect(   Screen.width  *  0.7f, 
			                                    Screen.height * 0.1f, 
			                                    Screen.width * 0.3f,
			                                    Screen.width * 0.15f);
			
			pauseButton.pixelInset= new Rect(Screen.width * 0.92f,
			                                 Screen.height * 0.83f,
			                                 Screen.width * 0.06f,
			                                 Screen.height * 0.08f );
			                                 
		}
//quando due telefoni sono connessi
		if (BluetoothMultiplayerAndroidDemoGui.TwoIsOn == 1)
		{
			GUI.skin=countdownstile;//utilizzo la GUI skin del countdown
			if (!stopanim)// se l'animazione non è finita
				{
					if (!waiting) //se non sto aspettando e quindi non ho scritto ready?
					{	//scrivo il countdown
						// Each label is drawn twice in black, shifted 2 px, and then once in
						// white, which gives the text a drop shadow. The colour is set on the
						// shared skin, so it stays changed after the draw.
						countdownstile.label.normal.textColor = Color.black;// scrivo in nero una prima volta
						GUI.Label(new Rect(0.4f*Screen.width+2, 0.2f*Screen.height,
						                   0.3f*Screen.width, 0.25f*Screen.height), "Ready?");
						GUI.Label(new Rect(0.4f*Screen.width, 0.2f*Screen.height-2, 
						                   0.3f*Screen.width, 0.25f*Screen.height), "Ready?");
						countdownstile.label.normal.textColor = Color.white;//scrivo in bianco una seconda volta
						GUI.Label(new Rect(0.4f*Screen.width, 0.2f*Screen.height, 
						                   0.3f*Screen.width, 0.25f*Screen.height), "Ready?");//in modo da fare una scritta brillante
					    StartCoroutine(waitingtime());// attivo la coroutine
					}
					if (waiting && !one)//se aspettavo e la prima parte del countdown è ancora da leggere
					{//scrivo il countdown
						countdownstile.label.normal.textColor = Color.black;
						GUI.Label(new Rect(0.5f*Screen.width+2,0.2f*Screen.height,0.2f*Screen.width,0.25f*Screen.height),"3");
						GUI.Label(new Rect(0.5f*Screen.width,0.2f*Screen.height-2,0.2f*Screen.width,0.25f*Screen.height),"3");
						countdownstile.label.normal.textColor = Color.white;
						GUI.Label(new Rect(0.5f*Screen.width,0.2f*Screen.height,0.1f*Screen.width,0.25f*Screen.height),"3");
						if(!threeHasRinged) {//se non ho letto ancora il numero 3
							RedAudio.Play(); //faccio suonare il rosso
						}
						threeHasRinged=true; // dico che ho letto il numero 3
						StartCoroutine(waitone());
					}
					if (one && !two) //se la prima parte del countdown è stata letta e la seconda parte no
					{//scrivo il countdown
						countdownstile.label.normal.textColor = Color.black;
						GUI.Label(new Rect(0.5f*Screen.width+2, 0.2f*Screen.height, 0.2f*Screen.width,0.25f*Screen.height),"2");
						GUI.Label(new Rect(0.5f*Screen.width,0.2f*Screen.height-2, 0.2f*Screen.width,0.25f*Screen.height),"2");
						countdownstile.label.normal.textColor = Color.white;
						GUI.Label(new Rect(0.5f*Screen.width, 0.2f*Screen.height, 0.1f*Screen.width, 0.25f*Screen.height),"2");
						if(!twoHasRinged) {//se non ho ancora letto il numero 2
							RedAudio.Play(); //faccio suonare il rosso
						}
						twoHasRinged=true;// dico che ho letto il numero 2
						StartCoroutine(waittwo()); // attivo la coroutine per passare alla seconda parte del conteggio
					}
					if (two && !three ) //se ho letto 1 e 2, ma non 3
					{//scrivo il countdown
						countdownstile.label.normal.textColor = Color.black;
						GUI.Label(new Rect(0.5f*Screen.width+2, 0.2f*Screen.height, 0.2f*Screen.width, 0.25f*Screen.height),"1");
						GUI.Label(new Rect(0.5f*Screen.width, 0.2f*Screen.height-2, 0.2f*Screen.width, 0.25f*Screen.height),"1");
						countdownstile.label.normal.textColor = Color.white;
						GUI.Label(new Rect(0.5f*Screen.width, 0.2f*Screen.height, 0.1f*Screen.width, 0.25f*Screen.height),"1");
						if(!oneHasRinged) {//se non ho ancora letto il numero 1
							RedAudio.Play(); //faccio suonare il rosso
						}
						oneHasRinged=true;// dico che ho letto il numero 1
						StartCoroutine(waitthree()); // attivo la coroutine per passare alla seconda parte del conteggio
					}
					// go is set together with three, so this branch follows "1" straight away.
					if (three && go && !stopanim)//se ho letto 1 e 2 e 3 e questo è andato oltre, e questo non ha ancora letto 'go'
					{//scrivo il countdown
					    	countdownstile.label.normal.textColor = Color.black;
							GUI.Label(new Rect(0.5f*Screen.width+2, 0.2f*Screen.height, 0.2f*Screen.width, 0.25f*Screen.height),"GO");
							GUI.Label(new Rect(0.5f*Screen.width, 0.2f*Screen.height-2, 0.2f*Screen.width, 0.25f*Screen.height),"GO");
							countdownstile.label.normal.textColor = Color.white;
							GUI.Label(new Rect(0.5f*Screen.width, 0.2f*Screen.height, 0.1f*Screen.width, 0.25f*Screen.height),"GO");
						if(!goHasRinged) {//se non ho ancora letto 'go!'
							GreenAudio.Play(); //faccio suonare il verde
						}
						goHasRinged=true;// dico che ho letto 'go!'
						StartCoroutine(waitgo());
					}
				}
			GUI.skin=stile;
		// le skin qua sotto scrivono il numero di giri effettuati dai giocatori!
			if (!Pl1End && !Pl2End)// se nessuno dei due giocatori ha finito
			{
				// Each device shows only its own player's lap counter: lap1 on the server and lap2
				// on the client.
				if (BluetoothMultiplayerAndroid.CurrentMode() == BluetoothMultiplayerModes.Server)//se sono il server
				{
					stile.label.normal.textColor = Color.black;//scrivo il numero di giri in nero la prima volta
					GUI.Label(new Rect(0.02f * Screen.width +2, 0.02f*Screen.height, 0.2f*Screen.width, 0.08f * Screen.height),"Lap " + lap1 + "/5");
					GUI.Label(new Rect(0.02f * Screen.width, 0.02f*Screen.height -2, 0.2f*Screen.width, 0.08f * Screen.height),"Lap " + lap1 + "/5");
					stile.label.normal.textColor = Color.white ;//scrivo il numero di giri in bianco la seconda volta
					GUI.Label(new Rect(0.02f * Screen.width, 0.02f*Screen.height, 0.2f*Screen.width, 0.08f * Screen.height),"Lap " + lap1 + "/5");
				}
				if (BluetoothMultiplayerAndroid.CurrentMode() == BluetoothMultiplayerModes.Client)/// se sono il client
				{
					stile.label.normal.textColor = Color.black; //scrivo il numero di giri in nero la prima volta
					GUI.Label(new Rect(0.02f * Screen.width +2, 0.02f*Screen.height, 0.2f*Screen.width, 0.08f * Screen.height),"Lap " + lap2 + "/5");
					GUI.Label(new Rect(0.02f * Screen.width, 0.02f*Screen.height -2, 0.2f*Screen.width, 0.08f * Screen.height),"Lap " + lap2 + "/5");
					stile.label.normal.textColor = Color.white; //scrivo il numero di giri in bianco la seconda volta
					GUI.Label(new Rect(0.02f * Screen.width, 0.02f*Screen.height, 0.2f*Screen.width, 0.08f * Screen.height),"Lap " + lap2 + "/5");
				}
			}
			// se pl1 ha vinto
			if (Pl1won)
			{
				if (BluetoothMultiplayerAndroid.CurrentMode() == BluetoothMultiplayerModes.Server)// se sono il server
				{	//lo scritta e il bottone risultanti sono che ho vinto!
					Graphics.DrawTexture(new Rect(0.3f*Screen.width,-0.2f*Screen.height,0.4f * Screen.width,0.4f*Screen.width), win);
					StartCoroutine(waitbuttons());
					if(showbuttons)
						if(GUI.Button(new Rect(0.45f*Screen.width, 0.4f*Screen.height, 0.1f*Screen.width,0.1f * Screen.width ), toMenu)){
							BluetoothMultiplayerAndroid.BluetoothDisable();
							// This reload is cancelled at once by the "main_menu" load that
							// follows, so only the menu is loaded.
							Application.LoadLevel(Application.loadedLevelName); // ricarica la scena corrente
							Application.LoadLevel("main_menu");
						}
				}
				if (BluetoothMultiplayerAndroid.CurrentMode() == BluetoothMultiplayerModes.Client)// se sono il client
				{ //lo scritta e il bottone risultanti sono che ho perso! :(
					Graphics.DrawTexture(new Rect(0.3f*Screen.width,-0.2f*Screen.height,0.4f * Screen.width,0.4f*Screen.width), lose);
					StartCoroutine(waitbuttons());
					if(showbuttons)
						if(GUI.Button(new Rect(0.45f*Screen.width, 0.4f*Screen.height, 0.1f*Screen.width,0.1f * Screen.width ), toMenu)){
							BluetoothMultiplayerAndroid.BluetoothDisable();
							Application.LoadLevel(Application.loadedLevelName); // ricarica la scena corrente
							Application.LoadLevel("main_menu");
						}
					}
			}
			// se pl2 ha vinto
			if (Pl2Won)
			{
				if (BluetoothMultiplayerAndroid.CurrentMode() == BluetoothMultiplayerModes.Server)// se sono il server
				{	//le scritta e il bottone risultanti sono che ho perso! :(
					Graphics.DrawTexture(new Rect(0.3f*Screen.width,-0.2f*Screen.height,0.4f * Screen.width,0.4f*Screen.width), lose);
					StartCoroutine(waitbuttons());
					if(showbuttons)
						if(GUI.Button(new Rect(0.45f*Screen.width, 0.4f*Screen.height, 0.1f*Screen.width,0.1f * Screen.width ), toMenu)){
							BluetoothMultiplayerAndroid.BluetoothDisable();
							Application.LoadLevel("main_menu"); // torno al menu principale
						}
				}
				if (BluetoothMultiplayerAndroid.CurrentMode() == BluetoothMultiplayerModes.Client) // se sono il client
				{ //le scritta e il bottone risultanti sono che ho vinto!
					Graphics.DrawTexture(new Rect(0.3f*Screen.width,-0.2f*Screen.height,0.4f * Screen.width,0.4f*Screen.width), win);
					StartCoroutine(waitbuttons());
					if(showbuttons)
						if(GUI.Button(new Rect(0.45f*Screen.width, 0.4f*Screen.height, 0.1f*Screen.width,0.1f * Screen.width ), toMenu)){
							BluetoothMultiplayerAndroid.BluetoothDisable();
							Application.LoadLevel("main_menu"); // torno al menu principale
						}
				}
			}
		}
	}
	
	/// <summary>
	/// Each device counts only its own car, so a lap is never counted twice across the network. The
	/// car names must match the spawned prefab clones.
	/// </summary>
	void OnTriggerEnter(Collider other) 
	{	
			if (BluetoothMultiplayerAndroid.CurrentMode() == BluetoothMultiplayerModes.Server){
				if (other.name == "Car1(Clone)")	
				{//se player one attraversa la linea del traguardo, aggiungo un giro
					lap1 ++ ;
				}
			}
			if (BluetoothMultiplayerAndroid.CurrentMode() == BluetoothMultiplayerModes.Client){
				if (other.name == "Car2(Clone)")
				{//se player two attraversa la linea del traguardo, aggiungo un giro	
				    lap2 ++ ;	
				}
			}
	}
	
	[RPC]
	void Aggiornagirisecondo(int newlap2){
		lap2 = newlap2;
	}
	
	[RPC]
	void Aggiornagiriprimo(int newlap1){
		lap1 = newlap1;
	}
}
