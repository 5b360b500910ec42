using UnityEngine;

/// <summary>
/// World picker: the room, the stadium and the space station, plus a back button to the mode picker.
/// </summary>
public class LevelChose : MonoBehaviour
{
    public GUISkin stile;
    public GUISkin backstl;
    public Texture room;
    public Texture stadium;
    public Texture station;
    public Texture back;

    void OnGUI()
    {
        GUI.skin = stile;

        stile.button.imagePosition = ImagePosition.ImageLeft;

        stile.button.fontSize = Screen.height / 18;
        // I tre mondi a scalini diagonali dal centro, come nel menu delle modalità.
        if (GUI.Button(new Rect(0.5f * Screen.width - 0.55f * Screen.height, 0.5f * Screen.height - 0.45f * Screen.height, 0.5f * Screen.height, 0.25f * Screen.height), room))
        {
            Application.LoadLevel("Philsroom");
        }

        if (GUI.Button(new Rect(0.5f * Screen.width - 0.25f * Screen.height, 0.5f * Screen.height - 0.125f * Screen.height, 0.5f * Screen.height, 0.25f * Screen.height), stadium))
        {
            Application.LoadLevel("Footballstadium");
        }

        if (GUI.Button(new Rect(0.5f * Screen.width + 0.05f * Screen.height, 0.5f * Screen.height + 0.2f * Screen.height, 0.5f * Screen.height, 0.25f * Screen.height), station))
        {
            Application.LoadLevel("TheSpaceStation");
        }

        GUI.skin = backstl;
        // Pulsante indietro in alto a destra, torna alla scelta della modalità.
        if (GUI.Button(new Rect(0.83f * Screen.width, 0.05f * Screen.height, 0.12f * Screen.width, 0.06f * Screen.width), back))
        {
            Application.LoadLevel("ClassicChoose");
        }
    }
}
