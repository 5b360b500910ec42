using UnityEngine;

/// <summary>
/// Main menu: the four game sections, the mute button and the four language flags.
/// </summary>
public class NewMenuScript : MonoBehaviour
{
    public GUISkin stile;
    public Texture Classic;
    public Texture AR;
    public Texture Garage;
    public Texture Tutorial;
    public Texture audioOn;
    public Texture audioOff;
    public Texture bandieraEn;
    public Texture bandieraIt;
    public Texture bandieraEs;
    public Texture bandieraPr;

    // letto da Mute_case, che azzera o ripristina il volume in ogni scena
    public static bool Mute;

    void OnGUI()
    {
        GUI.skin = stile;

        stile.button.imagePosition = ImagePosition.ImageLeft;

        stile.button.fontSize = Screen.height / 18;
        // I quattro pulsanti principali in una griglia 2x2 al centro, dimensionati sull'altezza dello schermo.
        if (GUI.Button(new Rect(0.5f * Screen.width - 0.55f * Screen.height, 0.2f * Screen.height, 0.5f * Screen.height, 0.25f * Screen.height), Classic))
        {
            Application.LoadLevel("ClassicChoose");
        }

        if (GUI.Button(new Rect(0.5f * Screen.width + 0.05f * Screen.height, 0.2f * Screen.height, 0.5f * Screen.height, 0.25f * Screen.height), AR))
        {
            Application.LoadLevel("ARChoose");
        }

        if (GUI.Button(new Rect(0.5f * Screen.width - 0.55f * Screen.height, 0.5f * Screen.height, 0.5f * Screen.height, 0.25f * Screen.height), Garage))
        {
            Application.LoadLevel("Garage");
        }

        if (GUI.Button(new Rect(0.5f * Screen.width + 0.05f * Screen.height, 0.5f * Screen.height, 0.5f * Screen.height, 0.25f * Screen.height), Tutorial))
        {
            Application.LoadLevel("Tutorial");
        }
        stile.button.fontSize = Screen.height / 25;

        // Mute in alto a destra: l'icona mostra lo stato attuale dell'audio.
        if (Mute == false)
        {
            if (GUI.Button(new Rect(0.9f * Screen.width, 0.05f * Screen.height, 0.07f * Screen.width, 0.07f * Screen.width), audioOn))
            {
                Mute = true;
            }
        }
        else
        {
            if (GUI.Button(new Rect(0.9f * Screen.width, 0.05f * Screen.height, 0.07f * Screen.width, 0.07f * Screen.width), audioOff))
            {
                Mute = false;
            }
        }

        // Bandiere delle lingue in basso a sinistra; la lingua scelta viene letta dagli altri script.
        if (GUI.Button(new Rect(0.05f * Screen.width, 0.85f * Screen.height, 0.1f * Screen.height, 0.1f * Screen.height), bandieraEn))
        {
            PlayerPrefs.SetString("Lingua", "Inglese");
        }

        if (GUI.Button(new Rect(0.05f * Screen.width + 0.12f * Screen.height, 0.85f * Screen.height, 0.1f * Screen.height, 0.1f * Screen.height), bandieraIt))
        {
            PlayerPrefs.SetString("Lingua", "Italiano");
        }

        if (GUI.Button(new Rect(0.05f * Screen.width + 0.24f * Screen.height, 0.85f * Screen.height, 0.1f * Screen.height, 0.1f * Screen.height), bandieraEs))
        {
            PlayerPrefs.SetString("Lingua", "Spagnolo");
        }

        if (GUI.Button(new Rect(0.05f * Screen.width + 0.36f * Screen.height, 0.85f * Screen.height, 0.1f * Screen.height, 0.1f * Screen.height), bandieraPr))
        {
            PlayerPrefs.SetString("Lingua", "Portoghese");
        }
    }
}
