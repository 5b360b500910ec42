using UnityEngine;
using System.Collections;

public class LeaderBoardAR : MonoBehaviour {
	
	private string PRIVATEURL = "http://dreamlo.com/lb/YOUR_DREAMLO_PRIVATE_CODE_AR";	
	private string PUBLICURL = "http://dreamlo.com/lb/YOUR_DREAMLO_PUBLIC_CODE_AR";
	public Vector2 scrollPosition = Vector2.zero;
	private int AbsTimeAR = 9999999;
	private string playerName = string.Empty;
	
	private string highScores = string.Empty;
	
	private int minAR;
	private int secAR;
	private int milAR;
	private string ftimeAR;
	
	
	private enum gameState
	{
		enterscore,
		leaderboard
	}
	private gameState gs;
	
	public Texture pbg;
	public GUISkin backstl;
	public GUISkin stile;
	public Texture back;

	IEnumerator AddScoreWithPipe(){
		// The score goes into the path as digits, so it cannot hold a slash.
		WWW www = new WWW(PRIVATEURL + "/add-pipe/" + WWW.EscapeURL(playerName) + "/" + AbsTimeAR); //metto la stringa per aggiungere: questo è l'url,il playername,e lo score
		yield return www;
		highScores = www.text; //mi leggo il file
	}
	IEnumerator AddScore(){
		WWW www = new WWW(PRIVATEURL + "/add/" + WWW.EscapeURL(playerName) + "/" + AbsTimeAR);
		yield return www;
		StartCoroutine(GetScores());
	}
	IEnumerator GetScores(){
		WWW www = new WWW(PUBLICURL + "/pipe");
		yield return www;
		highScores = www.text;
	}
	IEnumerator DeleteScore(){
		WWW www = new WWW(PRIVATEURL + "/delete/" + WWW.EscapeURL(playerName));
		yield return www;
		StartCoroutine(AddScore());
	}
	string Clean (string s){
		s = s.Replace("/",string.Empty);
		s = s.Replace("|",string.Empty);
		return s;
	}
	void Start() {
		/// Ad Buddiz Codes ///
		AdBuddizBinding.SetAndroidPublisherKey ("YOUR_ADBUDDIZ_PUBLISHER_KEY"); //Android Publisher Key found in your account
		AdBuddizBinding.SetIOSPublisherKey ("YOUR_ADBUDDIZ_PUBLISHER_KEY");                                           //iOS Publisher Key found in your account
		AdBuddizBinding.SetLogLevel (AdBuddizBinding.ABLogLevel.Info);
		AdBuddizBinding.CacheAds();    
		if(PlayerPrefs.GetInt("coins_boost")==0 || !PlayerPrefs.HasKey("coins_boost"))
			AdBuddizBinding.ShowAd ();
		
		gs = gameState.enterscore;
		}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount == 1)//se c'è un tocco sullo schermo
		{
			// Dragging one finger shifts the scroll view by the finger movement in pixels.
			if(Input.GetTouch(0).phase == TouchPhase.Moved)//se viene spostato:
				scrollPosition.y += Input.GetTouch(0).deltaPosition.y; //scorre lo schermo della posizione toccata
		}
		
	}
	
	void OnGUI() {
		GUI.DrawTexture(new Rect(0, 0, Screen.width,Screen.height), pbg, ScaleMode.StretchToFill);
		
		///OLD LEADEBOARD CODES
		//You can add this only when you have a key for your best time
		if(!PlayerPrefs.HasKey("Fastest AR"))
			AbsTimeAR = 9999999;
		else
			AbsTimeAR = PlayerPrefs.GetInt("Fastest AR");
		
		minAR = PlayerPrefs.GetInt("Best min AR");
		secAR = PlayerPrefs.GetInt("Best sec AR");
		milAR = PlayerPrefs.GetInt("best mil AR");
		// Same packing as the classic board: minutes, seconds and milliseconds become mmsssmmm,
		// e.g. 0, 59, 7 gives 59007.
		ftimeAR = string.Format("{0:00}{1:00}{2:000}",minAR, secAR, milAR);
		int timeRes = int.Parse(ftimeAR);
		
		// With no AR lap saved the parts read 0, which is no time.
		if(timeRes > 0 && timeRes < AbsTimeAR)
		{	AbsTimeAR = timeRes;
			
			PlayerPrefs.SetInt("Fastest AR", AbsTimeAR);
		}
		
		GUI.skin = backstl;
		
		if(GUI.Button (new Rect (0.83f * Screen.width, 0.05f * Screen.height, 0.12f * Screen.width,  0.1f * Screen.height), back)){
			Application.LoadLevel ("AR_submenu");
		}
		GUI.skin = stile;
		string timeFormatted = string.Format("{0:00-00-000}", AbsTimeAR);
		GUI.Label(new Rect(10,10,450,200),"Your best:" + timeFormatted);
		
		GUILayoutOption[] rowRect = new GUILayoutOption[]{GUILayout.Width (200)};
		GUILayoutOption[] rowRect1 = new GUILayoutOption[]{GUILayout.Width (50)}; 
		GUILayout.BeginArea(new Rect(Screen.width /2 - 200,Screen.height /2 - 100,400,2000));
		// The content height is fixed at 2000 pixels, so a very long list is cut off.
		scrollPosition = GUI.BeginScrollView(new Rect(0, 0, Screen.width , Screen.height ), scrollPosition, new Rect(0, 0, Screen.width,2000), false, true); //bilanciare i n°pixel fino a che non finisce l'array di score
		if(gs == gameState.enterscore && PlayerPrefs.HasKey("Fastest AR"))
		{
			if(!PlayerPrefs.HasKey("nome")){
				GUILayout.Label ("Insert your name!");
				GUILayout.BeginHorizontal();
				//pulisce il player name per evitare che la key sia distrutta
				
				playerName = Clean(GUILayout.TextField(playerName, rowRect));
				
				if (playerName != string.Empty){
					if(GUILayout.Button("Save")){
						StartCoroutine(DeleteScore());
						
						StartCoroutine(GetScores());
						gs = gameState.leaderboard;
						PlayerPrefs.SetString("nome", playerName);
					}
				}
				GUILayout.EndHorizontal();
			}
			// Not in the pass that saved the name: Save has already sent the time.
			else if(PlayerPrefs.HasKey("nome")){
				playerName = PlayerPrefs.GetString("nome");
				StartCoroutine(DeleteScore());
				playerName = PlayerPrefs.GetString("nome");
				StartCoroutine(GetScores());
				gs = gameState.leaderboard;
			}
		}
		//show scores if leaderboard
		if(gs == gameState.leaderboard){
			// listing players and their scores 
			GUILayout.Label("Fastest drivers:");
			if(highScores == string.Empty)
				GUILayout.Label ("(loading...)");
			else {
				string[] scores = highScores.Split(new char[] {'\n'}, System.StringSplitOptions.RemoveEmptyEntries);
				// The public URL has no sort suffix, so the reply order is reversed here before
				// ranks are counted.
				System.Array.Reverse(scores);
				//per ogni stringa nell'array scores fai:
				int i = 0; //sarà il rank iniziale
				foreach(string score in scores){
					
					string[] entries = score.Split(new char[] {'|'},System.StringSplitOptions.RemoveEmptyEntries);
					int timeRes1;
					if(entries.Length < 2 || !int.TryParse(entries[1], out timeRes1))
						continue;
					i +=1;
					string rank = i.ToString();
					GUILayout.BeginHorizontal();
					GUILayout.Label(rank,rowRect1);
					GUILayout.Label(entries[0],rowRect); //label con il nome
					//metto la stringa res che deve essere input per time Formatted
					string timeFormatted1 = string.Format("{0:00-00-000}", timeRes1);
					GUILayout.Label(timeFormatted1, rowRect);
					
					GUILayout.EndHorizontal();
				}
			} 
		}
		
		GUI.EndScrollView();
		
		GUILayout.EndArea();
	}
}
