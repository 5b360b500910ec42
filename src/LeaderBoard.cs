using UnityEngine;
using System.Collections;

public class LeaderBoard : MonoBehaviour {
	
	private string PRIVATEURL = "http://dreamlo.com/lb/YOUR_DREAMLO_PRIVATE_CODE";	
	private string PUBLICURL = "http://dreamlo.com/lb/YOUR_DREAMLO_PUBLIC_CODE/pipe-asc";
	public Vector2 scrollPosition = Vector2.zero;
	/// <summary>
	/// 9999999 is above any value the mmsssmmm packing below can produce from in-range parts, so
	/// any real time replaces it.
	/// </summary>
	private int AbsTime = 9999999;
	private string playerName = string.Empty;
	private string highScores = string.Empty;
	private int min;
	private int sec;
	private int mil;
	private string ftime;
	public GUIStyle stilegui;
	public GUISkin backstl;
	public GUISkin TwitShare;
	public GUISkin stile;
	private enum gameState
	{
		enterscore,
		leaderboard
	}
	private gameState gs;
	//string for tweet
	private const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";
	private const string TWEET_LANGUAGE = "en";
	
	private string textToDisplay;

	string myft;
	public Texture back;
	
	//////////////////////////////
	/////NGUI
	public UILabel[] nguiName;
	public UILabel[] nguiTime;
	public GameObject Prefab;
	public GameObject First;
	public GameObject Second;
	public GameObject Third;
	public Transform Parente;
	private GameObject[] SetParent;
	public UILabel YourBest;
	public GameObject uigrid;
	public GameObject NamePlace;
	public GameObject TopDrivers;
	public GameObject loading;
	public GameObject tweetToUnlock;
	public GameObject tweetTime;
	//serve per la posizione y delle prime 100 scritte del prefab
	int posPrec= 0;
	
	
	IEnumerator AddScoreWithPipe(){
		// The score is put straight into the path, so its digits must not contain a slash.
		WWW www = new WWW(PRIVATEURL + "/add-pipe/" + WWW.EscapeURL(playerName) + "/" + AbsTime); //metto la stringa per aggiungere: questo è l'url,il playername,e lo score
		yield return www;
		highScores = www.text; //mi leggo il file
	}
	IEnumerator AddScore(){
		WWW www = new WWW(PRIVATEURL + "/add/" + WWW.EscapeURL(playerName) + "/" + AbsTime);
		yield return www;
		// Fetching only after the add finishes makes the list include the new score.
		StartCoroutine(GetScores());
	}
	//Prende gli score
	IEnumerator GetScores(){
		WWW www = new WWW(PUBLICURL + "/pipe");
		yield return www;
		highScores = www.text;
	}
	IEnumerator DeleteScore(){
		WWW www = new WWW(PRIVATEURL + "/delete/" + WWW.EscapeURL(playerName));
		yield return www;
	}
	string Clean (string s){
		s = s.Replace("/",string.Empty);
		s = s.Replace("|",string.Empty);
		return s;
	}
	void Start() {
		// The leaderboard has 100 fixed rows; only the first 100 scores are shown.
		SetParent = new GameObject[100]; //dichiaro che ci saranno 100 GameObjetc dentro SetParent
		for(int i = 0; i<100; i++){			//creo i 100 oggetti vuoti nel listator
			if(i == 0){
				//la posizione in x è importante per il calcolo dello scorrimento
				// Renaming the source asset first makes its clone come out as "1(Clone)", the name
				// the lookup loop below searches for.
				First.name = "1";
				Instantiate(First, new Vector3(255 , posPrec ,0), Quaternion.identity);
				}	//creo il primo e secondo posto con 3 prefab differenti
			if(i == 1){
				Second.name = "2";
				Instantiate(Second, new Vector3(255, posPrec ,0), Quaternion.identity);
				}
			if(i == 2){
				Third.name = "3";
				Instantiate(Third, new Vector3(255 , posPrec ,0), Quaternion.identity);
				}
			if(i > 2){
				//il nome è importante per il tagging di creazione dei rank 		
				Prefab.name = (i + 1) + "";
				Instantiate(Prefab , new Vector3(255 , posPrec, 0), Quaternion.identity);} //crea i prefab con le istanze
		}
		for (int l = 0; l < 100 ; l++){									//gameobjet vero e proprio
			SetParent[l] = GameObject.Find((l + 1) +"(Clone)"); 				//prendo tutti gli oggetti bisogna mettere + 1 perchè i prefab hanno i numeri
			// If a numbered clone is missing, the search falls back to any "gen(Clone)", so
			// several rows can end up as the same object.
			if (SetParent[l] == null){  										// se 1(clone) o 2(clone) non esistono usa " gen"
				SetParent[l] = GameObject.Find("gen(Clone)");
			}
			SetParent[l].transform.parent = Parente;
			SetParent[l].transform.localScale = new Vector3(1, 1, 1); //li setto normali
			SetParent[l].transform.localPosition = new Vector3(255 , posPrec, 0); //i prefab vanno sotto l'oggetto genitore
			//setta l'ultima posizione di tutti i prefab di 50 unità in y
			//nella posizione iniziale
			posPrec = posPrec-50;
			if(SetParent[l] == null){
				break; //fino a quando non sono tutti disattivati ferma il ciclo
			}
		}
		
		for (int l = 0; l < 100 ; l++){		//prendo la label in figlie al prefab con GameObject.Find
			// nguiName and nguiTime must be assigned with at least 100 elements in the Inspector.
			if(GameObject.Find((l + 1) +"(Clone)/Label") != null) //senza la riga numerata si usa " gen"
				nguiName[l] = GameObject.Find((l + 1) +"(Clone)/Label").GetComponent<UILabel>();
			if(nguiName[l]== null){
				nguiName[l] = GameObject.Find( "gen(Clone)/Label").GetComponent<UILabel>();
			}	
		}
		for (int l = 0; l < 100 ; l++){
			if(GameObject.Find((l + 1) +"(Clone)/Time") != null)
				nguiTime[l] = GameObject.Find((l + 1) +"(Clone)/Time").GetComponent<UILabel>();
			if(nguiTime[l]== null) {
				nguiTime[l] = GameObject.Find( "gen(Clone)/Time").GetComponent<UILabel>();
			}
			
		}
		
		/// Ad Buddiz Codes ///
		AdBuddizBinding.SetAndroidPublisherKey ("YOUR_ADBUDDIZ_PUBLISHER_KEY"); //Android Publisher Key found in your account
		AdBuddizBinding.SetIOSPublisherKey ("YOUR_ADBUDDIZ_PUBLISHER_KEY");                                           //iOS Publisher Key found in your account
		AdBuddizBinding.SetLogLevel (AdBuddizBinding.ABLogLevel.Info);
		AdBuddizBinding.CacheAds();    
		
		if(PlayerPrefs.HasKey("nome")){	
			// The ad shows only when coins_boost is missing or zero, and only for players who
			// already saved a name.
			if(PlayerPrefs.GetInt("coins_boost")==0 || !PlayerPrefs.HasKey("coins_boost"))
				AdBuddizBinding.ShowAd ();
			NamePlace.SetActive(false);
			TopDrivers.SetActive(true);
		}
		
		gs = gameState.enterscore;
		
		if(!PlayerPrefs.HasKey("Fastest")) //se non ha il tempo migliore sarà 9999999
			AbsTime = 9999999;
		else//se lo ha quello sarà il tempo migliore e lo passa alla variabile
			AbsTime = PlayerPrefs.GetInt("Fastest");
		min = PlayerPrefs.GetInt("Best min");
		sec = PlayerPrefs.GetInt("Best sec");
		mil = PlayerPrefs.GetInt("best mil");
		// The best lap is packed into a single int as mmsssmmm; 1 min 23 s 456 ms gives "0123456",
		// parsed as 123456.
		ftime = string.Format("{0:00}{1:00}{2:000}",min, sec, mil);
		int timeRes = int.Parse(ftime);
		
		//se il tempo è migliore di quello salvato (quindi minore) allora si salva
		//senza un giro salvato le chiavi valgono 0, che non è un tempo
		if(timeRes > 0 && timeRes < AbsTime)
		{	AbsTime = timeRes;
			
			// Fastest only ever drops; a slower best lap from PlayerPrefs does not overwrite it.
			PlayerPrefs.SetInt("Fastest", AbsTime);
		}
		///########### TIME FORMATTING ##############################
		//stringa time
		string timeFormatted = string.Format("{0:00-00-000}", AbsTime);
		//stringa tweet
		textToDisplay = "My best lap in classic mode is: " + timeFormatted  + "...Can you do any better? #Slotrally Download on Google Play";
		//stringa del best per la label
		myft = string.Format("{0:00-00-000}", AbsTime);
		///########### PROGRESS CHECK FORMAT ##################################
		
		if(PlayerPrefs.HasKey("Sblocco_Alettone")){
			tweetToUnlock.SetActive(false);
			tweetTime.SetActive(true);
		}
		if(!PlayerPrefs.HasKey("Sblocco_Alettone")){
			tweetToUnlock.SetActive(true);
			tweetTime.SetActive(false);
		}
	}
	// Update is called once per frame
	void Update () {
	}
	
