// Classic timed races and the tutorial: Scene3, Night_track, Tutorial.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Each scene is stored in table as a delegate, so its objects are built only when that entry
	/// is run.
	/// </summary>
	static void ClassicRaces()
	{
		// The two timed tracks are built by the same Classic call and differ only in the
		// checkpoint behaviour they pass.
		table["Scene3"] = delegate { Classic(typeof(Checkpoint)); };
		table["Night_track"] = delegate { Classic(typeof(CheckpointNight)); };
		table["Tutorial"] = delegate
		{
			// Passing null leaves out the checkpoint gate. The returned path is reused so the
			// lesson gates sit on the same track the car follows.
			Transform[] path = Classic(null);
			Obj("Tutorial", null, typeof(TutorialTrasponder));
			// The three lesson gates are given at 0.2, 0.5 and 0.8 on that path, in the same order
			// as the lessons.
			Gate("firstLesson", path, 0.2f, typeof(firstLesson));
			Gate("SecondLesson", path, 0.5f, typeof(SecondLesson));
			Gate("ThirdLesson", path, 0.8f, typeof(ThirdLesson));
		};
	}

	// The player's car on its slot, the touch interface, the line and the pause menu, and the decor that follows the car.
	static Transform[] Classic(System.Type checkpoint)
	{
		Transform[] path = Track("Path", At(0, 0, 0), 10, 20);
		GameObject car = Car("Slotcar", "Character", typeof(Controller), path, typeof(CarScript2), typeof(Forza_motrice));
		// Passing car.transform as the parent puts the body under the car. CarScript2 also keeps
		// it as its car field, and the decor objects below hang from it.
		GameObject body = Obj("car", car.transform, typeof(MeshRenderer), typeof(ApplyCarChose));
		Set(car.GetComponent<CarScript2>(), "car", body);
		Set(car.GetComponent<CarScript2>(), "wheelFL", Obj("wheelFL", car.transform, typeof(MeshRenderer), typeof(wheelFL)));
		// These lookups go by name, so they rely on Car having already made Character with a
		// Controller child, and they must stay after it.
		Set(car.GetComponent<CarScript2>(), "Posizionamento", GameObject.Find("Character/Controller"));
		Set(car.GetComponent<CarScript2>(), "RotazioneAssoluta", GameObject.Find("Character"));
		car.GetComponent<CarScript2>().maxwheelspin = 20;
		car.GetComponent<CarScript2>().spinAccel = 40;
		// This replaces Controller's default inertia of 2. Coasting from its default MaxSpeed of
		// 0.02 then takes 0.02 / 0.005 = 4 seconds instead of ending within 0.01 seconds.
		GameObject.Find("Character").GetComponent<Controller>().inertia = 0.005f;
		Obj("Lowpoly", body.transform, typeof(MeshRenderer), typeof(DestroyLowpoly));
		Obj("CarsOneFour", body.transform, typeof(MeshRenderer), typeof(destroyCarsOneFour));
		GameObject porsche = Obj("Porsche", body.transform, typeof(MeshRenderer), typeof(DestroyPorsche));
		Obj("PorscheWheel", porsche.transform, typeof(MeshRenderer), typeof(wheelspin));
		Obj("BMW", body.transform, typeof(MeshRenderer), typeof(destroyBMW));
		Obj("RearWing", body.transform, typeof(MeshRenderer), typeof(Destroy_RearWing));
		Obj("Fanalini", body.transform, typeof(MeshRenderer), typeof(fanalini));
		GameObject shadow = Obj("Shadow", null, typeof(ShadowFollow), typeof(ScaleShadowStart));
		shadow.GetComponent<ShadowFollow>().carPosition = car.transform;
		Obj("Posizione fittizia", null, typeof(Posizione_fittizia1));
		Obj("Sky", null, typeof(Skyrotation)).GetComponent<Skyrotation>().rotspeed = 1;
		Obj("Slide Camera", null, typeof(Camera), typeof(Slide_Cam), typeof(cameraChange)).GetComponent<Slide_Cam>().dist = 5;
		Sound(Obj("Touch", null, typeof(IntefacciaTouch)), "boost");
		// Only the timed races add a checkpoint gate, at 0.02 on the path.
		if (checkpoint != null) Gate("Checkpoint", path, 0.02f, checkpoint);
		Obj("Pausa", null, typeof(Pausa));
		// Tutorial uses the returned path to place its lesson gates.
		return path;
	}
}
