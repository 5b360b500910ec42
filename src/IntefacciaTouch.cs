/*
 * Turns touches into four static flags (accelerating, braking, boosting, pausing) that other code
 * can read. Start clears the flags. Each frame, Update sets or clears them by testing touch
 * positions against the screen rectangles, with separate rules for two, one and zero touches.
 */
using UnityEngine;

public class IntefacciaTouch : MonoBehaviour {
	
	public static bool imAccelerating = false;
	public static bool imBraking = false;
	public static bool imOverboosting = false;
	public static bool imPausing = false;
	/// <summary>
	/// These rectangles are computed once, from the screen size when the component is created.
	/// Touch positions start at the bottom-left, so throttleArea covers the bottom-right quarter.
	/// </summary>
	Rect throttleArea = new Rect (Screen.width/2, 0, Screen.width, Screen.height/2);
	Rect brakeArea = new Rect (Screen.width* 0.2f, Screen.height*0.1f, Screen.width*0.15f, Screen.width*0.15f);
	Rect kersButtonR = new Rect(0, 0, Screen.width* 0.4f, Screen.height* 0.4f);
	Rect resetButtonR = new Rect (0.1f* Screen.width, Screen.height*0.4f ,Screen.width*0.08f, Screen.width*0.08f);
	private bool oneAccelerates;
	private bool twoAccelerates;
	private bool oneBoosts;
	private bool twoBoosts;
	Rect pauseR = new Rect (Screen.width* 0.92f,Screen.height*0.83f, Screen.width*0.06f, Screen.height*0.08f);

	void Start(){
		
		// Static fields keep their values across scene loads, so they are reset here.
		imAccelerating = false;
		imBraking = false;
		imOverboosting = false;
		imPausing = false;
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
		}
		if(Input.touchCount ==2){
			Vector2 vec1 = Input.GetTouch(0).position;
			Vector2 vec2 = Input.GetTouch(1).position;
			
			// Acceleration stops only when neither finger is inside throttleArea.
			if (!throttleArea.Contains(vec2)  && !throttleArea.Contains(vec1)){
				imAccelerating  = false;
								
			}
			if (Input.GetTouch(0).phase == TouchPhase.Began){
				if(throttleArea.Contains(vec1)){
					imAccelerating = true;
				}
				if (kersButtonR.Contains(vec1)){
					
					imOverboosting = true;
					audio.Play();
				}

			}
			if (Input.GetTouch(1).phase == TouchPhase.Began){
				if(kersButtonR.Contains(vec2)){
					imOverboosting = true;
					audio.Play();
				}
				if (pauseR.Contains(vec2)){
					imPausing = true;
				}
				if(throttleArea.Contains(vec2)){
					imAccelerating = true;
				}
				if(Input.GetTouch(0).phase == TouchPhase.Ended){
					imAccelerating = false;
					
				}
				
			}
			// When the second finger lifts, the boost ends. Acceleration also ends unless the
			// first finger is still in throttleArea.
			if (Input.GetTouch(1).phase == TouchPhase.Ended && !throttleArea.Contains(vec1)){
				imAccelerating = false;
				imOverboosting = false;
			}
			if (Input.GetTouch(1).phase == TouchPhase.Ended && throttleArea.Contains(vec1)){

				imOverboosting = false;
			}
				
			
		}
		if(Input.touchCount ==1){
			// Only a held, stationary touch updates the flags. A moving touch leaves them
			// unchanged.
			if (Input.GetTouch(0).phase == TouchPhase.Stationary){
					Vector2 vec = Input.GetTouch(0).position;
					if (throttleArea.Contains (vec)){
					imAccelerating = true;
				}
				if (kersButtonR.Contains(vec)){
					imOverboosting = false;
				}
				if (pauseR.Contains(vec)){
					imPausing = true;
				}
				if (!throttleArea.Contains (vec)){
					imAccelerating = false;
				}
			}
			if (Input.GetTouch(0).phase == TouchPhase.Ended){
				imAccelerating = false;
				imOverboosting = false;
			}	
		}
		// imPausing is not cleared here, so it stays set.
		if(Input.touchCount ==0){
			imAccelerating = false;
			imOverboosting = false;
		}
		
	}
}
