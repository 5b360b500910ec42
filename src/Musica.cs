using UnityEngine;

public class Musica : MonoBehaviour {
	/*
	 * Questo script gestisce la musica del Menu di F1 Remote Control
	 */
	
	public AudioClip music; // audio della musica
	public float Musvolume = 1.0f; // volume della musica
	private AudioSource Mussou ; // luogo in cui creare la musica
	// Use this for initialization
	void Awake () {
	//controllo se l'audio non è stato ancora generato
		
		if(Mussou == null || !Mussou.isPlaying){//se l'audio non è started
		// The check is always true in Awake, because a new instance has no source yet. Each Awake
		// adds a new playing source.
		Mussou=gameObject.AddComponent<AudioSource>();
		
		Mussou.loop=true;
		Mussou.clip=music;
		Mussou.volume = Musvolume;
		
		Mussou.Play();
		// This targets only the AudioSource component. Unity persists only root GameObjects or
		// their components.
		DontDestroyOnLoad(Mussou);}
	}
	
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
