/*
 * Draws the mode menu with immediate-mode GUI on every frame. Three image buttons, sized from the
 * screen height and set on a diagonal across the centre, each load a scene, and a back button in
 * the top right loads main_menu.
 */
using UnityEngine;

public class ClassicSubmenu : MonoBehaviour
{
    public GUISkin stile;
    public GUISkin backstl;
    public GUISkin lead;
    public Texture Arcade;
    public Texture watch;
    public Texture bt;
    public Texture back;

    void Start()
    {
    }


    void Update()
    {

    }

    void OnGUI()
    {
        GUI.skin = stile;

        stile.button.imagePosition = ImagePosition.ImageLeft;

        stile.button.fontSize = Screen.height / 18;
        // Each mode button is half the screen height wide and a quarter high. On a 1920×1080
        // screen, the first one sits at x 366, y 54.
        if (GUI.Button(new Rect(0.5f * Screen.width - 0.55f * Screen.height, 0.5f * Screen.height - 0.45f * Screen.height, 0.5f * Screen.height, 0.25f * Screen.height), Arcade))
        {
            Application.LoadLevel("LevelChose");
        }

        if (GUI.Button(new Rect(0.5f * Screen.width - 0.25f * Screen.height, 0.5f * Screen.height - 0.125f * Screen.height, 0.5f * Screen.height, 0.25f * Screen.height), watch))
        {
            Application.LoadLevel("Norm_submenu");
        }

        if (GUI.Button(new Rect(0.5f * Screen.width + 0.05f * Screen.height, 0.5f * Screen.height + 0.2f * Screen.height, 0.5f * Screen.height, 0.25f * Screen.height), bt))
        {
            Application.LoadLevel("MultiPlayerChose");
        }
        stile.button.fontSize = Screen.height / 25;


        // The back button is sized from the screen width, unlike the three mode buttons.
        if (GUI.Button(new Rect(0.83f * Screen.width, 0.05f * Screen.height, 0.12f * Screen.width, 0.06f * Screen.width), back))
        {
            Application.LoadLevel("main_menu");
        }


    }





}