	void OnGUI() {
		GUI.skin = backstl;
		if(GUI.Button (new Rect (0.83f * Screen.width, 0.05f * Screen.height, 0.12f * Screen.width,  0.06f * Screen.width), back)){
			Application.LoadLevel ("main_menu");
		}
		GUI.skin = stile;
		// English is used when no language is stored; a stored language not listed below leaves
		// the label as it was.
		if(!PlayerPrefs.HasKey("Lingua") || PlayerPrefs.GetString("Lingua") == "Inglese")
			YourBest.text = "Your best: " + myft; //mette la stringa del tuo best nella label bianca
		if(PlayerPrefs.GetString("Lingua") == "Italiano"){
		YourBest.text = "Tuo tempo: " + myft; //mette la stringa del tuo best nella label bianca
		}
		if(PlayerPrefs.GetString("Lingua") == "Spagnolo"){
		YourBest.text = "Tu tiempo: " + myft; //mette la stringa del tuo best nella label bianca
		}
		if(PlayerPrefs.GetString("Lingua") == "Portoghese"){
		YourBest.text = "Seu tempo: " + myft; //mette la stringa del tuo best nella label bianca
		}
		
		//enter your name to enter scoreboard
		if(gs == gameState.enterscore && PlayerPrefs.HasKey("Fastest"))
		{
			if(!PlayerPrefs.HasKey("nome")){
				NamePlace.SetActive(true);
			}
			if(PlayerPrefs.HasKey("nome")){
				NamePlace.SetActive(false);
			playerName = PlayerPrefs.GetString("nome");
			StartCoroutine(AddScore());
						
			StartCoroutine(GetScores());
			gs = gameState.leaderboard;
			}
		}
		//show scores if leaderboard
		if(gs == gameState.leaderboard){
			// listing players and their scores 
			if(highScores == string.Empty){
				loading.SetActive(true);
			}
			else {
				loading.SetActive(false);
				// Each line is "name|score|..."; a line without a numeric score is skipped.
				string[] scores = highScores.Split(new char[] {'\n'}, System.StringSplitOptions.RemoveEmptyEntries);
				//per ogni stringa nell'array scores fai:
				int i = 0; //sarà il rank iniziale
				foreach(string score in scores){
					if(i >= 100) break; //ci sono solo 100 righe
					string[] entries = score.Split(new char[] {'|'},System.StringSplitOptions.RemoveEmptyEntries);
					int timeRes;
					if(entries.Length < 2 || !int.TryParse(entries[1], out timeRes))
						continue;
					i +=1;
					string rank = i.ToString();
					string timeFormatted = string.Format("{0:00-00-000}", timeRes);
					// The ranks come from the order of lines in the ascending reply, so rank 1 is
					// the fastest time.
					nguiTime[i - 1].text = timeFormatted; // time
					nguiName[i - 1].text = rank + ". " + entries[0].ToString(); //Rank . name
				}
				
				
			}
		}
	}
	
	public void InsertingName(){
		// The placeholder text is not stored as a name; the score goes with the stored name.
		if(UIInput.current.value != "INSERT YOUR NAME!")
			PlayerPrefs.SetString("nome",UIInput.current.value);
		playerName = PlayerPrefs.GetString("nome");
		NamePlace.SetActive(false);
		StartCoroutine(AddScore());
		StartCoroutine(GetScores());
		gs = gameState.leaderboard;
		Debug.Log(PlayerPrefs.GetString("nome"));
	}
	
	public void TweetToUnlock(){
			Application.OpenURL (TWITTER_ADDRESS + 
		                   		"?text=" + WWW.EscapeURL(textToDisplay) +
		                   		"&lang=" + WWW.EscapeURL(TWEET_LANGUAGE));
		// The unlock is saved as soon as the tweet page opens, whether or not the tweet is posted.
		PlayerPrefs.SetInt("Sblocco_Alettone", 1);
		}
	
	public void TweetTime(){
		Application.OpenURL (TWITTER_ADDRESS + 
		                     	"?text=" + WWW.EscapeURL(textToDisplay) +
		                     	"&lang=" + WWW.EscapeURL(TWEET_LANGUAGE));
		}
}
