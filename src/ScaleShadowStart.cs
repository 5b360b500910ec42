using UnityEngine;

public class ScaleShadowStart : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Zero y flattens the shadow into a plane.
		this.transform.localScale = new Vector3(3.47f,0,0.8f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
