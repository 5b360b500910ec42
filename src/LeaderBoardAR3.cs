/*
 * Shows the player's best AR3 time and a leaderboard kept by a remote service over HTTP. On every
 * GUI pass, OnGUI rebuilds the best from the saved minute, second and millisecond parts and stores
 * it if it is faster. It then either asks for a name or resubmits the time under the stored one.
 * The request coroutines run in a chain (delete, add, fetch) and leave the response in highScores.
 * OnGUI parses that response into ranked rows, and Update scrolls them by touch.
 */
using UnityEngine;
using System.Collections;

public class LeaderBoardAR3 : MonoBehaviour {
	private int minAR3;
	private int secAR3;
	private int milAR3;
	private string ftimeAR3;
	private enum gameState{enterscore,leaderboard};
	private gameState gs;
	string PRIVATEURL="http://dreamlo.com/lb/YOUR_PRIVATE_CODE";
	string PUBLICURL="http://dreamlo.com/lb/YOUR_PUBLIC_CODE";
	public Vector2 scrollPosition=Vector2.zero;
	/// <summary>
	/// Sentinel best, displayed as 99-99-999; any real packed time is lower, so the first lap
	/// replaces it.
	/// </summary>
	private int AbsTimeAR3=9999999;
	private string playerName=string.Empty;
	/// <summary>
	/// Stays empty until a fetch completes, and OnGUI shows the loading label meanwhile.
	/// </summary>
	private string highScores=string.Empty;
	private IEnumerator AddScoreWithPipe()
	{
		WWW www=new WWW(PRIVATEURL+"/add-pipe/"+WWW.EscapeURL(playerName)+"/"+AbsTimeAR3);
		yield return www;
		highScores=www.text;
	}
	private IEnumerator AddScore()
	{
		WWW www=new WWW(PRIVATEURL+"/add/"+WWW.EscapeURL(playerName)+"/"+AbsTimeAR3);
		yield return www;
		// Runs only after the add request returns, so the fetched list already holds the new time.
		StartCoroutine("GetScores");
	}
	private IEnumerator GetScores()
	{
		WWW www=new WWW(PUBLICURL+"/pipe");
		yield return www;
		highScores=www.text;
	}
	private IEnumerator DeleteScore()
	{
		WWW www=new WWW(PRIVATEURL+"/delete/"+WWW.EscapeURL(playerName));
		yield return www;
		// The old entry for the name is cleared before the current best is added.
		StartCoroutine("AddScore");
	}
	private string Clean(string s)
	{
		// The name is placed in a URL path, and the bar is the column separator in the response.
		s=s.Replace("/",string.Empty);s=s.Replace("|",string.Empty);
		return s;
	}

	public GUISkin backstl;
	public Texture pbg;
	public GUISkin stile;
	public Texture back;
	void Start ()
	{
		AdBuddizBinding.SetAndroidPublisherKey("YOUR_ADBUDDIZ_PUBLISHER_KEY");
		AdBuddizBinding.SetIOSPublisherKey("YOUR_ADBUDDIZ_PUBLISHER_KEY");
		AdBuddizBinding.SetLogLevel(AdBuddizBinding.ABLogLevel.Info);
		AdBuddizBinding.CacheAds();
		if(PlayerPrefs.GetInt("coins_boost")==0 || !PlayerPrefs.HasKey("coins_boost"))
		{
			AdBuddizBinding.ShowAd();
		}
		gs=gameState.enterscore;
	}
	void Update () {
		if(Input.touchCount==1)
		{
			if(Input.GetTouch(0).phase==TouchPhase.Moved)
			scrollPosition.y=scrollPosition.y+Input.GetTouch(0).deltaPosition.y;
			
		}
	}
	
