using UnityEngine;

public class RotazioneTerrestre : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{}
	
	// Update is called once per frame
	void Update () 
	{
		// A fixed step per frame, so the spin speed follows the frame rate.
		this.transform.Rotate(0.0f,0.01f,0.0f);
	}
}
