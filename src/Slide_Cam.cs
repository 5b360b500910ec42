using UnityEngine;

public class Slide_Cam : MonoBehaviour {
	
	private float value;
	public float dist;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Time/100 slows the sweep: with dist 2, going from 0 to 2 takes 200 seconds, then it
		// comes back.
		value = Mathf.PingPong(Time.time/100, dist);
		// The new x is local while y and z are read in world space; they agree only when the
		// parent adds no offset.
		transform.localPosition = new Vector3(value, transform.position.y, transform.position.z);
	}
}
