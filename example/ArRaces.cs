// AR races: ARRace..ARRace5, each with its own checkpoint; the tracking stand-in leaves the track at the origin.
using UnityEngine;

public static partial class Scenes
{
	static void ArRaces()
	{
		table["ARRace"] = delegate { Ar(typeof(CheckpointAR)); };
		table["ARRace2"] = delegate { Ar(typeof(CheckpointAR2)); };
		table["ARRace3"] = delegate { Ar(typeof(CheckpointAR3)); };
		table["ARRace4"] = delegate { Ar(typeof(CheckpointAR4)); };
		table["ARRace5"] = delegate { Ar(typeof(CheckpointAR5)); };
	}

	// The tracking set-up (the factory registers in Awake, before the AR camera starts and makes the ImageTarget; the
	// marker's drawn copy, a mask and a word for the QCAR behaviours to hide), the help screen, the player's car on its
	// slot, the touch interface, the line and the pause menu.
	static void Ar(System.Type checkpoint)
	{
		Obj("ARCamera", null, typeof(ComponentFactoryStarterBehaviour), typeof(Camera), typeof(QCARBehaviour), typeof(KeepAliveBehaviour), typeof(AttivascenarioVirtuale));
		Obj("Marker", null, typeof(MeshRenderer), typeof(MeshFilter), typeof(TurnOffBehaviour));
		Obj("MaskOut", null, typeof(MeshRenderer), typeof(MaskOutBehaviour));
		GameObject word = Obj("Word", null, typeof(MeshRenderer), typeof(TurnOffWordBehaviour));
		Obj("Text", word.transform, typeof(MeshRenderer));
		Obj("Spiega", null, typeof(SpiegaAR));
		Transform[] path = Track("Path", At(0, 0, 0), 10, 20);
		GameObject car = Car("Slotcar", "Character", typeof(ControllerAR), path, typeof(CarScriptAR), typeof(AutoAtterrata));
		Set(car.GetComponent<CarScriptAR>(), "Posizionamento", GameObject.Find("Character/Controller"));
		Set(car.GetComponent<CarScriptAR>(), "RotazioneAssoluta", GameObject.Find("Character"));
		GameObject.Find("Character").GetComponent<ControllerAR>().inertia = 0.005f;
		Sound(Obj("Touch", null, typeof(IntefacciaTouch)), "boost");
		Gate("Checkpoint", path, 0.02f, checkpoint);
		Obj("Pausa", null, typeof(PausaAR));
	}
}
