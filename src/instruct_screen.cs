using UnityEngine;

public class instruct_screen : MonoBehaviour {

	public GUITexture instr;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI(){

		// Reapplied every pass, so the texture keeps filling the screen after a resolution or
		// orientation change.
		instr.pixelInset = new Rect(0,0,Screen.width,Screen.height);


	}
}
