using UnityEngine;

public class Mute_case : MonoBehaviour 
{
 private static Mute_case instance = null;
    public static Mute_case Instance {
        get { return instance; }
    }
	// Use this for initialization
	void Start () 
	{
        // Keeps one persistent copy, so the mute check runs in every scene.
        if(instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        else
        {
            instance = this;
        }
        DontDestroyOnLoad(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		//in base al fatto che il bool del mute sia vero o falso disattivo oppure attivo il volume dell'audio
		if (NewMenuScript.Mute == true)
		{
			AudioListener.volume=0; // volume a zero
		}
		if (NewMenuScript.Mute == false)
		{
			AudioListener.volume= 1; // volume a 1
		}
	
	}
}
