using UnityEngine;

public class CarMenuRotation : MonoBehaviour {
	
	public float rotspeed;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	// Scaled by deltaTime, so rotspeed is degrees per second about local Z.
	transform.Rotate(new Vector3(0,0,rotspeed*Time.deltaTime));
	}
}
