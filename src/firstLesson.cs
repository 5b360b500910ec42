using UnityEngine;

public class firstLesson : MonoBehaviour {

	/// <summary>
	/// Static, so it survives scene loads; Start resets it for each scene.
	/// </summary>
	public static bool firstLess = false;

	// Use this for initialization
	void Start () {
		firstLess = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(){

		firstLess = true;

	}
}
