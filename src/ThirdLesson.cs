using UnityEngine;

public class ThirdLesson : MonoBehaviour {

	/// <summary>
	/// Static, so it outlives scene loads; Start resets it for each new scene.
	/// </summary>
	public static bool thirdLess;
	// Use this for initialization
	void Start () {
		thirdLess=false;
	}
	
	// Update is called once per frame
	void Update () {

	
	}

	void OnTriggerEnter(){

		// Any collider entering the trigger sets the flag, and TutorialTrasponder clears it.
		thirdLess=true;

	}
}
