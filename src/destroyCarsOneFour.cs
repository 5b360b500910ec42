using UnityEngine;

public class destroyCarsOneFour : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The object is removed only when the saved car number is above 4. With no saved car it
		// stays.
		if(PlayerPrefs.HasKey("ChosenCar") && PlayerPrefs.GetInt("ChosenCar")>4){
			Destroy(this.gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
