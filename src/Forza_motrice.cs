using UnityEngine;

public class Forza_motrice : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Physics-step hook; runs at the fixed timestep, independent of frame rate.
	/// </summary>
	void FixedUpdate () {
	
	}
}
