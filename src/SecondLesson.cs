using UnityEngine;

public class SecondLesson : MonoBehaviour {
	/// <summary>
	/// Static flag shared by all instances, read by other scripts.
	/// </summary>
	public static bool SecondLess;
	// Use this for initialization
	void Start () {
		// Cleared on Start so each load of the scene begins unset.
		SecondLess = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Any collider entering sets the flag, with no tag check.
	/// </summary>
	void OnTriggerEnter(){
		SecondLess = true;
	}
}
