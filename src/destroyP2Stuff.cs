using UnityEngine;

public class destroyP2Stuff : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Checked every frame, so the object goes as soon as the mode becomes Server.
		if(BluetoothMultiplayerAndroid.CurrentMode() == BluetoothMultiplayerModes.Server){
			
			Destroy(this.gameObject);
		}

	}
}
