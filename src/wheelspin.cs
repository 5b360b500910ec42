using UnityEngine;

public class wheelspin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 10 degrees about local X per frame, so spin speed rises with frame rate.
		transform.Rotate(10, 0 ,0);

		Debug.Log(renderer.bounds.center);
	}
}
