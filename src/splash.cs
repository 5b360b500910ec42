using UnityEngine;

public class splash : MonoBehaviour {


	public GUITexture splashcr;
	private float mytimer;
	// Use this for initialization
	void Awake(){
		mytimer=Time.time;

	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		Debug.Log(mytimer);
	
	}

	void OnGUI(){
		// Calling Awake here rereads Time.time on every pass, so mytimer holds seconds since
		// startup. The scene changes once this passes 3.
		Awake();
		splashcr.pixelInset = new Rect(Screen.width/2-512,Screen.height/2-250,1024,512);

		if(mytimer>3){
			Application.LoadLevel("main_menu");
		}
	}
}
