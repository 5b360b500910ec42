using UnityEngine;

public class MusicDontDest : MonoBehaviour
{
    private static MusicDontDest instance = null;
    public static MusicDontDest Instance {
        get { return instance; }
    }
	// Use this for initialization
	void Start () 
	{
        // When a second copy appears after a scene load, it removes itself and keeps the first
        // one.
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
	
	}
}
