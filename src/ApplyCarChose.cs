using UnityEngine;

public class ApplyCarChose : MonoBehaviour {
	
	public Material Car1;
	public Material Car2;
	public Material Car3;
	
	// Use this for initialization
	void Start () {
		// No saved choice counts as car 1; values outside 1-3 leave the material unchanged.
		if(PlayerPrefs.GetInt("ChosenCar")==1 || !PlayerPrefs.HasKey("ChosenCar"))
		{
			renderer.material=Car1;
		}
		if(PlayerPrefs.GetInt("ChosenCar")==2)
		{
			renderer.material=Car2;
		}
		if(PlayerPrefs.GetInt("ChosenCar")==3)
		{
			renderer.material=Car3;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
