// Stand-in for the Bluetooth multiplayer plugin's demo lobby, the scene MultiPlayerChose.
using UnityEngine;

public class BluetoothMultiplayerAndroidDemoGui : MonoBehaviour
{
    // 1 once both players are in.
    public static int TwoIsOn;

    void OnGUI()
    {
        if (GUI.Button(new Rect(10, 10, 300, 80), "Host a game"))
        {
            Join(BluetoothMultiplayerModes.Server);
        }
        if (GUI.Button(new Rect(10, 100, 300, 80), "Join a game"))
        {
            Join(BluetoothMultiplayerModes.Client);
        }
    }

    void Join(BluetoothMultiplayerModes mode)
    {
        BluetoothMultiplayerAndroid.SetMode(mode);
        UnityEngine.StandIn.Player.Connect(mode == BluetoothMultiplayerModes.Client);
        TwoIsOn = 1;
        Application.LoadLevel("Multiplayerscene2");
    }
}
