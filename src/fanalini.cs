using UnityEngine;

public class fanalini : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// The renderer follows the braking flag every frame, showing only while braking.
		if(IntefacciaTouch.imBraking){
			renderer.enabled=true;
		}else if(!IntefacciaTouch.imBraking){
			renderer.enabled=false;
		}
		
	}
}
