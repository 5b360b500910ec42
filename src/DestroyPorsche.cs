using UnityEngine;
/// <summary>
/// Distrugge la lowpoly della porsche se l'auto scelta non è la quarta.
/// </summary>
public class DestroyPorsche : MonoBehaviour { 
    void Start()       /// <summary>
                       /// Distrugge la lowpoly con lo script in oggetto.
                       /// </summary>
    {
        // GetInt returns 0 for a missing key, so with no saved choice this object is removed as
        // well.
        if (PlayerPrefs.GetInt("ChosenCar") != 4)
        {
            Destroy(gameObject);
        }
    }
    void Update()
    {  
    }
}
