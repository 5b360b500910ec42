// Stand-in for the Android Bluetooth multiplayer plugin: the mode this process plays and its connection calls.
using UnityEngine;

public enum BluetoothMultiplayerModes
{
    None,
    Server,
    Client
}

public static class BluetoothMultiplayerAndroid
{
    static BluetoothMultiplayerModes mode = BluetoothMultiplayerModes.None;

    // Set by the lobby.
    public static void SetMode(BluetoothMultiplayerModes m)
    {
        mode = m;
    }

    public static BluetoothMultiplayerModes CurrentMode()
    {
        return mode;
    }

    public static bool StopDiscovery()
    {
        return true;
    }

    public static bool Disconnect()
    {
        Network.Disconnect();
        return true;
    }

    // Turning Bluetooth off drops the link.
    public static bool BluetoothDisable()
    {
        Network.Disconnect();
        return true;
    }
}
