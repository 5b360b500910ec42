using UnityEngine;

public class destroyBMW : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The object is kept only when ChosenCar is 5. A missing key reads as 0, so it is removed.
		if(PlayerPrefs.GetInt("ChosenCar")!=5){
			Destroy(this.gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
