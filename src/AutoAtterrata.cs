using UnityEngine;

public class AutoAtterrata : MonoBehaviour {

	/// <summary>
	/// Static, so one value is shared by every instance.
	/// </summary>
	public static bool fuoriTrack;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter()
	{
	}
}
