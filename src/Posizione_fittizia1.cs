using UnityEngine;

/// <summary>
/// Moves this object to the car every frame.
/// </summary>
public class Posizione_fittizia1 : MonoBehaviour {
private GameObject car1;
	// Use this for initialization
	void Start () {car1=GameObject.Find("Slotcar");}
	// Update is called once per frame
	void Update(){
		// Uses the car's local position as a world position; the two match only when the car has
		// no parent offset.
		this.transform.position=car1.transform.localPosition;
	}
}
