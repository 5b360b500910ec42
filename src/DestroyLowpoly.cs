using UnityEngine;

public class DestroyLowpoly : MonoBehaviour /// <summary>
                                            ///  Distrugge la lowpoly se l'auto scelta è successiva alla terza.
                                            /// </summary>
{
    void Start()    /// <summary>
                    /// Distrugge la lowpoly con lo script in oggetto.
                    /// </summary>
    {
        // Without a saved choice the object is kept. A value of 4 or more removes it, and 3 or
        // less keeps it.
        if (PlayerPrefs.HasKey("ChosenCar"))
        {
            if (PlayerPrefs.GetInt("ChosenCar") > 3)
            {
                Destroy(gameObject);
            }
        }
    }
    void Update()
    {
    }
}
