using UnityEngine;

public class destroyP1Stuff : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Checked every frame, so the object goes as soon as the mode becomes Client.
		if(BluetoothMultiplayerAndroid.CurrentMode() == BluetoothMultiplayerModes.Client){

			Destroy(this.gameObject);
		}

	}
}
