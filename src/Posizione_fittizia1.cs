using UnityEngine;

/// <summary>
/// Moves this object to the car every frame.
/// </summary>
public class Posizione_fittizia1 : MonoBehaviour {
/// <summary>
/// Runs as the component is created, so the car object must already exist then or Update fails.
/// </summary>
private GameObject car1=GameObject.Find("Slotcar");
	// Use this for initialization
	void Start () {}
	// Update is called once per frame
	void Update(){
		// Uses the car's local position as a world position; the two match only when the car has
		// no parent offset.
		this.transform.position=car1.transform.localPosition;
	}
}
