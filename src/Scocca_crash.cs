/*
 * Adds two non-looping audio sources in Awake and plays them from trigger contacts: the small
 * crash for the collider named col_pista, and the big crash for other objects after two seconds of
 * level time, skipping Trasponder, the Player tag and the NoSound tag.
 */
using UnityEngine;

public class Scocca_crash : MonoBehaviour {
	public AudioClip crash;
	public AudioClip littleCrash;
    private AudioSource crashed;
    private AudioSource lilcrashed;
    /// <summary>
    /// Left at its default 0, so both sources start silent until a contact sets 0.8.
    /// </summary>
    private float DVolume;

	void Awake () 
	{
		crashed = gameObject.AddComponent("AudioSource") as AudioSource;
      	crashed.loop = false;
		crashed.clip = crash;
      	crashed.volume = DVolume;
		
		lilcrashed = gameObject.AddComponent("AudioSource") as AudioSource;
      	lilcrashed.loop = false;
		lilcrashed.clip = littleCrash;
      	lilcrashed.volume = DVolume;
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider other){
		if(other.gameObject.name == "col_pista" && audio.isPlaying == false){
			lilcrashed.volume = 0.8f;
           	lilcrashed.Play();
		}
	
		if(Time.timeSinceLevelLoad > 2 && other.gameObject.name != "Trasponder" && other.gameObject.name != "col_pista" && audio.isPlaying == false && other.gameObject.tag != "Player" && other.gameObject.tag != "NoSound"){
			crashed.volume = 0.8f;
           	crashed.Play();
		}
	}
}
