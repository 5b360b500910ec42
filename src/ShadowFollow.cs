using UnityEngine;

public class ShadowFollow : MonoBehaviour {
	/// <summary>
	/// Must be set in the Inspector or Update throws every frame.
	/// </summary>
	public Transform carPosition;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Follows the car on x and z only; y is fixed at 2 so the shadow stays at one height
		// however the car moves.
		this.transform.position = new Vector3(carPosition.position.x,2.0f,carPosition.position.z);
	}
}