	void OnGUI()
	{GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),pbg,ScaleMode.StretchToFill);
		if (!PlayerPrefs.HasKey("Fastest AR3"))
		{AbsTimeAR3=9999999;}
		else
		{AbsTimeAR3=PlayerPrefs.GetInt("Fastest AR3");}
		
		minAR3 = PlayerPrefs.GetInt("Best min AR3");
		secAR3 = PlayerPrefs.GetInt("Best sec AR3");
		milAR3 = PlayerPrefs.GetInt("best mil AR3");
		// Digits are mmssmmm: 2 min 5 s 30 ms becomes "0205030", which is 205030, so lower means
		// faster.
		ftimeAR3=string.Format("{0:00}{1:00}{2:000}",minAR3,secAR3,milAR3);
		
		int NewFT=int.Parse(ftimeAR3);
		// with no AR3 lap saved the parts read 0, which is no time
		if (NewFT>0 && NewFT<AbsTimeAR3)
		{
			AbsTimeAR3=NewFT;
			PlayerPrefs.SetInt("Fastest AR3",AbsTimeAR3);
		}
		GUI.skin=backstl;
		if(GUI.Button(new Rect(0.83f*Screen.width,0.05f*Screen.height,0.12f*Screen.width,0.1f*Screen.height),back))
		{
			Application.LoadLevel("AR_submenu");
		}
		GUI.skin=stile;
		// 205030 is padded to seven digits and shown as 02-05-030.
		string bestAR3=string.Format("{0:00-00-000}",AbsTimeAR3);
		GUI.Label(new Rect(10,10,450,200),"Your best:"+bestAR3);
		GUILayoutOption[] OptionsTxt ={GUILayout.Width(200)};
		GUILayoutOption[] position ={GUILayout.Width(50)};

		GUILayout.BeginArea(new Rect(Screen.width/2-200,Screen.height/2-100,400,2000));
		scrollPosition=GUI.BeginScrollView(new Rect(0,0,Screen.width, Screen.height),scrollPosition,new Rect(0,0,Screen.width,2000),false,true);
		// Entry needs a stored best, which the block above writes as soon as a nonzero lap exists.
		if(gs==gameState.enterscore && PlayerPrefs.HasKey("Fastest AR3"))
		{	
			if(!PlayerPrefs.HasKey("nome"))
			{
				GUILayout.Label("Insert your name!");
				GUILayout.BeginHorizontal();
				playerName=Clean(GUILayout.TextField(playerName,OptionsTxt));
				if(playerName!=string.Empty && GUILayout.Button("Save"))
				{
					StartCoroutine("AddScore");StartCoroutine("GetScores");
					gs=gameState.leaderboard;
					// Saving the name sends later visits down the resubmit branch.
					PlayerPrefs.SetString("nome",playerName);
				}
				GUILayout.EndHorizontal();
			}
			// not in the pass that saved the name: Save has already sent the time
			else if(PlayerPrefs.HasKey("nome"))
			{
				playerName=PlayerPrefs.GetString("nome");
				StartCoroutine("DeleteScore");
				playerName=PlayerPrefs.GetString("nome");
				StartCoroutine("GetScores");
				gs=gameState.leaderboard;
			}
		}
		if(gs==gameState.leaderboard)
		{
			GUILayout.Label("Fastest drivers:");
			if(highScores==string.Empty)
				GUILayout.Label("(loading...)");
			else
			{
				string[] scores=highScores.Split(new char[]{'\n'},System.StringSplitOptions.RemoveEmptyEntries);
				// After reversing, the response's final line is listed first as rank 1.
				System.Array.Reverse(scores);
				int i=0;
				foreach(string score in scores)
				{
					string[] cols=score.Split(new char[]{'|'},System.StringSplitOptions.RemoveEmptyEntries);
					int time;
					// Malformed rows are skipped without taking a rank number.
					if(cols.Length<2 || !int.TryParse(cols[1],out time))
						continue;
					i++;
					string rank=i.ToString();
					GUILayout.BeginHorizontal();
					GUILayout.Label(rank,position);
					GUILayout.Label(cols[0],OptionsTxt);
					string finaltimeLDB=string.Format("{0:00-00-000}",time);
					GUILayout.Label(finaltimeLDB,OptionsTxt);
					GUILayout.EndHorizontal();
				}
			}
		}
		GUI.EndScrollView();
		GUILayout.EndArea();
	}
}
