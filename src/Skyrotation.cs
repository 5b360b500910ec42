using UnityEngine;

public class Skyrotation : MonoBehaviour {
	/// <summary>
	/// Degrees per second about the y axis.
	/// </summary>
	public float rotspeed;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Scaled by deltaTime so the speed does not depend on the frame rate.
		this.transform.Rotate(new Vector3(0f, rotspeed * Time.deltaTime, 0f));
	}
}
