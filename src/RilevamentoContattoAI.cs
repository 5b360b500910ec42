using UnityEngine;

public class RilevamentoContattoAI : MonoBehaviour {
	/// <summary>
	/// Static, so one flag is shared by every instance and read without a reference.
	/// </summary>
	public static bool SbloccoAI;
	
	// Use this for initialization
	void Start () {
		// Reset on Start so a reloaded scene does not keep the value from the last run.
		SbloccoAI = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Only objects tagged Player set the flag; it stays true until the next Start.
	/// </summary>
	void OnTriggerEnter(Collider collider){
		if (collider.gameObject.tag == "Player")
			SbloccoAI = true; 
	}
}
