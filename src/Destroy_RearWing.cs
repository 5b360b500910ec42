using UnityEngine;
/// <summary>
/// Distrugge il rear wing se non è stato sbloccato.
/// </summary>
public class Destroy_RearWing : MonoBehaviour {
    void Start()  /// <summary>
                  /// Distrugge il rear wing con lo script in oggetto.
                  /// </summary>
    {
        // Only the key's presence counts; any stored value, even 0, keeps the wing.
        if (!PlayerPrefs.HasKey("Sblocco_Alettone"))
        {
            Destroy(gameObject);
        }
    }

    void Update()
    {  }
}
