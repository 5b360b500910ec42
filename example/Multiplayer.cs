// Multiplayer scenes: the Bluetooth lobby and the two-player race.
using UnityEngine;

public static partial class Scenes
{
	static void Multiplayer()
	{
		table["MultiPlayerChose"] = delegate { Obj("Lobby", null, typeof(BluetoothMultiplayerAndroidDemoGui)); };
		table["Multiplayerscene2"] = delegate
		{
			// Two lanes round the same centre, one car each; the server owns car one, the client car two,
			// each side removes the other's slot, car and touch interface; the line, 6 wide on lane one, crosses both lanes.
			bool client = BluetoothMultiplayerAndroid.CurrentMode() == BluetoothMultiplayerModes.Client;
			Transform[] lane1 = Track("Path", At(0, 0, 0), 10, 20);
			Transform[] lane2 = Track("Path2", At(0, 0, 0), 12, 20);
			GameObject car1 = Car("Car1(Clone)", "Character", typeof(ControllerAR1), lane1, typeof(NetworkView), typeof(CarScriptAR1), typeof(destroyP1Stuff));
			car1.GetComponent<NetworkView>().mine = !client;
			GameObject.Find("Character").AddComponent<destroyP1Stuff>();
			GameObject car2 = Car("Car2(Clone)", "Character2", typeof(ControllerAR2), lane2, typeof(NetworkView), typeof(CarScriptAR2), typeof(destroyP2Stuff));
			car2.GetComponent<NetworkView>().mine = client;
			GameObject.Find("Character2").AddComponent<destroyP2Stuff>();
			GameObject.Find("Character2/Cube1").name = "Cube2";
			GameObject.Find("Character2/Controller").name = "Controller2";
			GameObject.Find("Character").GetComponent<ControllerAR1>().inertia = 0.005f;
			GameObject.Find("Character2").GetComponent<ControllerAR2>().inertia = 0.005f;
			Obj("Touch", null, typeof(IntefacciaTouchMulti), typeof(destroyP1Stuff));
			Obj("Touch2", null, typeof(IntefacciaTouchMulti2), typeof(destroyP2Stuff));
			foreach (string name in new[] { "Profilo batteria", "Energia batteria", "Slider", "RiempiSlider" }) Obj(name, null, typeof(GUITexture));
			Gate("Checkpoint", lane1, 0.02f, typeof(NetworkView), typeof(CheckpointMulti));
			Obj("Side Camera", null, typeof(Camera), typeof(Side_cam));
			Obj("Side Camera 2", null, typeof(Camera), typeof(Side_Cam2));
			Obj("Pausa", null, typeof(PausaAR));
		};
	}
}
