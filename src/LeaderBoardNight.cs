/*
 * Builds and fills a 100-row leaderboard for the Night track and submits the player's best Night
 * lap to a web leaderboard. Start creates the row objects, caches their name and time labels, and
 * merges the stored lap parts into the saved best time. The first OnGUI pass in the enterscore
 * state uploads the score, requests the list and switches to the leaderboard state. Each later
 * pass splits the pipe-separated response into the labels. InsertingName and the two tweet methods
 * are public entry points for UI callbacks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class LeaderBoardNight : MonoBehaviour
{  
	public Vector2 scrollPosition = Vector2.zero; 
	private int min; // This int will store the fastest time of the player - in minutes
	private int sec; // This int will store the fastest time of the player - in seconds
	private int mil; // This int will store the fastest time of the player - in milliseconds
	
	private string ftimeN;
	/// <summary>
	/// Smaller is faster; 9999999 means no best time has been saved yet.
	/// </summary>
	private int AbsTimeN = 9999999;
	private int posPrec;

	//Skin GUI
	public GUIStyle stilegui;
	public GUISkin backstl;
	public GUISkin stile;
	
	private string textToDisplay;
	
	//Il back
	public Texture back;
	public GUISkin twitshare;  //Skin del tweet

	private string myft;

	private string PRIVATEURL = "http://dreamlo.com/lb/YOUR_PRIVATE_CODE";
	private string PUBLICURL = "http://dreamlo.com/lb/YOUR_PUBLIC_CODE"; 

	private string playerName = string.Empty; 
	private string highScores = string.Empty; 
	private const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet"; 
	private const string TWEET_LANGUAGE = "en"; 
	
	public UILabel[] nguiName;
	public UILabel[] nguiTime;

	public GameObject Prefab;
	public GameObject First;
	public GameObject Second;
	public GameObject Third;
	public Transform Parente;
	/// <summary>
	/// Indexed from 1 to 100 so each index matches the rank shown, so element 0 stays unused.
	/// </summary>
	private GameObject[] SetParent;


	public UILabel YourBest;
	public GameObject uigrid;
	public GameObject NamePlace;
	public GameObject TopDrivers;
	public GameObject loading;
	public GameObject tweetToUnlock;
	public GameObject tweetTime;
	enum gameState { enterscore,leaderboard }
	gameState gs;
	 
	IEnumerator AddScoreWithPipe() 
	{ 
		// The response replaces highScores, so OnGUI parses it like a fetched list.
		WWW www = new WWW(PRIVATEURL + "/add-pipe/" + WWW.EscapeURL(playerName) + "/" + AbsTimeN); 
		yield return www; 
		highScores = www.text; 
	} 

	// remember to use StartCoroutine when calling this function! 
	IEnumerator AddScore() 
	{ 
		WWW www = new WWW(PRIVATEURL + "/add/" + WWW.EscapeURL(playerName) + "/" + AbsTimeN); 
		yield return www; 
		// The list is fetched only after the upload finishes, so it includes this score.
		StartCoroutine(GetScores()); 
	} 
	
	//visualizza tutti i risultati. Il numero è limitabile in visualizzazione. 
	// remember to use StartCoroutine when calling this function! 
	IEnumerator GetScores() 
	{ 
		WWW www = new WWW(PUBLICURL + "/pipe"); 
		yield return www; 
		highScores = www.text; 
	} 

	// remember to use StartCoroutine when calling this function! 
	IEnumerator DeleteScore() 
	{ 
		WWW www = new WWW(PRIVATEURL + "/delete/" + WWW.EscapeURL(playerName)); 
		yield return www; 
	} 

	string Clean(string s) 
	{ 
		s = s.Replace("/", string.Empty); 
		s = s.Replace("|", string.Empty); 
		return s; 
	} 

	void Start()
	{
		// Every row loop and nguiName and nguiTime use indexes 1 to 100, so both label arrays need
		// at least 101 elements.
		SetParent = new GameObject[101];
		for(int i = 1; i < 101; i++)         
		{            
			// The prefab is renamed before Instantiate so the clone is named "N(Clone)", which the
			// Find calls below depend on.
			if(i == 1)
			{First.name = i.ToString();Instantiate(First,new Vector3(255, posPrec, 0), Quaternion.identity);}
			if(i == 2)
			{Second.name = i.ToString();Instantiate(Second,new Vector3(255, posPrec, 0), Quaternion.identity);}
			if(i == 3)
			{Third.name = i.ToString();Instantiate(Third,new Vector3(255, posPrec, 0), Quaternion.identity);}
			if(i > 3)
			{Prefab.name = i.ToString();Instantiate(Prefab,new Vector3(255, posPrec, 0), Quaternion.identity);}
		}
		for(int i = 1; i < 101; i++)
		{
			SetParent[i] = GameObject.Find(i + "(Clone)");
			SetParent[i].transform.parent = Parente;
			SetParent[i].transform.localScale = new Vector3(1,1,1);
			// posPrec starts at 0 and drops 50 per row, so row 1 sits at y 0, row 2 at -50 and row
			// 100 at -4950.
			SetParent[i].transform.localPosition = new Vector3(255, posPrec, 0);
			posPrec = posPrec - 50;
		}
		for(int i = 1; i < 101; i++)
		{
			nguiName[i] = GameObject.Find(i + "(Clone)/Label").GetComponent<UILabel>();
		}
		for(int i = 1; i < 101; i++)
		{
			nguiTime[i] = GameObject.Find(i + "(Clone)/Time").GetComponent<UILabel>();
		}

		AdBuddizBinding.SetAndroidPublisherKey("YOUR_ADBUDDIZ_PUBLISHER_KEY");
		AdBuddizBinding.SetIOSPublisherKey("YOUR_ADBUDDIZ_PUBLISHER_KEY");
		AdBuddizBinding.SetLogLevel(AdBuddizBinding.ABLogLevel.Info);
		// Caching current Ad...
		AdBuddizBinding.CacheAds();

		if(PlayerPrefs.HasKey ("nome"))
		{
			// The ad shows when coins_boost is 0 or was never stored.
			if(PlayerPrefs.GetInt("coins_boost") == 0 || !(PlayerPrefs.HasKey ("coins_boost")))
			{AdBuddizBinding.ShowAd();}
			NamePlace.SetActive(false);
			TopDrivers.SetActive(true);
		}

		gs = gameState.enterscore;
		if(!PlayerPrefs.HasKey("FastestN")) 
		{	AbsTimeN = 9999999;	}
		else
		{	AbsTimeN = PlayerPrefs.GetInt("FastestN");	}

		min = PlayerPrefs.GetInt("Best minN");
		sec = PlayerPrefs.GetInt("best secN");
		mil = PlayerPrefs.GetInt("best milN");
		
		// The parts are packed into one number, e.g. 1 min, 5 sec, 42 ms gives "0105042", which
		// parses to 105042, so comparing numbers compares lap times.
		ftimeN = string.Format("{0:00}{1:00}{2:000}",min, sec,mil); 
		int newTime = int.Parse (ftimeN); 
		
		// no Night lap saved yet reads as 0, which is no time
		if(newTime > 0 && newTime < AbsTimeN) 
		{	AbsTimeN = newTime;	PlayerPrefs.SetInt("FastestN", AbsTimeN);}
				
		// The custom format pads to seven digits and inserts dashes, so 105042 prints as
		// 01-05-042.
		string txtft = string.Format("{0:00-00-000}",AbsTimeN);
		textToDisplay = "My best lap in Night track is: " + txtft + "...Can you do any better? #Slotrally Download on Google Play";

		myft = string.Format("{0:00-00-000}",AbsTimeN);
	} 
	
	void Update () 
	{ 
	}
	
	
	void OnGUI() 
	
	//Schema grafico
	{  
		GUI.skin = backstl;	if(GUI.Button(new Rect(0.83f * Screen.width, 0.05f * Screen.height, 0.12f * Screen.width, 0.1f * Screen.height), back))
		{Application.LoadLevel ("main_menu");} 
		
		GUI.skin = stile;
		// English is used both when no language is stored and when it is set to "Inglese".
		if(!PlayerPrefs.HasKey("Lingua") || PlayerPrefs.GetString("Lingua") == "Inglese" )
		{YourBest.text = "Your best: " + myft;}
		if(PlayerPrefs.GetString("Lingua") == "Italiano" )
		{YourBest.text = "Tuo tempo: " + myft;}
		if(PlayerPrefs.GetString("Lingua") == "Spagnolo" )
		{YourBest.text = "Tu tiempo: " + myft;}
		if(PlayerPrefs.GetString("Lingua") == "Portoghese" )
		{YourBest.text = "Seu tempo: " + myft;}
		// This branch runs once, because both paths switch gs to leaderboard.
		if(gs == gameState.enterscore && PlayerPrefs.HasKey("FastestN")) 
		{ 
			if(!PlayerPrefs.HasKey ("nome"))
			{
				NamePlace.SetActive(true);
				// add the player's score to the database 
				StartCoroutine(AddScore()); 
				// Both this fetch and the one started by AddScore write highScores, and whichever
				// finishes last sets the shown list.
				StartCoroutine(GetScores()); 
				gs = gameState.leaderboard; 
				// The name in playerName at this moment is stored as "nome", so later passes take
				// the branch below.
				PlayerPrefs.SetString("nome",playerName);
				
			}
			// not in the pass that asked the name: the name box stays until InsertingName
			else if(PlayerPrefs.HasKey ("nome"))
			{
				NamePlace.SetActive(false);
				playerName = PlayerPrefs.GetString("nome");
				StartCoroutine(AddScore());
				StartCoroutine(GetScores());
				gs = gameState.leaderboard; 
			}
		} 

		if(gs == gameState.leaderboard) 
		{ 
			// An empty string means no response has arrived yet, so the loading indicator stays
			// on.
			if(highScores == string.Empty) 
			{
				loading.SetActive(true);
			} 
			
			else 
			{ 
				loading.SetActive(false);
				string[] rows = highScores.Split(new char[] {'\n'}, System.StringSplitOptions.RemoveEmptyEntries); 
				// The server's row order is reversed before ranks are assigned.
				System.Array.Reverse(rows);


				int i = 0; 
				foreach (string row in rows) 
				{ 
					// Only 100 labels exist, so rows after the hundredth valid one are ignored.
					if(i >= 100) {break;}
					string[] entries = row.Split(new char[] {'|'}, System.StringSplitOptions.RemoveEmptyEntries); 
					int time;
					// Rows with no time field or a non-numeric time are skipped and use up no
					// rank.
					if(entries.Length < 2 || !int.TryParse(entries[1], out time)) {continue;}
					i++; string nPos = i.ToString(); 
					
					// Shown in the same dashed format as the player's own best.
					string aft = string.Format("{0:00-00-000}",time); 
					nguiTime[i].text = aft;
					nguiName[i].text = nPos + ". " + entries[0].ToString() ;
					if(entries[0] == null) {break;}  
				}
			}

		} 
	} 
	public void InsertingName()
	{
		// make sure to get your player's name
		if(UIInput.current.value != "INSERT YOUR NAME!")
		{PlayerPrefs.SetString("nome",UIInput.current.value);}
		playerName = PlayerPrefs.GetString("nome");

		NamePlace.SetActive(false);
		// This repeats the upload-and-fetch path of OnGUI and moves to the leaderboard state.
		StartCoroutine(AddScore()); 
		StartCoroutine(GetScores()); 
		gs = gameState.leaderboard; 
		Debug.Log(PlayerPrefs.GetString("nome"));
	}

	public void TweetToUnlock()
	{
		// access the twitter website 
		Application.OpenURL(TWITTER_ADDRESS + "?text=" + WWW.EscapeURL(textToDisplay) + "&lang=" + WWW.EscapeURL(TWEET_LANGUAGE)); 
		// The unlock flag is set as soon as the tweet page opens, whether or not a tweet is
		// posted.
		PlayerPrefs.SetInt("Sblocco_Alettone", 1);
	}

	public void TweetTime()
	{
		// access the twitter website 
		Application.OpenURL(TWITTER_ADDRESS + "?text=" + WWW.EscapeURL(textToDisplay) + "&lang=" + WWW.EscapeURL(TWEET_LANGUAGE)); 

	}
} 
